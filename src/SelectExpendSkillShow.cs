/*
 * Fills one skill entry on the skill upgrade screen and lets a click move that skill into the
 * upgrade panel's selection. ShowSelectExpendMessage is the entry point. It reads the game
 * manager's factor and local skill tables and resolves the owned skill ID to a row of the local
 * skill table. It then writes the icon, frame, grade, name and attribute text into child objects
 * found by name. ClickButtonEffect works on the UpgradeSkillPageControl found in the scene and
 * relies on ShowSelectExpendMessage having set skillId first.
 */
using System.Collections.Generic;
using Common.Audio;
using GameData;
using UnityEngine;
using XTool;

public class SelectExpendSkillShow : GameBehaviour
{
    private PBSkill localSkillInfo;
    private PBFator localFactorInfo;
    private int skillId;
    private int skillGrade;
    private int index;
    /// <summary>
    /// Frame sprite names set in Awake, indexed by skill Type minus one, so Type must be 1 to 4.
    /// </summary>
    private string[] gradeframe;
    private GameManager myGameManager;
    /// <summary>
    /// Maps an attribute type ID to the name placed before its value in the Property label; filled
    /// by SetExtraList.
    /// </summary>
    private Dictionary<int, string> ExtraById = new Dictionary<int, string>();

    private void Awake()
    {
        gradeframe = new string[4] { "prop_icon_baikuang2", "prop_icon_lvkuang2", "prop_icon_lankuang2", "prop_icon_zikuang2" };
    }

    // Use this for initialization
    void Start()
    {

    }

    void InitGameManager(GameManager manager)
    {
        myGameManager = manager;
    }

    void OnDestroy()
    {
        // References are dropped first so that UnloadUnusedAssets can free what only this object
        // held.
        XDebug.Log("Clear unused asset");
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    void ClearAll()
    {
        ExtraById = null;
        localSkillInfo = null;
        localFactorInfo = null;
        gradeframe = null;
        myGameManager = null;
    }
    /// <summary>
    /// 设置属性词典 
    /// </summary>
    private void SetExtraList()
    {
        // Add throws on a duplicate key, so SetExtraList, and with it ShowSelectExpendMessage, can
        // run only once per instance.
        ExtraById.Add(6, "生命");//ID
        ExtraById.Add(7, "攻击");//ID
        ExtraById.Add(8, "法强");//ID
        ExtraById.Add(9, "物防");//ID
        ExtraById.Add(10, "法抗");//ID
        ExtraById.Add(15, "生命恢复");//ID
        ExtraById.Add(16, "物理穿透");//ID
        ExtraById.Add(17, "法术穿透");//ID
        ExtraById.Add(18, "生命偷取");//ID
        ExtraById.Add(19, "法术吸血");//ID
        ExtraById.Add(20, "暴击概率");//ID
        ExtraById.Add(21, "抗暴概率");//ID
        ExtraById.Add(22, "命中概率");//ID
        ExtraById.Add(23, "闪避概率");//ID
        ExtraById.Add(31, "附加法伤");//ID
        ExtraById.Add(32, "附加真实");//ID
        ExtraById.Add(33, "初始护盾");//ID
        ExtraById.Add(34, "复生系数");//ID
        ExtraById.Add(35, "物理免疫");//ID
        ExtraById.Add(36, "魔法免疫");//ID
        ExtraById.Add(37, "远程抵抗");//ID
        ExtraById.Add(38, "物理抵抗");//ID
        ExtraById.Add(39, "魔法抵抗");//ID
        ExtraById.Add(40, "物理反伤");//ID
        ExtraById.Add(41, "魔法反伤");//ID
        
    }
    /// <summary>
    /// 删除一个技能返回的银币系数
    /// </summary>
    float getWinRatFactor()
    {
        // Finds the factor row whose ID is 7 plus the selected skill's Type, so Type 2 matches ID
        // 9. RatioVal is cut to an int, and 1 is returned when no row matches; index must already
        // be set by ShowSelectExpendMessage.
        for (int i = 0; i < localFactorInfo.fatoritem.Count; i++)
        {
            if (localFactorInfo.fatoritem[i].ID == 7 + localSkillInfo.skillList[index].Type)
            {
                return (int)localFactorInfo.fatoritem[i].RatioVal;
            }
        }
        return 1;
    }
    //获得银币系数
    float getExpendCoinsFactor()
    {
        // Same search as getWinRatFactor but for the fixed factor ID 33, again cutting RatioVal to
        // an int and falling back to 1.
        for (int i = 0; i < localFactorInfo.fatoritem.Count; i++)
        {
            if (localFactorInfo.fatoritem[i].ID == 33)
            {
                return (int)localFactorInfo.fatoritem[i].RatioVal;
            }
        }
        return 1;
    }
    /// <summary>
    /// 鼠标点击Button 特效
    /// </summary>
    void ClickButtonEffect(GameObject Button)
    {
        Button = this.gameObject;
        if (Button)
        {
            // The panel is found by its instantiated name, so this needs that panel to exist in
            // the scene.
            UpgradeSkillPageControl control = GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>();
            myGameManager.AudioManager.PlaySoundEffect(AudioName.dianji1);                   
            // Selection is capped at five skills; at the cap only the sound plays, and the page
            // refresh below still runs.
            if (control.SelectSkill.SkillList.Count < 5)
            {
                // selectNum is raised before setSelectedSkill so the skill goes into the next slot
                // number; the win and coin totals are refreshed before the matching entry moves
                // from skillRankId to SelectSkill.
                control.selectNum++;
                control.setSelectedSkill(control.selectNum, skillId);
                control.setWinRatNumber();
                control.setExpendCoinsNumber();
                for (int i = 0; i < control.skillRankId.SkillList.Count; i++)
                {
                    if (control.skillRankId.SkillList[i].ID == skillId)
                    {
                        control.SelectSkill.SkillList.Add(control.skillRankId.SkillList[i]);
                        control.skillRankId.SkillList.RemoveAt(i);
                        break;
                    }
                }
            }
            // The current page is the number before the slash in the page label, so "2/5" gives 2;
            // the scroll view is then rebuilt.
            control.selectPageNum = int.Parse(control.pageLabel.text.Split('/')[0]);
            control.NotEquipSkillInScrollView();          
        }
    }
    /// <summary>
    /// 通过id来得到
    /// </summary>
    int getIndexWithId(int id)
    {
        // Returns the position of the row with this ID in the local skill table, or -1 when none
        // matches.
        for (int i = 0; i < localSkillInfo.skillList.Count; i++)
        {
            if (localSkillInfo.skillList[i].ID == id)
            {
                return i;
            }
        }
        return -1;
    }
    int getItemIdByID(int id)
    {
        // Maps an owned skill's ID to its ItemId, which keys the local skill table; returns 0 when
        // no owned skill has the ID.
        for (int i = 0; i < myGameManager.SkillInfo.SkillList.Count; i++)
        {
            if (myGameManager.SkillInfo.SkillList[i].ID == id)
            {
                return myGameManager.SkillInfo.SkillList[i].ItemId;
            }
        }
        return 0;
    }

    public void ShowSelectExpendMessage(int _skillId, int _grade, bool _flag)
    {
        InitGameManager(GameManager.Instance);
        localFactorInfo = myGameManager.LocalFator;       
        skillId = _skillId;
        skillGrade = _grade;
        SetExtraList();
        localSkillInfo = myGameManager.LocalSkill;
        // Two-step lookup: owned skill ID to ItemId, then ItemId to row position; the result is
        // used directly as an index below.
        index = getIndexWithId(getItemIdByID(_skillId));      
        // Each child is matched by its object name; children with other names are left as they
        // are.
        for (int i = 0; i < this.transform.childCount; i++)
        {
            string iconName = this.transform.GetChild(i).name;
            switch (iconName)
            {
                case "Icon":
                    this.transform.GetChild(i).GetComponent<UISprite>().spriteName = localSkillInfo.skillList[index].Icon.ToString();
                    break;
                case "IconFrame":
                    this.transform.GetChild(i).GetComponent<UISprite>().color = HeroCommonFunctions.IconFrameColor[localSkillInfo.skillList[index].Type-1];                     
                    break;
                case "IconGrade":
                    this.transform.GetChild(i).GetComponent<UILabel>().text = _grade.ToString();
                    break;
                case "QualityBase":
                    this.transform.GetChild(i).GetComponent<UISprite>().spriteName = gradeframe[localSkillInfo.skillList[index].Type -1];
                    break;
                case "SkillName":
                    this.transform.GetChild(i).GetComponent<UILabel>().text = localSkillInfo.skillList[index].Name;
                    SetLabelColor(this.transform.GetChild(i).GetComponent<UILabel>(), localSkillInfo.skillList[index].Type);
                    break;
                case "Property":
                    // The value grows by UpProVal per grade above 1. A flat value whose text has a
                    // decimal point is shown as a percent: AddProVal 0.5, UpProVal 0.25 and grade
                    // 3 give (0.5 + 0.5) * 100 = 100%. A whole value of 20 with UpProVal 5 at
                    // grade 3 shows 30.
                    if (localSkillInfo.skillList[index].AddProVal != 0)
                    {
                        if (localSkillInfo.skillList[index].AddProVal.ToString().Contains("."))
                        {
                            this.transform.GetChild(i).GetComponent<UILabel>().text = ExtraById[localSkillInfo.skillList[index].AddProType] + ((localSkillInfo.skillList[index].AddProVal + localSkillInfo.skillList[index].UpProVal * (_grade - 1)) *100).ToString()+"%";
                        }
                        else
                        {
                            this.transform.GetChild(i).GetComponent<UILabel>().text = ExtraById[localSkillInfo.skillList[index].AddProType] + (localSkillInfo.skillList[index].AddProVal + localSkillInfo.skillList[index].UpProVal * (_grade - 1)  ).ToString();
                        }
                    }
                    else if (localSkillInfo.skillList[index].AddProRat != 0)
                    {
                        this.transform.GetChild(i).GetComponent<UILabel>().text = ExtraById[localSkillInfo.skillList[index].AddProType] + ((localSkillInfo.skillList[index].AddProRat + localSkillInfo.skillList[index].UpProVal * (_grade - 1) )*100).ToString()+ "%";
                    }                    
                    break;
            }
        }
    }

    /// <summary>
    /// Receives the skill Type. Values 1 to 4 set the label's gradient bottom to grey, green, blue
    /// or orange, and any other value leaves it unchanged.
    /// </summary>
    void SetLabelColor(UILabel _item, int _grade)
    {
        Color normalColor = new Color(0.68f, 0.68f, 0.68f, 1);
        Color greenColor = new Color(0.66f, 1, 0, 1);
        Color blueColor = new Color(0, 0.71f, 1f, 1);
        Color orangeColor = new Color(1f, 0.49f, 0, 1);
        switch (_grade)
        {
            case 1:
                _item.gradientBottom = normalColor;
                break;
            case 2:
                _item.gradientBottom = greenColor;
                break;
            case 3:
                _item.gradientBottom = blueColor;
                break;
            case 4:
                _item.gradientBottom = orangeColor;
                break;
            default:
                break;
        }
    }    
}
