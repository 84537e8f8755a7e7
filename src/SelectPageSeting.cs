/*
 * Shows seven category toggles for picking one rune type, stored in type, and on OK opens the rune
 * fuse page with that choice. Toggle clicks are routed by the toggle's parent name, since each
 * toggle object is named Toggle. Checking one toggle clears the rest, and unchecking the selected
 * one resets type to Total. A type set before Start marks its toggle as starting active.
 */
using UnityEngine;

public class SelectPageSeting : RuneCommonFunc
{
    public SelectPageType type;
    private UIToggle PT;
    private UIToggle GJ;
    private UIToggle XY;
    private UIToggle CS;
    private UIToggle DW;
    private UIToggle YJ;
    private UIToggle FY;

    private string typeCommonPath = "SelectTypePage/contentCase/back/centerBack/Scroll View/";

	// Use this for initialization
	void Start () 
    {
        // The OK button and all toggles share ButControl, which dispatches on the clicked object's
        // name.
        UIEventListener.Get(FindObjectByPath("SelectTypePage/contentCase/OK")).onClick = ButControl;
        GetAllToggle();
        addAllListen();
        SetStartState();
	}

    /// <summary>
    /// Drops the toggle references, then unloads assets that nothing references any more.
    /// </summary>
    private void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        PT = null;
        GJ = null;
        XY = null;
        CS = null;
        DW = null;
        YJ = null;
        FY = null;
    }

    void GetAllToggle()
    {
        PT = FindObjectByPath(typeCommonPath + "PT/Toggle").GetComponent<UIToggle>();
        GJ = FindObjectByPath(typeCommonPath + "GJ/Toggle").GetComponent<UIToggle>();
        XY = FindObjectByPath(typeCommonPath + "XY/Toggle").GetComponent<UIToggle>();
        CS = FindObjectByPath(typeCommonPath + "CS/Toggle").GetComponent<UIToggle>();
        DW = FindObjectByPath(typeCommonPath + "DW/Toggle").GetComponent<UIToggle>();
        YJ = FindObjectByPath(typeCommonPath + "YJ/Toggle").GetComponent<UIToggle>();
        FY = FindObjectByPath(typeCommonPath + "FY/Toggle").GetComponent<UIToggle>();
    }

    /// <summary>
    /// Only the toggle that matches the preset type gets startsActive. Total, or any type without a
    /// toggle, leaves every toggle unchecked at start.
    /// </summary>
    void SetStartState()
    {
        switch (type)
        {
            case SelectPageType.PT:
                 PT.startsActive = true;
                break;
            case SelectPageType.GJ:
                GJ.startsActive = true;
                break;
            case SelectPageType.XY:
                XY.startsActive = true;
                break;
            case SelectPageType.CS:
                CS.startsActive = true;
                break;
            case SelectPageType.DW:
                DW.startsActive = true;
                break;
            case SelectPageType.YJ:
                YJ.startsActive = true;
                break;
            case SelectPageType.FY:
                FY.startsActive = true;
                break;
        }
    }

    void addOneListen(UIToggle toggle)
    {
        UIEventListener.Get(toggle.gameObject).onClick = ButControl;
    }

    void addAllListen()
    {
        addOneListen(PT);
        addOneListen(GJ);
        addOneListen(XY);
        addOneListen(CS);
        addOneListen(DW);
        addOneListen(YJ);
        addOneListen(FY);
    }

    void ButControl(GameObject but)
    {
        switch (but.name)
        {
            case "OK":
                GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                // The fuse page is loaded first and then found by its name, RuneFusePanel, so the
                // selected type can be passed to it before this page is destroyed.
                GetExcelLocalStruct.LoadPage("Prefabs/RuneSystem/RuneFuse/RuneFusePanel", "RuneFusePanel");
                GameObject.Find("RuneFusePanel").GetComponent<RuneFusePageSeting>().selectType = this.type;
                Destroy(gameObject);
                break;
            case "Toggle":
                // All toggles share the name Toggle, so the category comes from the parent
                // object's name.
                switch (but.transform.parent.name)
                {
                    case "PT":
                        SetChanges(but, SelectPageType.PT);
                        break;
                    case "GJ":
                        SetChanges(but, SelectPageType.GJ);
                        break;
                    case "XY":
                        SetChanges(but, SelectPageType.XY);
                        break;
                    case "DW":
                        SetChanges(but, SelectPageType.DW);
                        break;
                    case "YJ":
                        SetChanges(but, SelectPageType.YJ);
                        break;
                    case "FY":
                        SetChanges(but, SelectPageType.FY);
                        break;
                    case "CS":
                        SetChanges(but, SelectPageType.CS);
                        break;
                }
                break;
        }
    }

    /// <summary>
    /// Reads the toggle's current value. If checked, every toggle is cleared and this one is set
    /// back on, which makes the group single-choice. If unchecked, the choice falls back to Total.
    /// </summary>
    void SetChanges(GameObject but,SelectPageType Temptype)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        if (but.GetComponent<UIToggle>().value)
        {
            SetAllFalse();
            type = Temptype;
            but.GetComponent<UIToggle>().value = true;
        }
        else
        {
            type = SelectPageType.Total;
        }
    }

    void SetAllFalse()
    {
        SetOneFalse(PT);
        SetOneFalse(GJ);
        SetOneFalse(XY);
        SetOneFalse(CS);
        SetOneFalse(DW);
        SetOneFalse(YJ);
        SetOneFalse(FY);
    }

    void SetOneFalse(UIToggle toggle)
    {
        toggle.value = false;
    }
}
