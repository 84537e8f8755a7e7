/*
 * Confirmation box for a claimed gift item. Start turns off the gift panel's colliders, looks up
 * propId in the local item table to fill the name, name colour, icon and frame colour, shows a
 * count of 1, and wires Ok, which re-enables the gift panel and closes the box.
 */
using UnityEngine;

public class GainGiftSucceedPageControl : GameBehaviour
{
    /// <summary>
    /// Must be set by the creator before Start runs, and Unity runs Start just before the object's
    /// first frame update. If no item has this ID, only the count is shown.
    /// </summary>
    public int propId;

    private string ok_btn_path = "GainGiftSucceedPanel(Clone)/FramePanel/Frame/Ok";
    private string prop_name_path = "GainGiftSucceedPanel(Clone)/FramePanel/Frame/Base/PropName";
    private string prop_icon_path = "GainGiftSucceedPanel(Clone)/FramePanel/Frame/Base/Prop";
    private string prop_frame_path = "GainGiftSucceedPanel(Clone)/FramePanel/Frame/Base/Icon";
    private string prop_num_path = "GainGiftSucceedPanel(Clone)/FramePanel/Frame/Base/Num";

    GameManager myGameManager;

    void Start()
    {
        InitGameManager(GameManager.Instance);
        SetBoxColliderActive("ArenaGiftPanel(Clone)", false);
        ControlGainSucceedMessage();
        AddAllButton();
    }

    private void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

	void OnDestroy () 
    {
        XTool.XDebug.Log("Clear unused asset"); 
        ClearAll();
        Resources.UnloadUnusedAssets();
	}

    private void ClearAll()
    {
        myGameManager = null;
    }

    private void ClickButtonEffect(GameObject Button)
    {
        string buttonName = Button.name;
        myGameManager.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1); 
        switch (buttonName)
        {
            case "Ok":
                // Restores clicks on the gift panel before closing.
                SetBoxColliderActive("ArenaGiftPanel(Clone)", true); 
                Destroy(gameObject);
                break;
            default:
                break;
        }
    }

    private void ControlGainSucceedMessage()
    {
        for (int i = 0; i < myGameManager.LocalItem.itemProperty.Count; i++)
        {
            if (myGameManager.LocalItem.itemProperty[i].ID == propId)
            {
                GameObject.Find(prop_name_path).GetComponent<UILabel>().text = myGameManager.LocalItem.itemProperty[i].Name;
                SetLabelColor(GameObject.Find(prop_name_path).GetComponent<UILabel>(), myGameManager.LocalItem.itemProperty[i].Quality);
                GameObject.Find(prop_icon_path).GetComponent<UISprite>().spriteName = myGameManager.LocalItem.itemProperty[i].Icon.ToString();
                // The frame colour index is Quality minus 1, so quality 1 uses entry 0, and
                // Quality must be at least 1.
                GameObject.Find(prop_frame_path).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[myGameManager.LocalItem.itemProperty[i].Quality - 1];
                break;
            }
        }
        GameObject.Find(prop_num_path).GetComponent<UILabel>().text = "1";
    }

    private void AddAllButton()
    {
        AddButton(ok_btn_path);   
    }
    private void AddButton(string path)
    {
        if (GameObject.Find(path) != null)
        {
            GameObject _button = GameObject.Find(path);
            UIEventListener.Get(_button).onClick = ClickButtonEffect;
        }
    }

    /// <summary>
    /// Quality 1 to 4 map to four fixed colours; any other value leaves the label's colour
    /// unchanged.
    /// </summary>
    private void SetLabelColor(UILabel _item, int _grade)
    {
        Color color_1 = new Color(0.96f, 0.95f, 0.86f, 1);
        Color color_2 = new Color(0.56f, 1, 0, 1);
        Color color_3 = new Color(0, 0.76f, 1, 1);
        Color color_4 = new Color(0.9f, 0.46f, 0, 1);
        switch (_grade)
        { 
            case 1:
                _item.color = color_1;
                break;
            case 2:
                _item.color = color_2;
                break;
            case 3:
                _item.color = color_3;
                break;
            case 4:
                _item.color = color_4;
                break;
            default:
                break;
        }
    }
}
