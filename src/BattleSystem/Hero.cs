/// <summary>
///  Hero类定义 
/// </summary>
using UnityEngine;
using XTool;
using GameData;

namespace BattleSystem
{
	/// <summary>
	/// A hero needs two data sources: the server item supplies model, range, skills and size, and
	/// the local list struct supplies the computed combat stats.
	/// </summary>
	public class Hero : Actor
	{
		private PBHeroItem _actorProperty;

		/// <summary>
		/// initBaseProperty reads this for hp, attack and defences, so it must be assigned before
		/// that method runs.
		/// </summary>
		private PBHeroListStruct _heroListStruct;

		public Hero ()
		{
		}
		// Use this for initialization
		void Start ()
		{

		}

		void OnDestroy ()
		{

			// Drops both data references when the GameObject is destroyed.
			ClearAll ();
		}

		private void ClearAll ()
		{

			_actorProperty = null;
			_heroListStruct = null;

		}
			

		#region  initActor有两个重载

		/// <summary>
		/// 本地角色使用的初始化方法
		/// 初始化角色属性,和战斗实体Battle
		/// </summary>
		public void initActor (PBHeroItem actorProperty, PBHeroListStruct heroListStruct, int actorPos, int fsmID, Camp camp, Battle battle)
		{

			// This overload sets the struct, battle and BattleManager before delegating.
			// initBaseProperty dereferences _heroListStruct and BattleManager, so calling the
			// four-argument overload on a fresh hero throws.
			_actorProperty = actorProperty;
			_heroListStruct = heroListStruct;
			BattleEntity = battle;
			BattleManager = battle.BattleManager;
			initActor (actorProperty, actorPos, fsmID, camp);
		}

		public override void initActor (PBHeroItem actorProperty, int actorPos, int fsmID, Camp camp)
		{

			_actorProperty = actorProperty;
			// A fresh property object is created on each call, so no stats from an earlier init
			// are carried over.
			BaseProperty = new ActorBaseProperty ();
			BaseProperty.actorPosition = actorPos;
			BaseProperty.camp = camp;

			BaseProperty.fsmID = fsmID;

			// Position, camp and fsmID are set first because initBaseProperty uses camp to flip
			// speed and to choose the skill-level source.
			initBaseProperty (_actorProperty);

			// The state machine is built only after every stat is filled in.
			initStateMachine (fsmID);

			SetActorTagWithCamp (camp);
			ActorHelper.SetActorPosition (BaseProperty.actorPosition, BaseProperty.camp, 400, this.gameObject, 0);
			InitCommonProperty ();
		}


		/// <summary>
		/// 禁用角色图标特效
		/// </summary>
		private void disableActorIconEffect ()
		{
			// The icon effects are only touched when a UI component is attached.
			if (ActorUIComponent != null) {


				ActorUIComponent.Show_Effect_HP_redBox (false);

				ActorUIComponent.Show_Effect_MP_light (false);

				ActorUIComponent.Show_Effect_MP_yellowBox (false);

			}
		}

		#endregion


		/// <summary>
		/// 初始化 角色属性
		/// </summary>
		/// <param name="property">PBHeroItem 角色属性</param>
		public override void initBaseProperty (PBHeroItem property)
		{
			// Fator is an indexed table of coefficients. Entries 41, 42 and 94 to 96 are read
			// below.
			PBFator fator = GameManager.Instance.LocalFator;

			BaseProperty.isAvatar = false;

			BaseProperty.actorID = property.ID;

			// The configured range is converted by the helper and truncated to an int.
			BaseProperty.atkRange = (int)BattleHelper.getRealWidthDistance (  property.AckRange);

			// Speed is stored per physics step. For example, fixedDeltaTime 0.02 times a speed of
			// 100 gives 2 per step.
			BaseProperty.moveSpeed = Time.fixedDeltaTime * property.StartMovespeed;

			BaseProperty.actorName = property.Model;

			BaseProperty.modeName = property.Model;

			// Enemies walk in the negative direction.
			if (BaseProperty.camp == Camp.Enemy) {

				BaseProperty.moveSpeed = -BaseProperty.moveSpeed;
			}

			
			BaseProperty.skill1 = property.Skill1;
			BaseProperty.skill2 = property.Skill2;
			BaseProperty.skill3 = property.Skill3;
			BaseProperty.skill4 = property.Skill4;
      
			// This reads BattleManager.localSkill, which the five-argument overload assigns
			// beforehand.
			initActorSkill (property.Skill1, property.Skill2, property.Skill3, property.Skill4, BattleManager.localSkill);
				
				
			BaseProperty.hp = _heroListStruct.herolifeValue;
			BaseProperty.maxHP = _heroListStruct.herolifeValue;
			// The attack speed is stored as an interval in seconds. heroAckSpeed 2 gives 0.5 s,
			// and 0 gives float infinity.
			BaseProperty.atkSpeed = 1.0f / _heroListStruct.heroAckSpeed;
			BaseProperty.physicalAtk = _heroListStruct.heroPhyAck;
			BaseProperty.magicAtk = _heroListStruct.heroMagAck;
			BaseProperty.phydee = _heroListStruct.heroPhyDee;
			BaseProperty.magdee = _heroListStruct.heroMagDee;
			BaseProperty.phyResist = _heroListStruct.heroPhyResist;
			BaseProperty.magResist = _heroListStruct.heroMagResist;
			// The reduction depends on the defence value, the player's level and fator entries 41
			// and 42.
			BaseProperty.phyImmune = Formula.GetReduceWithPhysicDamage (BaseProperty.phydee, GameManager.Instance.UserInfo.lv, fator.fatoritem [41].RatioVal, fator.fatoritem [42].RatioVal);

			BaseProperty.magImmune = Formula.GetReduceWithPhysicDamage (BaseProperty.magdee, GameManager.Instance.UserInfo.lv, fator.fatoritem [41].RatioVal, fator.fatoritem [42].RatioVal);//获取魔免时,参数取物防对应的值
				
			BaseProperty.crit = _heroListStruct.heroCrit;
			BaseProperty.miss = _heroListStruct.heroDodge;
			BaseProperty.himt = _heroListStruct.heroHimt;
			BaseProperty.level = _heroListStruct.lv;
				
			BaseProperty.ung = _heroListStruct.heroUng;

			BaseProperty.extraReal = _heroListStruct.heroExtraReal;
			BaseProperty.lifeRecover = _heroListStruct.herolifeRecover;
			BaseProperty.againLife = _heroListStruct.heroAgainLife;
				
			BaseProperty.phypie = _heroListStruct.heroPhypie;
			BaseProperty.magpie = _heroListStruct.heroMagpie;
			BaseProperty.phyHurt = _heroListStruct.heroPhyHurt;
			BaseProperty.magHurt = _heroListStruct.heroMagHurt;
			BaseProperty.hpSteal = _heroListStruct.heroHpSteal;
			BaseProperty.mpSteal = _heroListStruct.heroHpAbsorb;
			ActorSize = property.Size;
			ActorSkillScale = property.SkillSize;

			// The MP gains per attack, on death and on being hurt come from fator entries 94 to
			// 96, truncated to int.
			BaseProperty.AddMp_once = (int)fator.fatoritem [94].RatioVal;
			BaseProperty.AddMP_die = (int)fator.fatoritem [95].RatioVal;
			BaseProperty.AddMP_hurt = (int)fator.fatoritem [96].RatioVal;

			// This runs last because it reads BaseProperty.skill1 to skill4 and the camp set
			// above.
			initSkillList (property.ID);

		}

		private void initSkillList (int actorID)
		{

			PBHeroInfoList list = GameManager.Instance.HeroInfoList;

			// This loop only logs each hero id. It has no effect on the result.
			foreach (var item in list.HeroListInfo) {

				XDebug.Log ("ActorID:" + item.itemid);

			}

			int[] tempSkillLst = new int[]{ BaseProperty.skill1, BaseProperty.skill2, BaseProperty.skill3, BaseProperty.skill4 };

			//查找Actor信息里面的技能列表
			PBHeroListStruct heroStruct = null;

			// The camp picks where skill levels come from. For any other camp, heroStruct stays
			// null and every skill gets level 1.
			if (BaseProperty.camp == Camp.Hero) {

				heroStruct = GameManager.Instance.HeroInfoList.HeroListInfo.Find (a => a.itemid == actorID);

			} else if (BaseProperty.camp == Camp.Enemy) {

				heroStruct = CommonFunctionControl.heroEnemyList.HeroListInfo.Find (a => a.itemid == actorID);
			}
           
			for (int i = 0; i < tempSkillLst.Length; i++) {

				int skillID = tempSkillLst [i];

				// Skill IDs with no entry in the local skill table are skipped, so an unmatched
				// slot adds nothing.
				PBSkillItem item = GameManager.Instance.LocalSkill.skillList.Find (b => b.ID == skillID);
				if (item != null) {
					ActorSkillStruct skillData = new ActorSkillStruct ();

					skillData.ItemID = skillID;

					skillData.skillItem = item;

					if (heroStruct != null) {

						// The level is the gift-skill grade when the hero owns that skill.
						// Otherwise it falls back to 1.
						PBUserSkillList userList = heroStruct.giftskill.Find (c => c.ItemId == skillID);
						if (userList != null) {
							skillData.Level = userList.Grade;
						} else {
							skillData.Level = 1;
						}
					} else {
						skillData.Level = 1;
					}

					SkillComponent.AddSkillItem (skillData);
				}
			}

			// Skill parameters are computed once, after all four slots have been added.
			SkillComponent.CaculateSkillParameters ();

		}

		/// <summary>
		/// Hero自动更新
		/// </summary>
		void FixedUpdate ()
		{
			// The state machine advances once per physics step, and only while AI is open.
			if (getFSM () != null && _isOpenAI) {

				getFSM ().SMUpdate ();
			}
		}

		/// <summary>
		/// 服务器下载的云端数据结构
		/// </summary>
		/// <value>The actor property.</value>
		public PBHeroItem ActorProperty {
			get { return _actorProperty; }
		}

		/// <summary>
		/// 本地角色结构
		/// </summary>
		/// <value>The hero list struct.</value>
		public PBHeroListStruct HeroListStruct {
			get { return _heroListStruct; }
		}
	}
}
