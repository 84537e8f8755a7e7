/*
 * Fills one page of the skill upgrade view with up to four skill entries.
 * UpgradeSkillGroupMessageControl clears the page's children and reads the skill list from the
 * UpgradeSkillPageControl on the object named SkillUpgradePanel(Clone). It then builds entries for
 * the four list slots that belong to index.
 */
using UnityEngine;
using System.Linq;
using GameData;

public class UpgradeSkillGroupControl : GameBehaviour {
    //对应的index
    public int index;
    //对应的父对象
    private UpgradeSkillPageControl myControl;

    //控制传入哪些skillid组
    private PBUserSkil skillRankId = new PBUserSkil();

    // Use this for initialization
    void Start() {

    }

    void OnDestroy() {
        skillRankId = null;
        myControl = null;
        Resources.UnloadUnusedAssets();
    }

    public void UpgradeSkillGroupMessageControl() {
        for (int i = 0; i < gameObject.transform.childCount; i++) {
            // Destroy takes effect at the end of the frame, so childCount stays the same during
            // this loop and every old child is removed.
            Destroy(transform.GetChild(i).gameObject);
        }
        myControl = GameObject.Find("SkillUpgradePanel(Clone)").GetComponent<UpgradeSkillPageControl>();
        skillRankId = null;
        skillRankId = myControl.skillRankId;
        // The page index selects list slots 4*index to 4*index+3; for index 2 that is slots 8 to
        // 11, placed in rows 0 to 3.
        for (int i = 4 * index; i < 4 * (index + 1); i++) {
            ControlOneSkillCreat(i, i - (4 * index));
        }
    }

    /// <summary>
    /// Slots past the end of SkillList are skipped, so the last page may hold fewer than four
    /// entries. Rows step down 90 units from y = 135, so rows 0 to 3 sit at 135, 45, -45 and -135.
    /// </summary>
    void ControlOneSkillCreat(int index, int pos_y) {
        if (index < skillRankId.SkillList.Count) {
            // isAllSkill and isUpHeroGiftkill lead to the same setup either way: a SkillItem named
            // by its skill ID and shown with its ID and grade.
            if (myControl.isAllSkill) {
                GameObject skillPrefab = LoadPrefab("Prefabs/SkillSystem/SkillItem", transform);
                skillPrefab.name = skillRankId.SkillList[index].ID.ToString();
                skillPrefab.transform.localPosition = new Vector3(0, 135 - 90 * pos_y, 0);
                skillPrefab.GetComponent<SelectExpendSkillShow>().ShowSelectExpendMessage(skillRankId.SkillList[index].ID, skillRankId.SkillList[index].Grade, false);
            }
            else {
                if (GetExcelLocalStruct.isUpHeroGiftkill) {
                    GameObject skillPrefab = LoadPrefab("Prefabs/SkillSystem/SkillItem", transform);
                    skillPrefab.name = skillRankId.SkillList[index].ID.ToString();
                    skillPrefab.transform.localPosition = new Vector3(0, 135 - 90 * pos_y, 0);
                    skillPrefab.GetComponent<SelectExpendSkillShow>().ShowSelectExpendMessage(skillRankId.SkillList[index].ID, skillRankId.SkillList[index].Grade, false);
                }
                else {
                    GameObject skillPrefab = LoadPrefab("Prefabs/SkillSystem/SkillItem", transform);
                    skillPrefab.name = skillRankId.SkillList[index].ID.ToString();
                    skillPrefab.transform.localPosition = new Vector3(0, 135 - 90 * pos_y, 0);
                    skillPrefab.GetComponent<SelectExpendSkillShow>().ShowSelectExpendMessage(skillRankId.SkillList[index].ID, skillRankId.SkillList[index].Grade, false);
                }
            }
        }
    }
}
