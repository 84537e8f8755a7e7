/*
 * 区服选择界面 item
 */
using UnityEngine;

/// <summary>
/// One page button in the server-area list; clicking it asks the parent to show that page of
/// servers.
/// </summary>
public class SelectAreaItem : MonoBehaviour 
{
    [SerializeField]
    private UILabel _areaLabel;
	
    private SelectAreaPageControl _parent;

	// Use this for initialization
	void Start () {
	    
	}

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="name"></param>
    /// <param name="parent"></param>
    public void Init(string name ,SelectAreaPageControl parent)
    {
        _parent = parent;
        if (_areaLabel != null)
        {
            _areaLabel.text = name;
        }
        UIEventListener.Get(this.gameObject).onClick = ClickButtonEffect;
    }

    private void ClickButtonEffect(GameObject Button)
    {
        // The page index comes from the GameObject's name, which initSelectArea sets to the page
        // number; a non-numeric name makes int.Parse throw.
        _parent.ShowServer(int.Parse(this.gameObject.name));
    }

    /// 清除数据
    void OnDestroy()
    {
        _areaLabel = null;
        _parent = null;
        //释放资源
        Resources.UnloadUnusedAssets();
    }
}
