/*
 * Builds one row of four rune slots under this object for row number index, taking runes index*4
 * to index*4+3 from signlist and filling any slot past the list's end with an empty-slot prefab.
 * Each real rune object is registered with its data in the RuneSortPageSeting on the "RunePanel"
 * object, which also fills in its contents. CreatSignItem is the entry point and needs signlist
 * and index set first. It builds the row at once, except for row 0 while the panel's isAddEffect
 * flag is set, which gets one slot every 0.02 s with a scale tween.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RuneGroupControl : MonoBehaviour
{
    public GameData.PBSignList signlist;
    public int index;
    private GameObject signItempre;
    private GameObject signEmptyItempre;
    private int signlistCout;//整个符文列表的数量
    private RuneSortPageSeting mySignPageSeting;
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        signItempre = null;
        signEmptyItempre = null;
        mySignPageSeting = null;
    }
    public void CreatSignItem()
    {
        // Destroy takes effect at the end of the frame, so childCount stays fixed during this loop
        // and every old slot is removed.
        if (transform.childCount > 0)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
        mySignPageSeting = GameObject.Find("RunePanel").GetComponent<RuneSortPageSeting>();
        signlistCout = signlist.signStruct.Count;
        signItempre = Resources.Load("Prefabs/RuneSystem/RuneItem", typeof(GameObject)) as GameObject;
        signEmptyItempre = Resources.Load("Prefabs/RuneSystem/RuneEmptyItem", typeof(GameObject)) as GameObject;
        // Only row 0 animates, and clearing the flag means later rows and later rebuilds are built
        // at once.
        if (index == 0 && mySignPageSeting.isAddEffect)
        {
            StartCoroutine("WaitTimeCreat");
            mySignPageSeting.isAddEffect = false;
        }
        else
        {
            NormalCreat();
        }
    }
    #region Function
    private void ControlFunctionGuideWearRune(int index, GameObject _player)
    {
        // The guide is attached only to the first slot of the whole list, and only at guide step
        // 26 of guide type 4.
        if (index == 0 && FunctionGuideControl.guideStep == 26 && FunctionGuideControl.guideType == 4)
        {
            FunctionGuideControl.guideBtn = _player.transform.FindChild("FuseBut").gameObject;
            GameObject player_1 = FunctionGuideControl.CreatFunctionGuidePage(9, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(0, 144, 0), Vector3.zero, new Vector3(-290, -200, 0), true);
            FunctionGuideControl.guideBtn.SetActive(true);
            UIEventListener.Get(player_1).onClick = mySignPageSeting.ButEventControl;
        }
    }
    #endregion
    private void NormalCreat()
    {
        int startX = -290;
        // Example: index 2 with 10 runes covers slots 8 to 11; slots 8 and 9 get runes, 10 and 11
        // get empty prefabs.
        int startIndex = index * 4;
        for (int i = startIndex; i < startIndex + 4; i++)
        {
            GameObject signitem;
            if (i < signlistCout)
            {
                signitem = Instantiate(signItempre) as GameObject;//创建新符文
                signitem.name = "sign" + (i + 1);
                mySignPageSeting.SignStructByButName.Add(signitem, signlist.signStruct[i]);//添加一个符文结构解析
                mySignPageSeting.SetSignItemContents(signitem, signlist.signStruct[i]);//解析一个符文到状态面板
            }
            else
            {
                signitem = Instantiate(signEmptyItempre) as GameObject;
            }
            signitem.transform.parent = transform;
            // Slots sit 194 apart: x = -290, -96, 98, 292, all at y = -24.
            signitem.transform.localPosition = new Vector3(startX + (i - startIndex) * 194, -24, 0);
            signitem.transform.localScale = Vector3.one;
            ControlFunctionGuideWearRune(i, signitem);
        }
    }
    IEnumerator WaitTimeCreat()
    {
        int startX = -290;
        int startIndex = index * 4;
        for (int i = startIndex; i < startIndex + 4; i++)
        {
            GameObject signitem;
            if (i < signlistCout)
            {
                signitem = Instantiate(signItempre) as GameObject;//创建新符文
                signitem.name = "sign" + (i + 1);
                mySignPageSeting.SignStructByButName.Add(signitem, signlist.signStruct[i]);//添加一个符文结构解析
                mySignPageSeting.SetSignItemContents(signitem, signlist.signStruct[i]);//解析一个符文到状态面板
            }
            else
            {
                signitem = Instantiate(signEmptyItempre) as GameObject;
            }
            CommonFunctionControl.AddTweenScale(signitem, CommonFunctionControl.SurfaceType.Vertical_page);
            signitem.transform.parent = transform;
            signitem.transform.localPosition = new Vector3(startX + (i - startIndex) * 194, -24, 0);
            signitem.transform.localScale = Vector3.one;
            ControlFunctionGuideWearRune(i, signitem);
            // The 0.02 s pause between slots staggers the start of each slot's scale tween.
            yield return new WaitForSeconds(0.02f);
        }
        yield return 0;
    }
}
