/*
 * Runs the launch scene: it shows each logo texture in turn on a fixed UITexture for half a second
 * each, then loads the LogIn scene. It also looks up the ChannelManager in Awake and again in
 * Start if the first lookup failed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LaunchManager : MonoBehaviour
{

	/// <summary>
    /// SDK管理器
	/// </summary>
	ChannelManager mChannelMgr;	
	UITexture uiTexture;
    public List<Texture2D> logoList = new List<Texture2D>();

	private void Awake()
	{
		mChannelMgr = GameObject.FindObjectOfType<ChannelManager>();
        uiTexture = GameObject.Find("UI Root/Camera/LogoPanel/Logo").GetComponent<UITexture>();
        // The coroutine runs up to its first yield during Awake; with an empty list, LogIn is
        // requested right here.
        StartCoroutine(LoadLogo());
    }

	void Start()
	{
		// Looks again in Start, by which time every object loaded with the scene has run Awake.
		if( mChannelMgr == null )
			mChannelMgr = GameObject.FindObjectOfType<ChannelManager>();
	}

    void OnDestroy()
    {
        logoList.Clear();
        logoList = null;
        uiTexture = null;
        mChannelMgr = null;
    }

    public IEnumerator LoadLogo()
    {
        // The count is read once; three logos take 1.5 seconds before LogIn loads.
        for (int i = 0,imax=logoList.Count; i <imax; i++)
        {
            uiTexture.mainTexture = logoList[i];
            yield return new WaitForSeconds(0.5f);
        }
        LoadLogin();
    }


    public void LoadLogin()
    {
        Application.LoadLevel("LogIn");
    }

}
