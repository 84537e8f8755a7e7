/*
 * Shows a prompt box with the player's rank section, section experience and honour, filled from
 * the GameManager once in Start through fixed paths under "PlayerMessagePromptBox(Clone)". While
 * the box is open the arena page panel's colliders are turned off. Return turns them back on and
 * removes the box at once.
 */
using UnityEngine;
using Common;
using Common.Audio;
using System.Collections.Generic;
using GameData;

public class PlayerMessageControl : GameBehaviour
{
    private string section_path = "PlayerMessagePromptBox(Clone)/FramePanel/Frame/Section";
    private string sectionExp_path = "PlayerMessagePromptBox(Clone)/FramePanel/Frame/SectionExp";
    private string honour_path = "PlayerMessagePromptBox(Clone)/FramePanel/Frame/Honour";
    private string return_btn_path = "PlayerMessagePromptBox(Clone)/FramePanel/Frame/Return";

    private static Dictionary<string, int> nq;

    void Start()
    {
        SetBoxColliderActive("ArenaPagePanel(Clone)", false);
        
        UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = ClickButtonEffect;

        // Linear search of the local rank table by the player's section ID. If no entry matches,
        // both section labels keep their prefab text.
        for (int i = 0; i < GameManager.Instance.LocalSportLv.SportLvList.Count; i++)
        {
            if (GameManager.Instance.LocalSportLv.SportLvList[i].ID == GameManager.Instance.UserInfo.section)
            {
                GameObject.Find(section_path).GetComponent<UILabel>().text = GameManager.Instance.LocalSportLv.SportLvList[i].Name;
                // Shows the current experience against the entry's Exp. For example, 40 and 100
                // give "40/100".
                GameObject.Find(sectionExp_path).GetComponent<UILabel>().text = GameManager.Instance.UserInfo.expSection.ToString()
                                                                                + "/" + GameManager.Instance.LocalSportLv.SportLvList[i].Exp.ToString();
                break;
            }
        }

        GameObject.Find(honour_path).GetComponent<UILabel>().text = GameManager.Instance.UserInfo.honor.ToString();
    }

    void ClickButtonEffect(GameObject Button)
    {
        string selectButtonName = Button.name;
        GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);

        switch (selectButtonName)
        {
            case "Return":
                SetBoxColliderActive("ArenaPagePanel(Clone)", true);
                // DestroyImmediate removes the box within this call, not at the end of the frame.
                DestroyImmediate(this.gameObject);
                break;

            default:

                break;
        }
    }
}
