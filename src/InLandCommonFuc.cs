/*
 * Shared base for the in-land panels, holding helpers that read and write GameManager state.
 * Monster stats are the base value plus currentShut times the growth value, and the monster level
 * is set from the player's level and the deployed heroes' levels. GetLandWarList fills
 * InLandStruct's three monster lists and reward counts from a server packet using these helpers.
 * The static methods recompute player level, the phyRe limit and VIP tier from experience and
 * spending.
 */
using UnityEngine;
using GameData;
using lolprotocol;
public class InLandCommonFuc : GameBehaviour
{
		//压力类型
		public string[] stressType = new string[] {"in land_icon_wuli","in land_icon_fashu","in land_icon_wukang",
			"in land_icon_fakang","in land_icon_junheng","in land_icon_zhenshi"};
	
		//根据路径生成一个Label
		public UILabel initOneLable(string path)
		{
				// Throws if no object is found at the path; widget lookups here rely on the scene
				// holding that exact hierarchy.
				return GameObject.Find(path).GetComponent<UILabel> ();
		}
		//根据路径生成一个Sprite
		public UISprite initOnesprite(string path)
		{
				return GameObject.Find(path).GetComponent<UISprite> ();
		}
		//读取怪物
		public GameObject GetMonster(Transform parent, PBMonsterProperty monsterItem)
		{
				// Loads the model named in the monster's Model field from the actor prefab folder
				// and instantiates it.
				GameObject monster = Instantiate (Resources.Load ("Prefabs/BattleScene/Actor/" + monsterItem.Model) as GameObject) as GameObject;
				if (monster.GetComponent<BoxCollider> () != null) {
						monster.GetComponent<BoxCollider> ().enabled = false;
				}
				monster.GetComponent<SkeletonAnimation> ().state.SetAnimation (1, BattleSystem.SpineAnimation.stand, true);
				monster.transform.parent = parent;
				monster.transform.localPosition = -8 * Vector3.up;
				monster.transform.localScale = Vector3.one * 18;
				monster.layer = LayerMask.NameToLayer ("NGUI");
				monster.AddComponent<SpineRenderQ> ().Init (3500);
				return monster;
		}
		//获取怪物属性
		public float GetOneProperty (int propertyType, PBMonsterProperty monster)
		{
				float value = 0;
				// Every stat is scaled linearly by currentShut.
				int currshu = GameManager.Instance.InLandStruct.currentShut;
				switch (propertyType) {
						case 6:
								// With Hp 1000, UpHp 50 and currentShut 3, this gives 1000 + 3 ×
								// 50 = 1150.
								value = monster.Hp + currshu * monster.UpHp;
								break;
						case 7:
								value = monster.Phyack + currshu * monster.UpPhyack;
								break;
						case 8:
								value = monster.Magack + currshu * monster.UpMagack;
								break;
						case 40:
								value = monster.PhyAvoid + currshu * monster.UpPhyAvoid;
								break;
						case 41:
								value = monster.MagAvoid + currshu * monster.UpMagAvoid;
								break;
						case 11:
								value = monster.Ackspeed + currshu * monster.upAckspeed;
								break;
						case 32:
								value = monster.Realack + currshu * monster.UpRealack;
								break;
						case 16:
								value = monster.Phypie + currshu * monster.UpPhypie;
								break;
						case 17:
								value = monster.Magpie + currshu * monster.UpMagpie;
								break;
						case 18:
								value = monster.HpSteal + currshu * monster.UpHpSteal;
								break;
						case 19:
								value = monster.HpAbsorb + currshu * monster.UpHpAbsorb;
								break;
						case 20:
								value = monster.Crit + currshu * monster.UpCrit;
								break;
						case 21:
								value = monster.Ung + currshu * monster.UpUng;
								break;
						case 22:
								value = monster.Himt + currshu * monster.UpHimt;
								break;
						case 23:
								value = monster.Dodge + currshu * monster.UpDodge;
								break;
				}
				// An unlisted property code returns 0.
				return value;
		}
		//获取怪物战斗力
		public float GetMonsterBattleValue (PBMonsterProperty monster)
		{
				//战斗力
				float power = (monster.Hp * GetFactor ("生命系数") + (monster.Phyack * GetFactor ("攻击力系数") + monster.Magack * GetFactor ("法强系数")) * (monster.Ackspeed)
						+ monster.Himt * GetFactor ("命中系数") + monster.Dodge * GetFactor ("闪避系数")
						+ monster.Crit * GetFactor ("暴击系数") + monster.Ung * GetFactor ("抗暴系数")
						+ monster.Phypie * GetFactor ("物理穿透系数") + monster.Magpie * GetFactor ("法术穿透系数")
						+ monster.HpSteal * GetFactor ("生命偷取系数") + monster.HpAbsorb * GetFactor ("法术吸血系数")
						+ monster.Realack *  GetFactor ("真实伤害系数")
						) / 100;
				return power;
		}
		//设置怪物属性
		public PBMonsterProperty GetChangeMonPro (PBMonsterProperty monsteritem, int monsterLV)
		{
				PBMonsterProperty basepro = new PBMonsterProperty ();
				// Falls back to a default-constructed property if no table entry matches the ID,
				// so the stats come from its default values.
				foreach (PBMonsterProperty item in GameManager.Instance.LocalCopyMonster.MonsterList) {
						if (item.ID == monsteritem.ID) {
								basepro = item;
								break;
						}
				}
				// Writes into the monster passed in and returns that same object; the level is
				// stored but the stats do not depend on it.
				monsteritem.Hp = (int)GetOneProperty (6, basepro);
				monsteritem.Phyack = (int)GetOneProperty (7, basepro);
				monsteritem.Magack = (int)GetOneProperty (8, basepro);
				monsteritem.PhyAvoid = (float)GetOneProperty (40, basepro);
				monsteritem.MagAvoid = (float)GetOneProperty (41, basepro);
				monsteritem.Ackspeed = (float)GetOneProperty (11, basepro);
				monsteritem.Realack = (int)GetOneProperty (32, basepro);
				monsteritem.Phypie = (float)GetOneProperty (16, basepro);
				monsteritem.Magpie = (float)GetOneProperty (17, basepro);
				monsteritem.HpSteal = (float)GetOneProperty (18, basepro);
				monsteritem.HpAbsorb = (float)GetOneProperty (19, basepro);
				monsteritem.Crit = (float)GetOneProperty (20, basepro);
				monsteritem.Ung = (float)GetOneProperty (21, basepro);
				monsteritem.Himt = (float)GetOneProperty (22, basepro);
				monsteritem.Dodge = (float)GetOneProperty (23, basepro);
				monsteritem.LV = monsterLV;
				return monsteritem;
		}
		//根据上阵伙伴获取怪物等级
		int getMonsterLV ()
		{
				// Sums each deployed hero's level from the table, looked up by hero ID.
				int sum = 0;
				if (GameManager.Instance.BattleHeroInfo.BattleHeroList.Count > 0) {
						foreach (PBBattleHeroList item in GameManager.Instance.BattleHeroInfo.BattleHeroList) {
								sum += GetExcelLocalStruct.GetPBHeroListStructByID (item.ID).lv;
						}
				}
				// Level = (player level × 3 + average hero level) / 2, e.g. player 20 with heroes
				// at 10 and 30 gives (60 + 20) / 2 = 40. With no heroes the average counts as 0.
				int heroCount = GameManager.Instance.BattleHeroInfo.BattleHeroList.Count;
				return (int)((GameManager.Instance.UserInfo.lv * 3 + (heroCount > 0 ? (float)sum / (float)heroCount : 0f)) / 2);
		}
		//根据怪物ID生成 Struct
		public PBMonsterStruct GetMonsterStruct (int itemid, int pos)
		{
				PBMonsterStruct monsterStruct = new PBMonsterStruct ();
				monsterStruct.monster = GetChangeMonPro (GetExcelLocalStruct.GetMonsterItem (itemid), getMonsterLV ());
				monsterStruct.pos = pos;
				return monsterStruct;
		}
		//根据数据结构生成地宫怪物
		public PBInLandMonsterBJ GetInLandMonster (string battleId, int itemid, int pos)
		{
				PBInLandMonsterBJ pbinlandmonster = new PBInLandMonsterBJ ();
				// Each entry holds exactly one monster together with its battle ID.
				pbinlandmonster.InLandMonsterList.Clear ();
				pbinlandmonster.InLandMonsterList.Add (GetMonsterStruct (itemid, pos));
				pbinlandmonster.BattleBJId = battleId;
				return pbinlandmonster;
		}
		//获取活动是否开启
		public void GetInLandHasActivity ()
		{
				int bron = 0;
				int gold = 0;
				int dia = 0;
				// If an item appears more than once, the last entry's count is kept.
				foreach (PBUserPropList item in GameManager.Instance.PropInfo.PropList) {
						if (item.ID == 1400034) {
								bron = item.Number;
						} else if (item.ID == 1400035) {
								gold = item.Number;
						} else if (item.ID == 1400036) {
								dia = item.Number;
						}
				}
				//判断地宫已开启
				if (GameManager.Instance.InLandStruct.battleTimes < GameManager.Instance.LocalLevy.LevyList [0].ChallengeNum || bron >= 1 || gold >= 1 || dia >= 1) {
						// Only sets activity 3 to on; nothing here turns it back off.
						GetExcelLocalStruct.GetAcitivityStruct (3).isHasActivity = 1;
				}
		}
		//战力系数
		public static float GetFactor (string factorName)
		{
				float value = 0;
				foreach (PBFatorItem item in GameManager.Instance.LocalFator.fatoritem) {
						// Does not stop at the first match, so the last matching entry wins; an
						// unknown name returns 0.
						if (item.RatioName == factorName) {
								value = item.RatioVal;
						}
				}
				return value;
		}
		//获取颜色 改变
		public Color GetColorByV4 (Vector4 color)
		{
				// Maps 0 to 255 components to Unity's 0 to 1 range, so 255 becomes 1.
				return new Color (color.x / 255, color.y / 255, color.z / 255, color.w / 255);
		}
		//获得属性图标大小
		public Vector2 GetSpriteSizeByType (string type)
		{
				//重设图片大小
				Vector2 newVector2 = new Vector2 ();
				switch (type) {
				case "1":
						newVector2 = new Vector2 (15, 34);
						break;
				case "2":
						newVector2 = new Vector2 (18, 38);
						break;
				case "3":
						newVector2 = new Vector2 (23, 24);
						break;
				case "4":
						newVector2 = new Vector2 (23, 24);
						break;
				case "5":
						newVector2 = new Vector2 (23, 24);
						break;
				case "6":
						newVector2 = new Vector2 (23, 23);
						break;
				}
				// An unlisted type returns a zero size.
				return newVector2;
		}
		//下发地宫战
		public void GetLandWarList (SCPackage packet)
		{
				//清理消息记录
				GameManager.Instance.InLandStruct.InlandMonsterList1.Clear ();
				GameManager.Instance.InLandStruct.InlandMonsterList2.Clear ();
				GameManager.Instance.InLandStruct.InlandMonsterList3.Clear ();
				// Counts are overwritten only for items present in the packet; the others keep
				// their earlier values.
				if (packet.body.landwarlist.iteninfo.Count > 0) {
						foreach (OneItem item in packet.body.landwarlist.iteninfo) {
								if (item.itemid == 2) {
										GameManager.Instance.InLandStruct.GetDiaNum = item.num;
								} else if (item.itemid == 1400034) {
										GameManager.Instance.InLandStruct.GetBronzeNum = item.num;
								} else if (item.itemid == 1400035) {
										GameManager.Instance.InLandStruct.GetGoldNum = item.num;
								} else if (item.itemid == 1400036) {
										GameManager.Instance.InLandStruct.GetDiamondNum = item.num;
								}
						}
				}
				if (packet.body.landwarlist.info.Count > 0) {
						PBLevyProperty levy = GameManager.Instance.LocalLevy.LevyList [0];
						// Random.Range with ints excludes the upper bound, so with a Map of
						// "a|b|c|d" (length 4) it picks index 0 or 1, and the last two IDs are
						// never chosen.
						string[] battlesId = HeroCommonFunctions.GetStringsByString (levy.Map, '|');

						// Only the first three info entries are used, one per list, each taking
						// the monsterid of its first oneinfo at position 5.
						for (int i = 0; i < packet.body.landwarlist.info.Count; i++) {
								if (i == 0) {
										GameManager.Instance.InLandStruct.InlandMonsterList1.Add (GetInLandMonster (battlesId [UnityEngine.Random.Range (0, battlesId.Length - 2)], packet.body.landwarlist.info [i].oneinfo [0].monsterid, 5));
										// LimitTime is divided by 1000, so 180000 becomes 180.
										GameManager.Instance.InLandStruct.battleTime1 = levy.LimitTime / 1000;
								} else if (i == 1) {
										GameManager.Instance.InLandStruct.InlandMonsterList2.Add (GetInLandMonster (battlesId [UnityEngine.Random.Range (0, battlesId.Length - 2)], packet.body.landwarlist.info [i].oneinfo [0].monsterid, 5));
										GameManager.Instance.InLandStruct.battleTime2 = levy.LimitTime / 1000;
								} else if (i == 2) {
										GameManager.Instance.InLandStruct.InlandMonsterList3.Add (GetInLandMonster (battlesId [UnityEngine.Random.Range (0, battlesId.Length - 2)], packet.body.landwarlist.info [i].oneinfo [0].monsterid, 5));
										GameManager.Instance.InLandStruct.battleTime3 = levy.LimitTime / 1000;
								}
						}
				}
		}
		//判断父级上是否还有子集，有则关闭
		public void JudgeHasChildByName (GameObject parent)
		{	
				//父级
				if (parent.name.Contains ("(Clone)")) {
						// Once an object is hidden, its subtree is not visited.
						parent.SetActive (false);
				} else {
						for (int i = 0; i < parent.transform.childCount; i++) {
								// Any child whose name contains "Clone" is hidden; the others are
								// searched recursively.
								if (parent.transform.GetChild (i).name.Contains ("Clone")) {
										parent.transform.GetChild (i).gameObject.SetActive (false);	
								} else {
										JudgeHasChildByName (parent.transform.GetChild (i).gameObject);
								}
						}
				}
		}
		//根据获取的EXP获取当前等级，经验条经验
		public static void GetGradeByCurrExp (int exp)
		{
				// AddExp is read as the cumulative threshold for each level. With AddExp 100, 300
				// and Exp 100, 200, an exp of 250 gives level 2 with currentEXP 150 and need 200,
				// and an exp of exactly 100 gives level 2 with currentEXP 0.
				for (int i = 0; i < GameManager.Instance.LocalLv.lvList.Count; i++) {
						if (exp < GameManager.Instance.LocalLv.lvList [i].AddExp) {
								if (i == 0) {
										GameManager.Instance.UserInfo.lv = 1;
										GameManager.Instance.UserInfo.currentEXP = exp;
										GameManager.Instance.UserInfo.currentNeedEXP = GameManager.Instance.LocalLv.lvList [i].Exp;
								} else {
										GameManager.Instance.UserInfo.lv = i + 1;
										GameManager.Instance.UserInfo.currentEXP = exp - GameManager.Instance.LocalLv.lvList [i - 1].AddExp;
										GameManager.Instance.UserInfo.currentNeedEXP = GameManager.Instance.LocalLv.lvList [i].Exp;
								}
								return;
						} else if (exp == GameManager.Instance.LocalLv.lvList [i].AddExp && i + 1 < GameManager.Instance.LocalLv.lvList.Count) {
								GameManager.Instance.UserInfo.lv = i + 2;
								GameManager.Instance.UserInfo.currentEXP = 0;
								// An exact match on the last table entry goes on to the top level below.
								GameManager.Instance.UserInfo.currentNeedEXP = GameManager.Instance.LocalLv.lvList [i + 1].Exp;
								return;
						}
				}
				// Exp beyond every threshold reaches the cap of level 60, with both values set to
				// the 60th entry's Exp.
				GameManager.Instance.UserInfo.lv = 60;
				GameManager.Instance.UserInfo.currentEXP = GameManager.Instance.LocalLv.lvList [59].Exp;
				GameManager.Instance.UserInfo.currentNeedEXP = GameManager.Instance.LocalLv.lvList [59].Exp;
		}
		//根据等级获取Phy与Re上限值
		public static void SetPhyReLimitByLv (int beforeLv)
		{
				if (GameManager.Instance.UserInfo.lv < 31) {
						// Level 20 gives 70 and level 30 gives 90, so the limit stays 90 from
						// level 31 on without a jump.
						GameManager.Instance.UserInfo.PhyReLimit = 30 + GameManager.Instance.UserInfo.lv * 2;
				} else {
						GameManager.Instance.UserInfo.PhyReLimit = 90;
				}
				if (GameManager.Instance.UserInfo.lv > beforeLv) {
						// Each level gained since beforeLv adds 10; going from 18 to 20 adds 20.
						GameManager.Instance.UserInfo.phyRe += (GameManager.Instance.UserInfo.lv - beforeLv) * 10;
				}
		}
		//改变VIP等级
		public static void ChangeVIPByExp (int addnum)
		{
				GameManager.Instance.UserInfo.expendGemNum += addnum;
				for (int i = 0; i < GameManager.Instance.LocalVip.VipList.Count; i++) {
						// The tier is the entry whose Diamond is at most the total while the next
						// entry's is above it. With Diamond 0, 100, 500 and a total of 120, entry
						// 1 is chosen; the last entry is used once its Diamond is reached.
						if (i == GameManager.Instance.LocalVip.VipList.Count - 1 && GameManager.Instance.UserInfo.expendGemNum >= GameManager.Instance.LocalVip.VipList [i].Diamond) {
								GameManager.Instance.UserInfo.vip = GameManager.Instance.LocalVip.VipList [i].ID;
						} else if ((GameManager.Instance.LocalVip.VipList [i].Diamond <= GameManager.Instance.UserInfo.expendGemNum) && GameManager.Instance.LocalVip.VipList [i + 1].Diamond > GameManager.Instance.UserInfo.expendGemNum) {
								GameManager.Instance.UserInfo.vip = GameManager.Instance.LocalVip.VipList [i].ID;
								break;
						}
				}
		}
}
