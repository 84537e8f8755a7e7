/*
 * Plays the chip result popup. Init stores the item data and loads an effect above the item root;
 * after 0.25 s a coroutine loads a container that slides from y 300 to y 10 and places a
 * ChipShowItem inside it. The OK button destroys the popup. During guide step 20 of guide type 4,
 * a guide page is also created, and clicking it sends the next guide step through
 * ChipCombinePageManager.
 */
using System.Collections;
using Common.Audio;
using UnityEngine;
using GameData;
using System.Collections.Generic;
using GameTool;

public class ChipShowPage : MonoBehaviour
{
    public GameObject btnOK;
    [SerializeField]
    Transform itemRoot;
    ChipCombineData chipItemData;
    UIAtlas atlas;

    void Awake()
    {
        UIEventListener.Get(btnOK).onClick = (GameObject go) =>
            {
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                Destroy(gameObject);
            };
        // The guide page is created only at step 20 of guide type 4.
        if (FunctionGuideControl.guideStep == 20 && FunctionGuideControl.guideType == 4)
        {
            ControlChipFunctionGuide();
        }
    }

    void OnDestroy()
    {
        btnOK = null;
        itemRoot = null;
        atlas = null;
        chipItemData = null;
    }

    public void Init(ChipCombineData chipItemData, UIAtlas atlas = null)
    {
        this.chipItemData = chipItemData;
        this.atlas = atlas;
        GameObject itemEffect01 = CommonFunctionControl.LoadNGUIEffect("Common/t_choujiang_01/t_choujiang_01_03", itemRoot.parent, 12000);
        itemEffect01.transform.localPosition = new Vector3(0, 220, 0);
        //创建物品
        Invoke("CreatAllItem", 0.25f);
    }

    void ControlChipFunctionGuide()
    {
        FunctionGuideControl.guideBtn = btnOK;
        GameObject guidePage = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(-25f, 115f, 0f), Vector3.zero, new Vector3(0f, -150f - 100f, 0f));
        UIEventListener.Get(guidePage).onClick = (go) =>
        {
            GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
            // Needs an active object named ChipCombinePanel(Clone), and sends step guideStep + 1.
            ChipCombinePageManager mChipCombinePageMgr = GameObject.Find("ChipCombinePanel(Clone)").GetComponent<ChipCombinePageManager>();
            mChipCombinePageMgr.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
            Destroy(gameObject);
        };
    }

    void CreatAllItem()
    {
        StartCoroutine(ControlCreatItem());
    }
    IEnumerator ControlCreatItem()
    {
        GameObject item = Tool.LoadPrefab("Common/t_choujiang_01/t_choujiang_02", itemRoot);
        item.AddComponent<TweenPosition>();
        TweenPosition mTween = item.GetComponent<TweenPosition>();
        mTween.duration = 0.25f;
        mTween.from = new Vector3(0f, 300f, 0);
        mTween.to = new Vector3(0, 10f, 0);
        // The item goes under the first child of the first child, so the container prefab must
        // keep that nesting.
        Transform tran = item.transform.GetChild(0).GetChild(0);
        GameObject obj = null;
        string itemPath = "Prefabs/ChipPage/ChipShowItem";
        // Sign items (flag 5) use their own prefab and all other flags use the generic one; both
        // must carry ChipShowItem, because Init is called on it.
        switch (chipItemData.Flag)
        {
            case 5://符文
                itemPath = "Prefabs/ChipPage/SignShowItem";
                break;
            default:
                break;
        }
        obj = Tool.LoadPrefab(itemPath, tran);
        obj.transform.localScale = 0.012429708f * Vector3.one;
        obj.GetComponent<ChipShowItem>().Init(chipItemData, atlas);
        obj = null;
        itemPath = null;
        yield return new WaitForSeconds(0.25f);
    }

}
