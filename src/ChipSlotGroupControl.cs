/*
 * Lays out the fragment slots of a recipe on a circle around this object and binds their clicks.
 * InitChipSlot clears the old slots, builds a 3, 4 or 5 slot layout, sorts the fragments by ID and
 * fills slot i with fragment i. Unowned slots call the caller's handler and may start a guide,
 * while owned ones open a detail page. Every SetSlot call appends to chipObjList, so slot order is
 * the creation order within each layout method.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChipSlotGroupControl : MonoBehaviour {

    public float radiusSlot = 110f;
    private List<GameObject> chipObjList = new List<GameObject> ();

    public void InitDefalutChipSlot() {
        GameObject prefab = Resources.Load ("Prefabs/ChipPage/PieceSlot",typeof(GameObject)) as GameObject;
        ClearAllSlot ();
        SetFourSlot (prefab);
    }

    public void InitChipSlot (List<ChipItemBaseData> chipList,int num,UIEventListener.VoidDelegate onClickCallback) {
        GameObject prefab = Resources.Load ("Prefabs/ChipPage/PieceSlot",typeof(GameObject)) as GameObject;
        // Old slots are destroyed before new ones are made; a num other than 3, 4 or 5 leaves no
        // slots, so no fragment is shown.
        ClearAllSlot ();
        switch (num) {
            case 3:SetThreeSlot (prefab);
                break;
            case 4:SetFourSlot (prefab);
                break;
            case 5:SetFiveSlot (prefab);
                break;
            default:
                break;
        }
        // The caller's list is sorted in place by chipID, ascending.
        chipList.Sort ((a,b) => {
            return a.chipID.CompareTo(b.chipID);
        });
        for (int i = 0, imax = chipObjList.Count; i < imax; i++) {
            // Fragments beyond the slot count are ignored, and slots beyond the fragment count
            // keep the empty look from Awake.
            if (i >= chipList.Count) {
                return;
            }
            ChipPieceSlot cps = chipObjList[i].GetComponent<ChipPieceSlot>();
            cps.InitSlotUI(chipList[i]);
            cps.gameObject.name = "PieceSlot" + i;
            if(!chipList[i].isHave){
                UIEventListener.Get (chipObjList[i]).onClick = onClickCallback;

                //装备碎片的开启引导
                if(PlayerOpenFucHelp.openGuidBtn == null && PlayerOpenFucHelp.openTxt == null)
                {
                    // When no guide pieces exist yet and guide 2 is at step 2, its prompt is
                    // placed on an unowned slot.
                    if(PlayerOpenFucHelp.CurrentOpenGuidStruct.openProperty.ID == 2 && PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex == 2)
                    {
                        PlayerOpenFucHelp.CreatOpenGuidObject(cps.gameObject, new Vector3(35f, -33f, 0f), new Vector3(236f, 16f, 0f), new Vector3(0f, 0f, 0f),
                        "掠夺碎片");
    
                        //强制点击碎片
                        GetExcelLocalStruct.SetLayer(PlayerOpenFucHelp.openCirtle, LayerMask.NameToLayer("Player"));
                    }    
                }
            }
            if (chipList[i].isHave) {
                // Clicking an owned fragment ends any running guide and removes its pieces, then
                // opens the detail page with the equip (Flag 2) or skill (Flag 3) fragment data.
                UIEventListener.Get(chipObjList[i]).onClick = delegate(GameObject go){    
                    if(PlayerOpenFucHelp.CurrentOpenGuidStruct.isOpenGuid)
                    {
                        PlayerOpenFucHelp.initData();

                        if(PlayerOpenFucHelp.openGuidBtn != null && PlayerOpenFucHelp.openTxt != null)
                        {

                            Destroy(PlayerOpenFucHelp.openGuidBtn);
                            Destroy(PlayerOpenFucHelp.openTxt);
                            Destroy(PlayerOpenFucHelp.openCirtle);
                        }
                    }                  
                    ChipPieceSlot targetChip = go.GetComponent<ChipPieceSlot>();
                    PropShowPageControl propShowPage = GetExcelLocalStruct.LoadPage("Prefabs/ShowPage/PropShowPage", "chipShow").GetComponent<PropShowPageControl>();
                    switch(targetChip.flag) {
                    case 2:
                        propShowPage.equipchipStruct = GetExcelLocalStruct.GetequipChip(targetChip.itemID);
                        propShowPage.equipchip = GetExcelLocalStruct.GetEquipChipItem(targetChip.itemID);
                        break;
                    case 3:
                        propShowPage.skillchipStruct = GetExcelLocalStruct.GetskillChip(targetChip.itemID);
                        propShowPage.skillchip = GetExcelLocalStruct.GetSkillChipItem(targetChip.itemID);
                        break;
                    default:
                        break;
                    }
                };
            }
        }
    }
    
    /// <summary>
    /// Top slot plus two lower ones: 30° with direct -1 lands at about (95, -55), and -30° at about
    /// (-95, -55).
    /// </summary>
    public void SetThreeSlot(GameObject prefab) {
        SetSlot (NGUITools.AddChild (gameObject,prefab),90f,radiusSlot);
        SetSlot (NGUITools.AddChild (gameObject,prefab),30f,radiusSlot,-1);
        SetSlot (NGUITools.AddChild (gameObject,prefab),-30f,radiusSlot,-1);
    }

    public void SetFourSlot(GameObject prefab) {
        SetSlot (NGUITools.AddChild (gameObject,prefab),90f,radiusSlot);
        SetSlot (NGUITools.AddChild (gameObject,prefab),180f,radiusSlot);
        SetSlot (NGUITools.AddChild (gameObject,prefab),-90f,radiusSlot);
        SetSlot (NGUITools.AddChild (gameObject,prefab),-180f,radiusSlot);
    }
    
    /// <summary>
    /// With the default radius this gives (0,110), about (106,28), (78,-78), (-78,-78) and
    /// (-106,28).
    /// </summary>
    public void SetFiveSlot(GameObject prefab) {
        SetSlot (NGUITools.AddChild (gameObject,prefab),90f,radiusSlot);
        SetSlot (NGUITools.AddChild (gameObject,prefab),15f,radiusSlot);
        SetSlot (NGUITools.AddChild (gameObject,prefab),45f,radiusSlot,-1);
        SetSlot (NGUITools.AddChild (gameObject,prefab),-45f,radiusSlot,-1);
        SetSlot (NGUITools.AddChild (gameObject,prefab),-15f,radiusSlot);
    }

    public void ClearAllSlot() {
        for (int i = 0, imax = chipObjList.Count; i < imax; i++) {
            // DestroyImmediate removes the old slots now rather than at frame end, so they do not
            // coexist with the new ones.
            DestroyImmediate(chipObjList[i]);
        }
        chipObjList.Clear ();
    }

    /// <summary>
    /// Angles of ±90 and ±180, after flooring the absolute value, land on the y or x axis. Other
    /// angles use cos for x, signed by the angle, and sin of the absolute angle for y, signed by
    /// direct, so the angle's sign only picks the side.
    /// </summary>
    public void SetSlot(GameObject obj,float angle,float radiusSlot,int direct = 1) {
        Vector3 pos = Vector3.zero;
        float symbol = Mathf.Sign (angle);
        switch (Mathf.FloorToInt(Mathf.Abs(angle))) {
            case 90:
                pos = new Vector3 (0,radiusSlot * symbol,0);
                break;
            case 180:
                pos = new Vector3 (radiusSlot * symbol,0,0);
                break;
            default:
                float radAngle = Mathf.Abs(angle) * Mathf.PI / 180;
                float y = Mathf.Sin(radAngle) * radiusSlot;
                float x = Mathf.Cos(radAngle) * radiusSlot;
                pos = new Vector3(x * symbol,y * direct,0);
                break;
        }
        
        obj.transform.localPosition = pos;
        chipObjList.Add (obj);
    }

}
