/*
 * One entry in the server selection list. Init fills the name and state labels, stores the owning
 * SelectAreaPageControl and hooks the click. A click maps the entry back to a server record and
 * hands it to the owner, so Init must run before any click.
 */
using UnityEngine;

public class AllSvrItem : MonoBehaviour
{
    [SerializeField]
    private UILabel _serverNameLabel = null;

    [SerializeField]
    private UILabel _stateLabel = null;

    private GameManager _gameManager = null;

    private SelectAreaPageControl _parent;


    // Use this for initialization
    void Start ()
    {
	}

    void OnDestroy()
    {
        _serverNameLabel = null;
        _stateLabel = null;
        _gameManager = null;
        _parent = null;
        Resources.UnloadUnusedAssets();
    }

    public void Init(string name, string state ,SelectAreaPageControl parent)
    {
        _gameManager = GameManager.Instance;
        _parent = parent;

        if (_serverNameLabel != null)
            _serverNameLabel.text = name;

        if (_stateLabel != null)
            _stateLabel.text = state;

        UIEventListener.Get(this.gameObject).onClick = ClickButtonEffect;
    }

    private void ClickButtonEffect(GameObject Button)
    {
        // Entries are numbered in pages of ten, so on page 2 the object named 3 gives index 23;
        // the object name must parse as an integer.
        int Index = _parent.CurrentIndex* 10 + int.Parse(this.gameObject.name);

        GameData.PBServerNameProperty tempProperty = GameManager.Instance.LocalServer.PBServerNameList[Index];  

        if (_parent != null)
        {
            _parent.ReturnMainPage(tempProperty);
        }
    }

}
