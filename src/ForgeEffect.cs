using UnityEngine;

/// <summary>
/// Unblocks the forge page's buttons two seconds after the effect appears, then removes itself.
/// </summary>
public class ForgeEffect : MonoBehaviour
{
private float nowtime;
private bool isload=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        nowtime += Time.deltaTime;
	    if (nowtime >= 2 && !isload)
	    {
            GameObject.Find("StrengtForgePanel").GetComponent<ForgeClickButEvent>().issendMessage = false;
            Destroy(gameObject);
	        // Destroy is deferred, so isload stops a second unblock on a later frame.
	        isload = true;
	    }
	}
}
