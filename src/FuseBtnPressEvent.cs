/*
 * Turns a held press on a fuse page item into repeated steps that fill or empty the cost slots of
 * the RuneFusePageSeting found in Start. While pressed, Update runs one step every sixth frame
 * once the press is older than 0.2 seconds. A fuseItem step puts one more of its sign into the
 * first empty slot among runeIcon1, runeIcon2 and so on, and creates a slot icon. A
 * ClearItemBut(Clone) step takes one back from the highest-numbered slot holding the parent's
 * sign. SelectSignCout, the slot map, FuseSelectedList and the item labels are changed together on
 * each step.
 */
using UnityEngine;

/// <summary>
/// 图标被选择事件处理
/// </summary>
public class FuseBtnPressEvent : MonoBehaviour
{

    bool pressed = false;
    float pressedTime = 0.0f;
    /// <summary>
    /// Counts frames while pressed for the every-sixth-frame repeat; only OnReleased resets it.
    /// </summary>
    int frameCout = 0;
    RuneFusePageSeting myFusePage;
    // Use this for initialization
    void Start()
    {
        // The RuneFusePanel must be active when Start runs, as GameObject.Find skips inactive
        // objects; Update uses this reference throughout.
        myFusePage = GameObject.Find("RuneFusePanel").GetComponent<RuneFusePageSeting>();
    }

    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        myFusePage = null; 
    }

    // Update is called once per frame
    void Update()
    {
        if (pressed)
        {
            frameCout++;
            if (Time.time - pressedTime > 0.2 && frameCout % 6 == 0)
            {
                //熔炼图标
                if (transform.name.Contains("fuseItem"))
                {
                    // The clear button and the FuseSelectedList entry are made only on the item's
                    // first selection, and only while fewer than 6 slots are filled.
                    if (myFusePage.fuseSignStructByName[transform.name].SelectedOneNum == 0 && myFusePage.SelectSignCout < 6)
                    {
                        GameObject clearbt = Instantiate(myFusePage.ClearBtnPre) as GameObject;
                        clearbt.transform.parent = transform;
                        clearbt.transform.localPosition = new Vector3(44, 24, 0);
                        clearbt.transform.localScale = Vector3.one;
                        UIEventListener.Get(clearbt).onClick = (UIEventListener.VoidDelegate)myFusePage.ButEventControl;
                        //saveValue
                        myFusePage.FuseSelectedList.signStruct.Add(myFusePage.fuseSignStructByName[transform.name]);
                    }

                    // Slots are keyed runeIcon1 up to runeIcon{Count}, and a slot is empty when
                    // its struct has Num 0. Only the first empty slot is used before the loop
                    // breaks, so one step fills at most one slot; with every slot full, nothing
                    // changes, not even the label.
                    for (int i = 0; i < myFusePage.CostSignListByName.Count; i++)
                    {
                        if (myFusePage.CostSignListByName["runeIcon" + (i + 1)].Num == 0)
                        {
                            myFusePage.fuseSignStructByName[transform.name].SelectedOneNum++;
                            // Past the item's Num, the count is clamped back, the slot stays empty
                            // and only the second sound plays.
                            if (myFusePage.fuseSignStructByName[transform.name].SelectedOneNum > myFusePage.fuseSignStructByName[transform.name].Num)
                            {
                                myFusePage.fuseSignStructByName[transform.name].SelectedOneNum = myFusePage.fuseSignStructByName[transform.name].Num;
								GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                            }
                            else
                            {
								GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                                // The slot now holds the same struct object as the item, which the
                                // clear branch relies on when it compares by reference.
                                myFusePage.CostSignListByName["runeIcon" + (i + 1)] = myFusePage.fuseSignStructByName[transform.name];

                                myFusePage.SelectSignCout++;
                                GameObject tembtn = myFusePage.FindObjectByPath(myFusePage.costBtnPath + "runeIcon" + (i + 1).ToString());
                                GameObject temobj = null;

                                // Each of the six slots passes its own fixed position and rotation
                                // arguments for the icon; the first vector is the same for all of
                                // them.
                                switch (i + 1)
                                {
                                    case 1:
                                        temobj = myFusePage.CreatCostIcon(tembtn, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(-2, -38, 0), Vector3.forward * 120);
                                        break;
                                    case 2:
                                        temobj = myFusePage.CreatCostIcon(tembtn, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(-25, -25, 0), Vector3.forward * 60);
                                        break;
                                    case 3:
                                        temobj = myFusePage.CreatCostIcon(tembtn, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(-28, 18, 0), Vector3.zero);
                                        break;
                                    case 4:
                                        temobj = myFusePage.CreatCostIcon(tembtn, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(0, 65, 0),  Vector3.forward * 120);
                                        break;
                                    case 5:
                                        temobj = myFusePage.CreatCostIcon(tembtn, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(60, 40, 0), Vector3.forward * 60);
                                        break;
                                    case 6:
                                        temobj = myFusePage.CreatCostIcon(tembtn, "Prefabs/RuneSystem/RuneFuse/icon", new Vector3(-0.5f, 2, 0), new Vector3(60, -40, 0), Vector3.zero);
                                        break;
                                    default:
                                        break;
                                }
                                //品阶颜色
                                GameData.PBSignProperty tnewItemProty = GetExcelLocalStruct.GetSignItem
                                    (myFusePage.CostSignListByName["runeIcon" + (i + 1).ToString()].itemid);
                                // Quality is 1-based: Quality 1 uses signIconColorFrame[0] and
                                // Quality 3 uses [2].
                                myFusePage.GetObjectChildSprite(temobj, "frame").color = RuneCommonFunc.signIconColorFrame[tnewItemProty.Quality - 1];
                                temobj.GetComponent<UISprite>().spriteName = tnewItemProty.Icon.ToString();
                            }

                            myFusePage.GetObjectChildLable(gameObject, "numBack/value").text
                                 = myFusePage.fuseSignStructByName[transform.name].SelectedOneNum.ToString()
                                 + "/" + myFusePage.fuseSignStructByName[transform.name].Num.ToString();
                            break;
                        }
                    }
                }
                else if (transform.name.Contains("ClearItemBut(Clone)"))
                {
                    if (myFusePage.fuseSignStructByName[transform.parent.name].SelectedOneNum > 0)
                    {
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        // Scans from the last slot back, so when the same sign sits in slots 2 and
                        // 5, slot 5 is cleared first.
                        for (int i = myFusePage.CostSignListByName.Count - 1; i >= 0; i--)
                        {
                            // The == check compares references, so it matches only slots that the
                            // fuseItem branch filled with this item's own record.
                            if (myFusePage.CostSignListByName["runeIcon" + (i + 1).ToString()] == myFusePage.fuseSignStructByName[transform.parent.name])
                            {
                                // A fresh record with Num 0 marks the slot empty, so the fuseItem
                                // loop can fill it again.
                                GameData.PBSignStruct tnewsign = new GameData.PBSignStruct();
                                tnewsign.Num = 0;
                                myFusePage.CostSignListByName["runeIcon" + (i + 1).ToString()] = tnewsign;
                                myFusePage.SelectSignCout--;
                                //清理框内
                                Destroy(myFusePage.FindObjectByPath
                                    (myFusePage.costBtnPath + "runeIcon" + (i + 1).ToString()).transform.FindChild("icon(Clone)").gameObject);
                                myFusePage.fuseSignStructByName[transform.parent.name].SelectedOneNum--;
                                if (myFusePage.fuseSignStructByName[transform.parent.name].SelectedOneNum <= 0)
                                {
                                    myFusePage.fuseSignStructByName[transform.parent.name].SelectedOneNum = 0;
                                    // Destroy takes effect at the end of the frame, so
                                    // transform.parent below still reads the item.
                                    Destroy(gameObject);
                                    myFusePage.FuseSelectedList.signStruct.Remove(myFusePage.fuseSignStructByName[transform.parent.name]);
                                }

                                myFusePage.GetObjectChildLable(transform.parent.gameObject, "numBack/value").text
                                    = myFusePage.fuseSignStructByName[transform.parent.name].SelectedOneNum.ToString()
                                    + "/" + myFusePage.fuseSignStructByName[transform.parent.name].Num.ToString();
                                // Only one slot is cleared per step.
                                break;
                            }
                        }
                    }
                    else
                    {
						// Nothing is selected for this item, so the step only plays the second
						// sound.
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                }
            }
        }
    }

    public void OnPressed()
    {
        pressed = true;
        pressedTime = Time.time;

    }

    public void OnReleased()
    {
        pressed = false;
        frameCout = 0;
    }

    public void OnDraged()
    {
        pressed = false;
    }
}
