/*
 * 最近登陆EVENT
 */ 
using UnityEngine;

/// <summary>
/// One entry in the recently logged-in list. The parent page fills it through Init, and clicking it
/// returns to the main page with the stored server.
/// </summary>
public class NealLoginItem : MonoBehaviour 
{
    [SerializeField]
    private UILabel _serverNameLabel;
    [SerializeField]
    private UILabel _levelLabel;

    private SelectAreaPageControl _parent;

    GameData.PBServerNameProperty _serverItem;
    
    void Start () {
	
	}

    //清除数据
    void OnDestroy()
    {
        _serverNameLabel = null;
        _levelLabel = null;
        _parent = null;
        _serverItem = null;

        // This runs after the references are cleared, so the labels and server data are no longer
        // held here.
        Resources.UnloadUnusedAssets();

    }
	
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="name"></param>
    /// <param name="level"></param>
    /// <param name="parent"></param>
    /// <param name="item"></param>
    public void Init(string name , string level ,SelectAreaPageControl parent ,GameData.PBServerNameProperty item)
    {
        _parent = parent;
        _serverItem = item;
        // The labels are optional serialized references, so a prefab without one still
        // initialises.
        if (_serverNameLabel != null)
        {
            _serverNameLabel.text = name;
        }

        if (_levelLabel != null)
        {
            _levelLabel.text = level;
        }

        UIEventListener.Get(this.gameObject).onClick = ClickButtonEffect;

    }

    private void ClickButtonEffect(GameObject Button)
    { 
        // Without a parent from Init, the click does nothing.
        if(_parent!=null)
        {
             _parent.ReturnMainPage(_serverItem);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
