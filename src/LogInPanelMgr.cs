/*
 * Holds the login and area-selection panels and exposes the most recently awakened instance
 * through the static mInstance, so other code can show or hide a panel by its name.
 */
using UnityEngine;


/*
 *  登陆界面面板管理
 */
public class LogInPanelMgr : MonoBehaviour {

    //登陆界面
    public GameObject LogInPanel;
    //选择区服界面
    public GameObject ChangeAreaPanel;

    public GameObject registerPanel;
    public GameObject bindUserPanel;

    // 实例化
    [System.NonSerialized]
    public static LogInPanelMgr mInstance = null;

	// Use this for initialization
	void Awake () {
        mInstance = this;
	}


    void OnDestroy()
    {
        LogInPanel = null;
        ChangeAreaPanel = null;
    }

    /// <summary>
    /// Only "LogInPanel" and "ChangeAreaPanel" follow isActive; any other name shows LogInPanel
    /// whatever isActive is.
    /// </summary>
    public void SetActive(string name, bool isActive)
    {
        switch (name)
        {
            case "LogInPanel":

                LogInPanel.SetActive(isActive);
                
                break;

            case "ChangeAreaPanel":
                
                ChangeAreaPanel.SetActive(isActive);
                break;

            default:
                LogInPanel.SetActive(true);
                break;
        }
    }
}
