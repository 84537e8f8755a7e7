/*
 * Turns a held press on a smelt page item into repeated selection steps. OnPressed, OnReleased and
 * OnDraged set the pressed state. While pressed, Update runs one step every sixth frame once the
 * press is older than 0.2 seconds. The object's own name picks the branch: a SmeltItem adds one
 * sign, a ChipItem adds one chip, and a ClearItemBut(Clone) child takes one back from its parent
 * item. Each step updates the shared counts, selected lists, smeltNum total, label and slider on
 * the RuneSmeltPageSeting found in Start, then calls SetSmeltBtnState.
 */
using UnityEngine;

/// <summary>
/// 图标被选择事件处理
/// </summary>
public class BtnPressedEventControl : MonoBehaviour 
{
    /// <summary>
    /// Set by OnPressed and cleared by OnReleased or OnDraged; Update does nothing while it is
    /// false.
    /// </summary>
    bool pressed = false;
    /// <summary>
    /// Time.time of the latest press, used for the 0.2 second delay before repeating starts.
    /// </summary>
    float pressedTime = 0.0f;
    /// <summary>
    /// Counts Update frames while pressed, and a step fires only when the count is a multiple of 6.
    /// OnReleased resets it but OnDraged does not, so after a drag the next press starts from the
    /// leftover count.
    /// </summary>
    int frameCout = 0;
    RuneSmeltPageSeting myRuneSmeltPageSeting;

    // Use this for initialization
    void Start()
    {
        // Looked up by object name, so the RuneSmeltPanel must be active when Start runs, as
        // GameObject.Find skips inactive objects; every Update branch reads this reference.
        myRuneSmeltPageSeting = GameObject.Find("RuneSmeltPanel").GetComponent<RuneSmeltPageSeting>();
    }

    void OnDestroy()
    {
        ClearAll();
        // Releases assets that no longer have references once this object and its page link are
        // gone.
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        myRuneSmeltPageSeting = null;
    }

    // Update is called once per frame
    void Update()
    {
        if (pressed)
        {
            if (transform.name.Contains("SmeltItem"))
            {
                frameCout++;
                // At 60 frames per second this gives about ten steps a second after the first 0.2
                // seconds of holding.
                if (Time.time - pressedTime > 0.2 && frameCout % 6 == 0)
                {
                    // Only the first step for this item, when nothing is selected yet, attaches a
                    // clear button and records the sign in SelectedSignList. Later steps skip
                    // this, so each item gets one button and one list entry.
                    if (myRuneSmeltPageSeting.signSmeltStructByName[transform.name].SelectedOneNum == 0)
                    {
                        GameObject clearbt = Instantiate(myRuneSmeltPageSeting.ClearBtnPre) as GameObject;
                        clearbt.transform.parent = transform;
                        clearbt.transform.localPosition = new Vector3(19, 27, 0);
                        clearbt.transform.localScale = Vector3.one;
                        // Clicks on the new clear button are routed to the page's ButEventControl.
                        UIEventListener.Get(clearbt).onClick =
                                     (UIEventListener.VoidDelegate)myRuneSmeltPageSeting.ButEventControl;
                        //saveValue
                        myRuneSmeltPageSeting.SelectedSignList.signStruct.Add(myRuneSmeltPageSeting.signSmeltStructByName[transform.name]);
                    }
                    // Increments first and clamps afterwards. If the count passes Num, it is set
                    // back to Num and only the second sound plays, so smeltNum grows only for
                    // counts that stay within the stock.
                    myRuneSmeltPageSeting.signSmeltStructByName[transform.name].SelectedOneNum++;

                    //对比最大值
                    if (myRuneSmeltPageSeting.signSmeltStructByName[transform.name].SelectedOneNum
                        > myRuneSmeltPageSeting.signSmeltStructByName[transform.name].Num)
                    {
                        myRuneSmeltPageSeting.signSmeltStructByName[transform.name].SelectedOneNum
                            = myRuneSmeltPageSeting.signSmeltStructByName[transform.name].Num;
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    else
                    {
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        GameData.PBSignProperty tnews = GetExcelLocalStruct.GetSignItem(myRuneSmeltPageSeting.signSmeltStructByName[transform.name].itemid);
                        // Each sign adds Exchange times its level, as Exchange + (lv - 1) *
                        // Exchange; for example, Exchange 5 at lv 3 gives 5 + 2 * 5 = 15.
                        myRuneSmeltPageSeting.smeltNum += tnews.Exchange + (myRuneSmeltPageSeting.signSmeltStructByName[transform.name].lv 
                            - 1) * tnews.Exchange;
                        myRuneSmeltPageSeting.addNumLable.text = "+" + ((int)myRuneSmeltPageSeting.smeltNum).ToString();
                        // The fill is smeltNum / (smeltNum + 100): 0 at zero, 0.5 at 100, 0.8 at
                        // 400, rising toward 1 without reaching it.
                        myRuneSmeltPageSeting.progressSlider.value = myRuneSmeltPageSeting.smeltNum / ( myRuneSmeltPageSeting.smeltNum + 100 );
                    }

                    // Called on every step, capped or not, so the page's button state follows the
                    // current selection.
                    myRuneSmeltPageSeting.SetSmeltBtnState();

                    //  设置选择图标的数量 更改选择文字
                    myRuneSmeltPageSeting.GetObjectChildLable(gameObject, "numBack/value").text
                        = myRuneSmeltPageSeting.signSmeltStructByName[transform.name].SelectedOneNum.ToString()
                        + "/" + myRuneSmeltPageSeting.signSmeltStructByName[transform.name].Num.ToString();
                }
            }
            else if (transform.name.Contains("ChipItem"))
            {
                frameCout++;
                if (Time.time - pressedTime > 0.2 && frameCout % 6 == 0)
                {
					GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    // Same flow as the sign branch, but chips add a flat Exchange with no level
                    // factor, use SelectedSignChipList, and place the clear button lower, at (19,
                    // 20).
                    if (myRuneSmeltPageSeting.ChipStructByName[transform.name].selectedOneNem == 0)
                    {
                        GameObject clearbt = Instantiate(myRuneSmeltPageSeting.ClearBtnPre) as GameObject;
                        clearbt.transform.parent = transform;
                        clearbt.transform.localPosition = new Vector3(19, 20, 0);
                        clearbt.transform.localScale = Vector3.one;
                        UIEventListener.Get(clearbt).onClick = (UIEventListener.VoidDelegate)myRuneSmeltPageSeting.ButEventControl;
                        //saveValue
                        myRuneSmeltPageSeting.SelectedSignChipList.Add(myRuneSmeltPageSeting.ChipStructByName[transform.name]);
                    }
                    myRuneSmeltPageSeting.ChipStructByName[transform.name].selectedOneNem++;
                   
                    //对比最大值
                    if (myRuneSmeltPageSeting.ChipStructByName[transform.name].selectedOneNem
                        > myRuneSmeltPageSeting.ChipStructByName[transform.name].Number)
                    {
                        myRuneSmeltPageSeting.ChipStructByName[transform.name].selectedOneNem
                            = myRuneSmeltPageSeting.ChipStructByName[transform.name].Number;
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji2);
                    }
                    else
                    {
						GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
						GameData.PBSignChipProperty tProtyStruct = GetExcelLocalStruct.GetSignChipItem(myRuneSmeltPageSeting.ChipStructByName[transform.name].ID);
                        // A chip with Exchange 8 adds 8 per step, whatever the current count.
                        myRuneSmeltPageSeting.smeltNum += tProtyStruct.Exchange;
                        myRuneSmeltPageSeting.addNumLable.text = "+" + ((int)myRuneSmeltPageSeting.smeltNum).ToString();
                        myRuneSmeltPageSeting.progressSlider.value = myRuneSmeltPageSeting.smeltNum / ( myRuneSmeltPageSeting.smeltNum + 100 );
                    }
                    myRuneSmeltPageSeting.SetSmeltBtnState();

                    //  设置选择图标的数量 更改选择文字
                    myRuneSmeltPageSeting.GetObjectChildLable(gameObject, "numBack/value").text
                        = myRuneSmeltPageSeting.ChipStructByName[transform.name].selectedOneNem.ToString()
                        + "/" + myRuneSmeltPageSeting.ChipStructByName[transform.name].Number.ToString();
                }
            }
            else if (transform.name.Contains("ClearItemBut(Clone)"))
            {
                frameCout++;
                if (Time.time - pressedTime > 0.2 && frameCout % 6 == 0)
                {
					GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                    //图标
                    if (transform.parent.name.Contains("SmeltItem"))
                    {
                        // When the count is already 0, nothing changes, so holding the button past
                        // zero only plays the sound.
                        if (myRuneSmeltPageSeting.signSmeltStructByName[transform.parent.name].SelectedOneNum>0)
                        {
                            myRuneSmeltPageSeting.signSmeltStructByName[transform.parent.name].SelectedOneNum--;
                            if (myRuneSmeltPageSeting.signSmeltStructByName[transform.parent.name].SelectedOneNum<=0)
                            {
                                myRuneSmeltPageSeting.signSmeltStructByName[transform.parent.name].SelectedOneNum = 0;
                                // Destroy takes effect at the end of the frame, so
                                // transform.parent stays readable for the lookups below.
                                Destroy(gameObject);
                                // At zero the sign is dropped from SelectedSignList, undoing the
                                // entry added on its first selection.
                                if ( myRuneSmeltPageSeting.SelectedSignList.signStruct.Contains(myRuneSmeltPageSeting.signSmeltStructByName[transform.parent.name]))
                                {
                                    myRuneSmeltPageSeting.SelectedSignList.signStruct.Remove(myRuneSmeltPageSeting.signSmeltStructByName[transform.parent.name]);
                                }
                            }

                            //完成度
                            GameData.PBSignProperty tnews = GetExcelLocalStruct.GetSignItem(myRuneSmeltPageSeting.signSmeltStructByName[transform.parent.name].itemid);
                            // Subtracts the same lv * Exchange amount that one add step put on, so
                            // add and remove steps balance.
                            myRuneSmeltPageSeting.smeltNum -= tnews.Exchange + (myRuneSmeltPageSeting.signSmeltStructByName[transform.parent.name].lv - 1)
                                * tnews.Exchange;
                            myRuneSmeltPageSeting.addNumLable.text = "+" + ((int)myRuneSmeltPageSeting.smeltNum).ToString();
                            myRuneSmeltPageSeting.progressSlider.value = myRuneSmeltPageSeting.smeltNum / ( myRuneSmeltPageSeting.smeltNum + 100 );

                            myRuneSmeltPageSeting.SetSmeltBtnState();

                            myRuneSmeltPageSeting.GetObjectChildLable(transform.parent.gameObject, "numBack/value").text
                                = myRuneSmeltPageSeting.signSmeltStructByName[transform.parent.name].SelectedOneNum.ToString()
                                + "/" + myRuneSmeltPageSeting.signSmeltStructByName[transform.parent.name].Num.ToString();
                        }
                    }
                    //芯片
                    else if (transform.parent.name.Contains("ChipItem")
                        && myRuneSmeltPageSeting.ChipStructByName[transform.parent.name].selectedOneNem > 0)
                    {
                        // Here the count check is part of the branch condition, so a chip already
                        // at 0 skips the whole step.
                        myRuneSmeltPageSeting.ChipStructByName[transform.parent.name].selectedOneNem--;
                        if (myRuneSmeltPageSeting.ChipStructByName[transform.parent.name].selectedOneNem <= 0)
                        {
                            myRuneSmeltPageSeting.ChipStructByName[transform.parent.name].selectedOneNem = 0;
                            Destroy(gameObject);
                            if (myRuneSmeltPageSeting.SelectedSignChipList.Contains(myRuneSmeltPageSeting.ChipStructByName[transform.parent.name]))
                            {
                                myRuneSmeltPageSeting.SelectedSignChipList.Remove(myRuneSmeltPageSeting.ChipStructByName[transform.parent.name]);
                            }
                        }

                        //完成度
                        GameData.PBSignChipProperty tProtyStruct = GetExcelLocalStruct.GetSignChipItem(myRuneSmeltPageSeting.ChipStructByName[transform.parent.name].ID);
                        // Removes the flat Exchange that one chip add step put on.
                        myRuneSmeltPageSeting.smeltNum -= tProtyStruct.Exchange;
                        myRuneSmeltPageSeting.addNumLable.text = "+" + ((int)myRuneSmeltPageSeting.smeltNum).ToString();
                        myRuneSmeltPageSeting.progressSlider.value = myRuneSmeltPageSeting.smeltNum / ( myRuneSmeltPageSeting.smeltNum + 100 );
                        myRuneSmeltPageSeting.SetSmeltBtnState();

                        myRuneSmeltPageSeting.GetObjectChildLable(transform.parent.gameObject, "numBack/value").text
                        = myRuneSmeltPageSeting.ChipStructByName[transform.parent.name].selectedOneNem.ToString()
                        + "/" + myRuneSmeltPageSeting.ChipStructByName[transform.parent.name].Number.ToString();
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
