/*
 * Holds static state shared between pages, plus static lookup helpers over data tables held by
 * GameManager.Instance. The fields keep their values across callers until InitLocalStaticValue,
 * with initHeroPageValue and initEquipPageValue, puts them back to start values. Most lookups scan
 * one list in order and return a newly constructed object, not null, when nothing matches. Lookups
 * for heroes, equipment, skills and signs read the player's own lists or the enemy lists in
 * CommonFunctionControl, depending on CommonFunctionControl.isPlayerOwn. The UI helpers load or
 * reuse pages under UI Root, move sprites onto cached gray copies of their atlas, and switch
 * colliders or layers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The class derives from GameBehaviour, but every member is static, so callers use it through the
/// class name and no instance fields exist.
/// </summary>
public class GetExcelLocalStruct : GameBehaviour
{
    /// <summary>
    /// Each static field starts with its initializer value and is shared by every caller in the
    /// process. Only assignments elsewhere or the reset methods below change it.
    /// </summary>
    public static bool isChangeEquipBattle = false;
    public static int currentCoreEquipID = 0;
    /// <summary>
    /// Four skill slots. InitLocalStaticValue assigns each slot a new empty PBUserSkillList.
    /// </summary>
    public static GameData.PBUserSkillList skill1 = new GameData.PBUserSkillList();
    public static GameData.PBUserSkillList skill2 = new GameData.PBUserSkillList();
    public static GameData.PBUserSkillList skill3 = new GameData.PBUserSkillList();
    public static GameData.PBUserSkillList skill4 = new GameData.PBUserSkillList();
    public static float currentEnergy = 0f;
    public static float HeroEnergy = 0.0f;
    /// <summary>
    /// GetGrayIconSprite fills these caches lazily: myskillIconAtlas for the giftskill type and
    /// mypropIconAtlas for prop. myMaterial is set each time any cache is built, so it holds the
    /// gray material made most recently.
    /// </summary>
    public static UIAtlas myskillIconAtlas = null;
    public static UIAtlas mypropIconAtlas = null;
    public static Material myMaterial;
    public static GameObject currrentMainObject = null;

    // 英雄属性页面
    public static bool isGetEquipInfo = false;
    public static bool isClosingEquip = false;
    public static bool skillClothEquip = false;       //  技能穿戴界面
    public static bool starClothEquip = false;        //  将星穿戴界面
    public static bool signClothEquip = false;        //  兵符穿戴界面
    /// <summary>
    /// InitLocalStaticValue replaces these four equipment lists with new empty lists instead of
    /// clearing the existing ones.
    /// </summary>
    public static List<GameData.PBEquipListStruct> SortedEquipList = new List<GameData.PBEquipListStruct>();
    public static List<GameData.PBEquipListStruct> SortedDefenceInfoList = new List<GameData.PBEquipListStruct>();
    public static List<GameData.PBEquipListStruct> SortedAttackInfoList = new List<GameData.PBEquipListStruct>();
    public static List<GameData.PBEquipListStruct> SortedLifeInfoList = new List<GameData.PBEquipListStruct>();
    /// <summary>
    /// These are hero-page flags, each paired with a value. initHeroPageValue sets heroTotal to
    /// true, the other three flags to false and all four values to 0.
    /// </summary>
    public static bool heroTotal = true;
    public static int heroTotalValue = 0;
    public static bool heroFor = false;
    public static int heroForValue = 0;
    public static bool heroMid = false;
    public static int heroMidValue = 0;
    public static bool heroBack = false;
    public static int heroBackValue = 0;
    /// <summary>
    /// These are equip-page flags, each paired with a value. initEquipPageValue resets them the
    /// same way, with equipTotal true and the rest false.
    /// </summary>
    public static bool equipTotal = true;
    public static int equipTotalValue = 0;
    public static bool equipAtt = false;
    public static int equipAttValue = 0;
    public static bool equipDee = false;
    public static int equipDeeValue = 0;
    public static bool equipLife = false;
    public static int equipLifeValue = 0;
    /// <summary>
    /// The three heroToEquip values are zeroed by initEquipPageValue, not by initHeroPageValue.
    /// </summary>
    public static int heroToEquipLifeValue = 0;
    public static int heroToEquipAttValue = 0;
    public static int heroToEquipDeeValue = 0;
    /// <summary>
    /// InitLocalStaticValue clears this list in place instead of replacing it, so any other holder
    /// of this same list also sees it emptied.
    /// </summary>
    public static List<GameObject> activityItems = new List<GameObject>();
    public static bool HasFirst = true;
    public static bool NoHasFirst = true;
    public static GameObject activityPage = null;
    public static int heroEquipPos = 0;
    public static bool isUpHeroSkill = false;
    public static bool isUpHeroGiftkill = false;
    public static int heroSkillPos = 0;
    public static int currentSkillID = 0;
    /// <summary>
    /// SetAutoPhyReInfo sets this to true each time it writes a new countdown, and
    /// InitLocalStaticValue sets it to true as well.
    /// </summary>
    public static bool handleAutoPhyReOver = true;
    /// <summary>
    /// This stays null until InitPageManager copies GameManager.Instance into it, and
    /// InitLocalStaticValue sets it back to null.
    /// </summary>
    public static GameManager _pageManager = null;
    /// <summary>
    /// The grid is null until some caller assigns it, and it is null again after
    /// InitLocalStaticValue.
    /// </summary>
    public static int[,] gridarray = null;
    public static List<int> WallPushNum = new List<int>();
    /// <summary>
    /// This is the cache GetGrayIconSprite uses for every type other than giftskill and prop.
    /// </summary>
    public static UIAtlas cloneAlta = null;
    public static GameObject heroAccess = null;
    public static GameObject newleaedObject = null;
    public static bool isnewleadRestart = false;
    public static String uidString = String.Empty;
    public static bool iswallpushGetUser = false;
    public static bool isWearHeroToEquip = false;
    public static bool isFirstShowActivity = true;
    public static bool isNewLeadFirstFinish = false;
    public static int taskAddNum = 0;
    public static int doinjAddNum = 0;
    public static bool isReGetDrinkMess = true;

    /// <summary>
    /// Resets shared state in two stages: first the hero and equip page groups through their own
    /// helpers, then the remaining fields one by one. Lists are swapped for new empty lists, except
    /// activityItems, which is cleared in place.
    /// </summary>
    public static void InitLocalStaticValue()
    {
        initHeroPageValue();
        initEquipPageValue();
        isChangeEquipBattle = false;
        currentCoreEquipID = 0;
        isGetEquipInfo = false;
        isClosingEquip = false;
        skillClothEquip = false;
        starClothEquip = false;
        signClothEquip = false;
        isUpHeroSkill = false;
        isUpHeroGiftkill = false;
        skill1 = new GameData.PBUserSkillList();
        skill2 = new GameData.PBUserSkillList();
        skill3 = new GameData.PBUserSkillList();
        skill4 = new GameData.PBUserSkillList();
        currentEnergy = 0f;
        HeroEnergy = 0.0f;
        heroEquipPos = 0;
        heroSkillPos = 0;
        currentSkillID = 0;
        myskillIconAtlas = new UIAtlas();
        mypropIconAtlas = new UIAtlas();
        myMaterial = null;
        // Calling new GameObject() creates an empty object in the open scene, and this happens on
        // every call to this method.
        currrentMainObject = new GameObject();
        SortedEquipList = new List<GameData.PBEquipListStruct>();
        SortedDefenceInfoList = new List<GameData.PBEquipListStruct>();
        SortedAttackInfoList = new List<GameData.PBEquipListStruct>();
        SortedLifeInfoList = new List<GameData.PBEquipListStruct>();
        cloneAlta = null;
        // Clear empties the list but does not destroy the GameObjects that were in it.
        activityItems.Clear();
        HasFirst = true;
        NoHasFirst = true;
        activityPage = null;
        handleAutoPhyReOver = true;
        _pageManager = null;
        gridarray = null;
        WallPushNum = new List<int>();
        heroAccess = null;
        newleaedObject = null;
        isnewleadRestart = false;
        uidString = String.Empty;
        iswallpushGetUser = false;
        isWearHeroToEquip = false;
        isFirstShowActivity = true;
        isNewLeadFirstFinish = false;
        taskAddNum = 0;
        isReGetDrinkMess = true;
    }

    /// <summary>
    /// Resets the eight hero-page fields. InitLocalStaticValue calls it first, and it can also be
    /// called on its own to reset only the hero page.
    /// </summary>
    public static void initHeroPageValue()
    {
        heroTotal = true;
        heroTotalValue = 0;
        heroFor = false;
        heroForValue = 0;
        heroMid = false;
        heroMidValue = 0;
        heroBack = false;
        heroBackValue = 0;
    }

    /// <summary>
    /// Resets eleven fields: the four equip flags, their four values and the three heroToEquip
    /// values.
    /// </summary>
    public static void initEquipPageValue()
    {
        equipTotal = true;
        equipTotalValue = 0;
        equipAtt = false;
        equipAttValue = 0;
        equipDee = false;
        equipDeeValue = 0;
        equipLife = false;
        equipLifeValue = 0;
        heroToEquipLifeValue = 0;
        heroToEquipAttValue = 0;
        heroToEquipDeeValue = 0;
    }
    /// <summary>
    /// Caches the GameManager singleton in _pageManager. InitLocalStaticValue clears it, so this
    /// must be called again after a reset to have a non-null value.
    /// </summary>
    public static void InitPageManager()
    {
        _pageManager = GameManager.Instance;

    }
    /// <summary>
    /// 通过循环 给物体递归层级数
    /// </summary>
    /// <param name="page">要改变层级数的物体</param>
    /// <param name="layer">层级</param>
    public static void SetLayer(GameObject page, int layer)
    {
        // Works depth-first. The root gets the layer, then each direct child is set and, if it has
        // children, recursed into, which sets that child a second time before its descendants.
        // Example: a root with child A holding grandchild B is set in the order root, A, A, B.
        // Leaf children are set once by the loop and never recursed into.
        page.layer = layer;
        if (page.transform.childCount > 0)
        {
            for (int i = 0; i < page.transform.childCount; i++)
            {
                page.transform.GetChild(i).gameObject.layer = layer;
                if (page.transform.GetChild(i).childCount > 0)
                {
                    SetLayer(page.transform.GetChild(i).gameObject, layer);
                }
            }
        }
    }
    /// <summary>
    /// Moves the sprite onto a gray-shaded copy of its atlas and sets its sprite name. There is one
    /// cached copy per branch: giftskill, prop, and one shared copy for every other type string. A
    /// copy is built only while its cache is null, by instantiating the sprite's current atlas and
    /// giving it a new material with the chosen shader and the original atlas texture.
    /// </summary>
    public static void GetGrayIconSprite(UISprite sprite, String spriteName, String type)
    {
        String shader = "Unlit/Transparent Colored Gray";
        // The shader choice counts only when a cache is being built. Example: if the first call to
        // reach the shared branch passes HeroPersonShader, cloneAlta gets Unlit/Geometry Grayed,
        // and later calls with any other type in that branch reuse that material unchanged.
        if (type == "HeroPersonShader")//用于返回英雄属性页面高亮显示骨骼动画
        {
            shader = "Unlit/Geometry Grayed";
        }
        // HeroPersonShader is neither giftskill nor prop, so it always falls through to the shared
        // cloneAlta branch.
        if (type == "giftskill")
        {
            if (myskillIconAtlas == null)
            {
                // The texture is copied from the atlas of the first sprite that builds the cache.
                // Later sprites in the same branch are moved onto that copy whatever atlas they
                // started on, so callers of one branch need sprites from the same source atlas.
                UIAtlas tempAtlas = sprite.atlas;
                myskillIconAtlas = Instantiate(tempAtlas) as UIAtlas;
                myMaterial = new Material(Shader.Find(shader));
                myMaterial.mainTexture = tempAtlas.spriteMaterial.mainTexture;
                myskillIconAtlas.spriteMaterial = myMaterial;
            }
            sprite.atlas = myskillIconAtlas;
            sprite.spriteName = spriteName;

        }
        else if (type == "prop")
        {
            if (mypropIconAtlas == null)
            {
                UIAtlas tempAtlas = sprite.atlas;
                mypropIconAtlas = Instantiate(tempAtlas) as UIAtlas;
                myMaterial = new Material(Shader.Find(shader));
                myMaterial.mainTexture = tempAtlas.spriteMaterial.mainTexture;
                mypropIconAtlas.spriteMaterial = myMaterial;
            }
            sprite.atlas = mypropIconAtlas;
            sprite.spriteName = spriteName;
        }
        else
        {
            if (cloneAlta == null)
            {
                UIAtlas tempAtlas = sprite.atlas;
                cloneAlta = Instantiate(tempAtlas) as UIAtlas;
                myMaterial = new Material(Shader.Find(shader));
                myMaterial.mainTexture = tempAtlas.spriteMaterial.mainTexture;
                cloneAlta.spriteMaterial = myMaterial;
            }
            sprite.atlas = cloneAlta;
            sprite.spriteName = spriteName;
        }
    }
    /// <summary>
    /// Enables or disables the BoxCollider on each listed object and skips null entries. Each
    /// non-null entry must have a BoxCollider, or GetComponent returns null and setting enabled
    /// throws a NullReferenceException.
    /// </summary>
    public static void SetButBoxClidder(List<GameObject> buts, bool active)
    {
        foreach (GameObject but in buts)
        {
            if (but != null)
            {
                but.GetComponent<BoxCollider>().enabled = active;
            }
        }
    }
    /// <summary>
    /// Maps an instance id to its table item id for a hero, equipment piece or skill. It reads the
    /// player's lists on GameManager when CommonFunctionControl.isPlayerOwn is true, and the enemy
    /// lists in CommonFunctionControl otherwise. It returns 0 when nothing matches or for any other
    /// IDType.
    /// </summary>
    public static int GetItemIdByID(int id, IDType idtype)
    {
        int itemID = 0;
        switch (idtype)
        {
            case IDType.heroID:
                {
                    // The player-side loops have no break, so with duplicate ids the last match
                    // wins. The enemy-side loops stop at the first match.
                    if (CommonFunctionControl.isPlayerOwn)
                    {
                        foreach (GameData.PBHeroListStruct heroList in GameManager.Instance.HeroInfoList.HeroListInfo)
                        {
                            if (heroList.id == id)
                            {
                                itemID = heroList.itemid;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < CommonFunctionControl.heroEnemyList.HeroListInfo.Count; i++)
                        {
                            if (CommonFunctionControl.heroEnemyList.HeroListInfo[i].id == id)
                            {
                                itemID = CommonFunctionControl.heroEnemyList.HeroListInfo[i].itemid;
                                break;
                            }
                        }
                    }
                    break;
                }
            case IDType.equipID:
                {
                    if (CommonFunctionControl.isPlayerOwn)
                    {
                        foreach (GameData.PBEquipListStruct equipInfo in GameManager.Instance.EquipInfoList.EquipInfoList)
                        {
                            if (equipInfo.id == id)
                            {
                                itemID = equipInfo.itemid;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < CommonFunctionControl.equipEnemyList.EquipInfoList.Count; i++)
                        {
                            if (CommonFunctionControl.equipEnemyList.EquipInfoList[i].id == id)
                            {
                                itemID = CommonFunctionControl.equipEnemyList.EquipInfoList[i].itemid;
                                break;
                            }
                        }
                    }
                    break;
                }
            case IDType.skillID:
                {
                    if (CommonFunctionControl.isPlayerOwn)
                    {
                        foreach (GameData.PBUserSkillList skillinfo in GameManager.Instance.SkillInfo.SkillList)
                        {
                            if (skillinfo.ID == id)
                            {
                                itemID = skillinfo.ItemId;
                            }
                        }
                    }
                    else
                    {
                        for (int i = 0; i < CommonFunctionControl.skillEnemyList.SkillList.Count; i++)
                        {
                            if (CommonFunctionControl.skillEnemyList.SkillList[i].ID == id)
                            {
                                itemID = CommonFunctionControl.skillEnemyList.SkillList[i].ItemId;
                                break;
                            }
                        }
                    }
                    break;
                }
            default:
                {
                    break;
                }
        }
        return itemID;
    }
    //封神榜
    public static GameData.PBDoingallseverProperty GetDoingServerProperty(int id)
    {
        // Looks up id modulo 1100, so ids that differ by a multiple of 1100 share one entry.
        // Example: 1103 and 2203 both search for ID 3. A new empty object is returned when no
        // entry matches.
        GameData.PBDoingallseverProperty Item = new GameData.PBDoingallseverProperty();
        foreach (GameData.PBDoingallseverProperty doingSever in GameManager.Instance.LocalDoinjSever.PBDoingallseverList)
        {
            if (doingSever.ID == id % 1100)
            {
                return doingSever;
            }
        }
        return Item;
    }
    //热销礼包
    public static GameData.PBDoingsaleProperty GetDoingSaleProperty(int id)
    {
        // Follows the same pattern with modulo 1200. Example: 1205 and 2405 both search for ID 5.
        GameData.PBDoingsaleProperty Item = new GameData.PBDoingsaleProperty();
        foreach (GameData.PBDoingsaleProperty doingSale in GameManager.Instance.LocalDoinjSale.PBDoingsaleList)
        {
            if (doingSale.ID == id % 1200)
            {
                return doingSale;
            }
        }
        return Item;
    }
    /// <summary>
    /// Integer division drops the last three digits. Example: itemid 4021 and 4999 both search for
    /// ID 4, and any itemid from 0 to 999 searches for ID 0.
    /// </summary>
    public static GameData.PBDoinjProperty GetDoinjProperty(int itemid)
    {
        GameData.PBDoinjProperty Item = new GameData.PBDoinjProperty();
        foreach (GameData.PBDoinjProperty PBDoinjList in GameManager.Instance.LocalDoinj.PBDoinjList)
        {
            if (PBDoinjList.ID == itemid / 1000)
            {
                return PBDoinjList;
            }
        }
        return Item;
    }
    public static GameData.PBPlayOpenProperty GetPlayProperty(int itemid)
    {
        // Matches the ID exactly in the LocalPlayFucOpen table and returns the first hit.
        GameData.PBPlayOpenProperty Item = new GameData.PBPlayOpenProperty();
        foreach (GameData.PBPlayOpenProperty PBPlayOpenList in GameManager.Instance.LocalPlayFucOpen.PlayOpenList)
        {
            if (PBPlayOpenList.ID == itemid)
            {
                return PBPlayOpenList;
            }
        }
        return Item;
    }
    /// <summary>
    /// Shows a tip window for a set time. LoadPage reuses a window already named tipsWindow or
    /// instantiates the prefab, the panel depth is set to 105, the label text is replaced, and
    /// Destroy schedules removal after time seconds. If a window already exists, its text is
    /// overwritten and a further delayed destroy is scheduled on that same object.
    /// </summary>
    public static void CreatePlayOpenTips(string tipsTxt,float time)
    {
        GameObject tipsWindow = LoadPage(("Prefabs/ActivitySystem/InLand/tipsWindow"), "tipsWindow");
        tipsWindow.GetComponent<UIPanel>().depth = 105;
        // The loaded window must contain a UILabel at the child path OpenOneKeyFunSprite/news.
        tipsWindow.transform.FindChild("OpenOneKeyFunSprite/news").GetComponent<UILabel>().text = tipsTxt;
        GameObject.Destroy(tipsWindow, time);
    }

    // 野外玩法 《成就系统》

    public static GameData.PBAchievementProperty GetAchieveProperty(int itemid)
    {
        // Returns the first achievement with this exact ID, or a new empty object.
        GameData.PBAchievementProperty Item = new GameData.PBAchievementProperty();
        foreach (GameData.PBAchievementProperty achieve in GameManager.Instance.LocalAchieve.AchievementList)
        {
            if (achieve.ID == itemid)
            {
                return achieve;
            }
        }
        return Item;
    }

    // 新手引导excel
    public static GameData.PBNoviceProperty GetNoviceItem(int itemid)
    {
        // Searches the LocalNovice table by exact ID and returns the first hit, or a new empty
        // object.
        GameData.PBNoviceProperty novice = new GameData.PBNoviceProperty();
        foreach (GameData.PBNoviceProperty temp in GameManager.Instance.LocalNovice.NoviceList)
        {
            if (temp.ID == itemid)
            {
                return temp;
            }
        }

        return novice;
    }

    // 玩家拥有的
    public static GameData.PBUserSignChipList GetsignChip(int itemid)
    {
        // Reads only the player's own PropInfo and ignores isPlayerOwn, unlike the hero,
        // equipment, skill and sign lookups.
        GameData.PBUserSignChipList Item = new GameData.PBUserSignChipList();
        foreach (GameData.PBUserSignChipList signChip in GameManager.Instance.PropInfo.SignChipList)
        {
            if (signChip.ID == itemid)
            {
                Item = signChip;
                return Item;
            }
        }
        return Item;
    }

    public static GameData.PBUserEquipChipList GetequipChip(int itemid)
    {
        // Follows the same first-match pattern over the player's equipment chips in PropInfo.
        GameData.PBUserEquipChipList Item = new GameData.PBUserEquipChipList();
        foreach (GameData.PBUserEquipChipList equipChip in GameManager.Instance.PropInfo.EquipChipList)
        {
            if (equipChip.ID == itemid)
            {
                Item = equipChip;
                return Item;
            }
        }
        return Item;
    }

    public static GameData.PBUserSkillChipList GetskillChip(int itemid)
    {
        // Follows the same first-match pattern over the player's skill chips in PropInfo.
        GameData.PBUserSkillChipList Item = new GameData.PBUserSkillChipList();
        foreach (GameData.PBUserSkillChipList skillChip in GameManager.Instance.PropInfo.SkillChipList)
        {
            if (skillChip.ID == itemid)
            {
                Item = skillChip;
                return Item;
            }
        }
        return Item;
    }

    public static GameData.PBUserPropList Getprop(int itemid)
    {
        // Follows the same first-match pattern over the player's props in PropInfo.
        GameData.PBUserPropList Item = new GameData.PBUserPropList();
        foreach (GameData.PBUserPropList prop in GameManager.Instance.PropInfo.PropList)
        {
            if (prop.ID == itemid)
            {
                Item = prop;
                return Item;
            }
        }
        return Item;
    }
    public static GameData.PBLevyRewardProperty GetLevyRewardItem(int itemid)
    {
        // Returns the first LevyReward entry with this ID, or a new empty object.
        GameData.PBLevyRewardProperty Item = new GameData.PBLevyRewardProperty();
        foreach (GameData.PBLevyRewardProperty levReward in GameManager.Instance.LocalLevyReward.LevyRewardList)
        {
            if (levReward.ID == itemid)
            {
                Item = levReward;
                return Item;
            }
        }
        return Item;
    }

    public static GameData.PBMonsterProperty GetMonsterItem(int itemid)
    {
        // Returns the first monster entry with this ID, or a new empty object.
        GameData.PBMonsterProperty Item = new GameData.PBMonsterProperty();
        foreach (GameData.PBMonsterProperty monsterItem in GameManager.Instance.LocalMonster.MonsterList)
        {
            if (monsterItem.ID == itemid)
            {
                Item = monsterItem;
                return Item;
            }
        }
        return Item;
    }

    public static GameData.PBActivityStruct GetAcitivityStruct(int id)
    {
        // This is the only lookup in the class that checks its source for null first. With no
        // ActivityList loaded, it returns the empty object instead of reading the list.
        GameData.PBActivityStruct ActItem = new GameData.PBActivityStruct();
        if (GameManager.Instance.ActivityList != null)
        {
            foreach (GameData.PBActivityStruct activitystruct in GameManager.Instance.ActivityList.activityStruct)
            {
                if (activitystruct.id == id)
                {
                    ActItem = activitystruct;
                    return ActItem;
                }
            }
        }
        return ActItem;
    }
    public static GameData.PBActivityProperty GetActivityItem(int id)
    {
        // Searches the local activity table rather than the loaded ActivityList, with the same
        // first-match rule.
        GameData.PBActivityProperty ActItem = new GameData.PBActivityProperty();
        foreach (GameData.PBActivityProperty activityroperty in GameManager.Instance.LocalActivity.ActivityList)
        {
            if (activityroperty.ID == id)
            {
                ActItem = activityroperty;
                return ActItem;
            }
        }
        return ActItem;
    }
    public static GameData.PBStarTreeProperty GetStarTreeItem(int lv)
    {
        // Matches on LV instead of ID. When several rows share a level, the first one wins.
        GameData.PBStarTreeProperty ActItem = new GameData.PBStarTreeProperty();
        foreach (GameData.PBStarTreeProperty starroperty in GameManager.Instance.LocalStarTree.StarTreeList)
        {
            if (starroperty.LV == lv)
            {
                ActItem = starroperty;
                return ActItem;
            }
        }
        return ActItem;
    }
    //兵魂系统
    public static GameData.PBHeroSoulProperty GetHeroSoulItem(int itemid)
    {
        // Searches the local hero soul table by exact ID.
        GameData.PBHeroSoulProperty Item = new GameData.PBHeroSoulProperty();
        foreach (GameData.PBHeroSoulProperty heroSoulItem in GameManager.Instance.LocalHeroSoul.HeroSoulList)
        {
            if (heroSoulItem.ID == itemid)
            {
                Item = heroSoulItem;
                return Item;
            }
        }

        return Item;
    }

    public static GameData.PBUserHeroSoulList GetHeroSoulStruct(int id)
    {
        // Searches the player's owned hero souls in PropInfo, not the local table that
        // GetHeroSoulItem reads.
        GameData.PBUserHeroSoulList Item = new GameData.PBUserHeroSoulList();
        foreach (GameData.PBUserHeroSoulList heroSoulItem in GameManager.Instance.PropInfo.HeroSoulList)
        {
            if (heroSoulItem.ID == id)
            {
                Item = heroSoulItem;
                return Item;
            }
        }

        return Item;
    }

    //装备碎片
    public static GameData.PBEquipChipProperty GetEquipChipItem(int itemid)
    {
        // Searches the local equipment chip table, not the player's owned chips that GetequipChip
        // reads.
        GameData.PBEquipChipProperty Item = new GameData.PBEquipChipProperty();
        foreach (GameData.PBEquipChipProperty equipChipItem in GameManager.Instance.LocalEquipChip.EquipChipList)
        {
            if (equipChipItem.ID == itemid)
            {
                Item = equipChipItem;
                return Item;
            }
        }
        return Item;
    }

    public static GameData.PBSkillChipProperty GetSkillChipItem(int itemid)
    {
        // Searches the local skill chip table, not the player's owned chips that GetskillChip
        // reads.
        GameData.PBSkillChipProperty Item = new GameData.PBSkillChipProperty();
        foreach (GameData.PBSkillChipProperty skillChipItem in GameManager.Instance.LocalSkillChip.SkillChipList)
        {
            if (skillChipItem.ID == itemid)
            {
                Item = skillChipItem;
                return Item;
            }
        }
        return Item;
    }
    //兵符碎片
    public static GameData.PBSignChipProperty GetSignChipItem(int itemid)
    {
        // Searches the local sign chip table, not the player's owned chips that GetsignChip reads.
        GameData.PBSignChipProperty Item = new GameData.PBSignChipProperty();
        foreach (GameData.PBSignChipProperty signChipItem in GameManager.Instance.LocalSignChip.SignChipList)
        {
            if (signChipItem.ID == itemid)
            {
                Item = signChipItem;
                return Item;
            }
        }
        return Item;
    }
    public static GameData.PBSignProperty GetSignItem(int itemid)
    {
        // Returns the first local sign entry with this ID, or a new empty object.
        GameData.PBSignProperty Item = new GameData.PBSignProperty();
        foreach (GameData.PBSignProperty signItem in GameManager.Instance.LocalSign.SignList)
        {
            if (signItem.ID == itemid)
            {
                Item = signItem;
                return Item;
            }
        }
        return Item;
    }
    public static GameData.PBSignStruct GetSignStruct(int id)
    {
        // Finds the sign group whose IDs list contains id. It scans the groups in order and each
        // group's IDs in order, and returns the first such group from the player's or the enemy's
        // list, chosen by isPlayerOwn. An empty new object is returned when no group holds the id.
        GameData.PBSignStruct structItem = new GameData.PBSignStruct();
        if (CommonFunctionControl.isPlayerOwn)
        {
            foreach (GameData.PBSignStruct signstruct in GameManager.Instance.SignInfoList.signStruct)
            {
                foreach (GameData.PBSignStructID signID in signstruct.IDs)
                {
                    if (signID.id == id)
                    {
                        return signstruct;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < CommonFunctionControl.signEnemyList.signStruct.Count; i++)
            {
                for (int j = 0; j < CommonFunctionControl.signEnemyList.signStruct[i].IDs.Count; j++)
                {
                    if (CommonFunctionControl.signEnemyList.signStruct[i].IDs[j].id == id)
                    {
                        structItem = CommonFunctionControl.signEnemyList.signStruct[i];
                        return structItem;
                    }
                }
            }
        }
        return structItem;
    }
    public static GameData.PBSkillItem GetGiftSkillItem(int itemid)
    {
        // Reads the same LocalSkill table as GetSkillItem with the same first-match rule, so both
        // methods return the same entry for a given itemid.
        GameData.PBSkillItem Item = new GameData.PBSkillItem();
        foreach (GameData.PBSkillItem giftitem in GameManager.Instance.LocalSkill.skillList)
        {
            if (giftitem.ID == itemid)
            {
                Item = giftitem;
                return Item;
            }
        }

        return Item;
    }
    public static GameData.PBLuckProperty GetPBLuckPropertyByid(int itemid)
    {
        // Returns the first luck entry with this ID, or a new empty object.
        GameData.PBLuckProperty Item = new GameData.PBLuckProperty();
        foreach (GameData.PBLuckProperty luckItem in GameManager.Instance.LocalLuck.luckList)
        {
            if (itemid == luckItem.ID)
            {
                Item = luckItem;
                return Item;
            }
        }
        return Item;
    }
    public static GameData.PBMapProperty GetPBMapPropertyBy(int itemID)
    {
        // Returns the first map entry with this ID, or a new empty object.
        GameData.PBMapProperty Item = new GameData.PBMapProperty();
        foreach (GameData.PBMapProperty mapItem in GameManager.Instance.LocalMap.MapList)
        {
            if (mapItem.ID == itemID)
            {
                Item = mapItem;
                return Item;
            }
        }
        return Item;
    }
    /// <summary>
    /// 获得核心装备
    /// </summary>
    /// <returns></returns>
    public static GameData.PBCoreEquipProperty GetCoreEquipStructByitemID(int itemid)
    {
        // Returns the first core equipment entry with this ID, or a new empty object.
        GameData.PBCoreEquipProperty Item = new GameData.PBCoreEquipProperty();
        foreach (GameData.PBCoreEquipProperty coreEquipItem in GameManager.Instance.LocalCoreEquip.CoreEquipList)
        {
            if (coreEquipItem.ID == itemid)
            {
                Item = coreEquipItem;
                return Item;
            }
        }

        return Item;
    }
    /// <summary>
    /// 通过天赋技能id获得天赋技能属性
    /// </summary>
    /// <param name="itemid"></param>
    /// <returns></returns>
    public static GameData.PBBelongSkillProperty GetBelongStructByItemId(int itemid)
    {
        // Returns the first belong-skill entry with this ID, or a new empty object.
        GameData.PBBelongSkillProperty Item = new GameData.PBBelongSkillProperty();
        foreach (GameData.PBBelongSkillProperty belongSkillItem in GameManager.Instance.LocalBelongSkill.BelongSkillList)
        {
            if (belongSkillItem.ID == itemid)
            {
                Item = belongSkillItem;
                return Item;
            }
        }

        return Item;
    }

    /// <summary>
    /// 获得技能对象
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static GameData.PBUserSkillList GetPBUserSkillListByid(int id)
    {
        // Both branches stop at the first match. The player branch returns from inside the loop,
        // while the enemy branch breaks out and reaches the shared return.
        GameData.PBUserSkillList Item = new GameData.PBUserSkillList();
        if (CommonFunctionControl.isPlayerOwn)
        {
            foreach (GameData.PBUserSkillList skill in GameManager.Instance.SkillInfo.SkillList)
            {
                if (skill.ID == id)
                {
                    Item = skill;
                    return Item;
                }
            }
        }
        else
        {
            for (int i = 0; i < CommonFunctionControl.skillEnemyList.SkillList.Count; i++)
            {
                if (CommonFunctionControl.skillEnemyList.SkillList[i].ID == id)
                {
                    Item = CommonFunctionControl.skillEnemyList.SkillList[i];
                    break;
                }
            }
        }
        return Item;
    }
    public static GameData.PBSkillItem GetSkillItem(int itemid)
    {
        // Searches LocalSkill by exact ID and returns the first hit.
        GameData.PBSkillItem Item = new GameData.PBSkillItem();
        foreach (GameData.PBSkillItem skillItem in GameManager.Instance.LocalSkill.skillList)
        {
            if (skillItem.ID == itemid)
            {
                Item = skillItem;
                return Item;
            }
        }

        return Item;
    }
    /// <summary>
    /// 获得道具信息
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public static GameData.PBItemProperty GetPBItemProperty(int id)
    {
        // Searches the local item table by exact ID and returns the first hit, or a new empty
        // object.
        GameData.PBItemProperty Item = new GameData.PBItemProperty();
        foreach (GameData.PBItemProperty item in GameManager.Instance.LocalItem.itemProperty)
        {
            if (item.ID == id)
            {
                Item = item;
                return Item;
            }
        }
        return Item;
    }
    public static GameData.PBEquipItem GetPBEquipItem(int itemId)
    {
        // There is no early return, so the whole table is always scanned, and with repeated IDs
        // the last match is returned.
        GameData.PBEquipItem Item = new GameData.PBEquipItem();
        foreach (GameData.PBEquipItem ItemList in GameManager.Instance.LocalEqup.equipitem)
        {
            if (ItemList.ID == itemId)
            {
                Item = ItemList;
            }
        }
        return Item;
    }
    public static GameData.PBEquipListStruct GetPBEquipListStructByID(int id)
    {
        // The player branch scans the whole list and keeps the last match. The enemy branch breaks
        // at the first match.
        GameData.PBEquipListStruct Item = new GameData.PBEquipListStruct();
        if (CommonFunctionControl.isPlayerOwn)
        {
            foreach (GameData.PBEquipListStruct equip in GameManager.Instance.EquipInfoList.EquipInfoList)
            {
                if (equip.id == id)
                {
                    Item = equip;
                }
            }
        }
        else
        {
            for (int i = 0; i < CommonFunctionControl.equipEnemyList.EquipInfoList.Count; i++)
            {
                if (CommonFunctionControl.equipEnemyList.EquipInfoList[i].id == id)
                {
                    Item = CommonFunctionControl.equipEnemyList.EquipInfoList[i];
                    break;
                }
            }
        }

        return Item;
    }
    public static GameData.PBHeroListStruct GetPBHeroListStructByID(int id)
    {
        // Uses the same split as the equipment lookup: last match for the player's heroes, first
        // match for the enemy's heroes.
        GameData.PBHeroListStruct Item = new GameData.PBHeroListStruct();
        if (CommonFunctionControl.isPlayerOwn)
        {
            foreach (GameData.PBHeroListStruct hero in GameManager.Instance.HeroInfoList.HeroListInfo)
            {
                if (hero.id == id)
                {
                    Item = hero;
                }
            }
        }
        else
        {
            for (int i = 0; i < CommonFunctionControl.heroEnemyList.HeroListInfo.Count; i++)
            {
                if (CommonFunctionControl.heroEnemyList.HeroListInfo[i].id == id)
                {
                    Item = CommonFunctionControl.heroEnemyList.HeroListInfo[i];
                    break;
                }
            }
        }
        return Item;
    }
    public static GameData.PBHeroItem GetPBHeroItem(int itemid)
    {
        // Scans the whole LocalHero table without stopping, so with repeated IDs the last match is
        // returned.
        GameData.PBHeroItem Item = new GameData.PBHeroItem();
        foreach (GameData.PBHeroItem hero in GameManager.Instance.LocalHero.heroList)
        {
            if (hero.ID == itemid)
            {
                Item = hero;
            }
        }
        return Item;
    }
    public static GameData.PBProTypeProperty GetProTypeStruct(int id)
    {
        // Returns the first ProType entry with this ID, or a new empty object.
        GameData.PBProTypeProperty Item = new GameData.PBProTypeProperty();
        foreach (GameData.PBProTypeProperty protypeitem in GameManager.Instance.LocalProTypeList.ProTypeList)
        {
            if (protypeitem.ID == id)
            {
                Item = protypeitem;
                return Item;
            }
        }
        return Item;
    }
    // 加载页面
    public static GameObject LoadPage(string path, string name)
    {

            GameObject page;

            // If a scene object already has this name, it is returned as it is, without changing
            // its parent, position or scale.
            page = GameObject.Find(name);


            if (page == null)
            {
                // Needs a GameObject prefab at path inside a Resources folder, and an object named
                // UI Root in the scene.
                page = (GameObject)Instantiate(Resources.Load(path, typeof(GameObject)) as GameObject);
                // Setting transform.parent keeps the world position, so the local position and
                // scale are reset afterward to place the page at the UI Root origin at unit scale.
                page.transform.parent = GameObject.Find("UI Root").transform;

                // The object is renamed to name so that the next GameObject.Find(name) finds this
                // instance, and repeat calls reuse it instead of creating another.
                page.transform.name = name;
                page.transform.localPosition = Vector3.zero;
                page.transform.localScale = Vector3.one;
            }


            return page;

    } // public static GameObject LoadPage(string path,string name)
    /// <summary>
    /// 设置自动体力倒计时信息
    /// </summary>
    public static void SetAutoPhyReInfo(int autoCD)
    {
        // Writes the new countdown length autoCD into GameManager's AutoPhyRe and resets its
        // passed time to 0.
        GameData.AutoReturnPhyRe autoInfo = GameManager.Instance.AutoPhyRe;
        autoInfo.AutoPhyReCDTime = autoCD;
        autoInfo.AutoPhyPassedTime = 0;

        // The flag is set before ChangeAutoPhyRePassTime runs, and that call comes last, after the
        // countdown fields are written.
        handleAutoPhyReOver = true;
        GameManager.Instance.ChangeAutoPhyRePassTime();
    }
}
