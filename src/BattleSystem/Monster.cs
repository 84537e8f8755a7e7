/*
 * Turns a monster data record into a battle actor. The battle overload stores the battle and its
 * manager, then runs the base init: it sets position, camp and state machine id, and fills stats
 * from the record. Skills arrive as "id|level" strings, are parsed into four slots and are
 * registered with the skill component. The MP gain coefficients depend on the current battle type.
 */
using UnityEngine;
using BattleSystem;
using XTool;
using GameData;

namespace BattleSystem
{
	public class Monster : Actor
	{
		//使用的相关数据
		private PBMonsterProperty _actorProperty;

		//怪物最多携带4个技能
		MonsterSkillItem _skill1 = new MonsterSkillItem ();
		/// <summary>
		/// These four slots receive the parsed skill id and level. Later, initActorSkill reads all
		/// four ids.
		/// </summary>
		MonsterSkillItem _skill2 = new MonsterSkillItem ();
		MonsterSkillItem _skill3 = new MonsterSkillItem ();
		MonsterSkillItem _skill4 = new MonsterSkillItem ();

		public Monster ()
		{
		}
		// Use this for initialization
		void Start ()
		{

		}

		void OnDestroy ()
		{ 
			ClearAll ();
		}

		private void ClearAll ()
		{
			_actorProperty = null;

		}

		void FixedUpdate ()
		{
			if (getFSM () != null && _isOpenAI) {

				getFSM ().SMUpdate ();
			}

		}

		/// <summary>
		/// The battle and manager are stored first because initBaseProperty reads
		/// BattleManager.localSkill.
		/// </summary>
		public void initActor (PBMonsterProperty actorProperty, int actorPos, int fsmID, Camp camp, Battle battle)
		{
			BattleEntity = battle;
			BattleManager = battle.BattleManager;
			initActor (actorProperty, actorPos, fsmID, camp);
		}

		/// <summary>
		/// 初始化对应入参的AI行为
		/// </summary>
		public override void initActor (PBMonsterProperty actorProperty, int actorPos, int fsmID, Camp camp)
		{
			_actorProperty = actorProperty;
			// A fresh property object is created per init, so earlier stats do not carry over.
			BaseProperty = new ActorBaseProperty ();
			BaseProperty.actorPosition = actorPos;
			BaseProperty.camp = camp;
			BaseProperty.fsmID = fsmID;

			// The camp must already be set here, because the speed sign depends on it.
			initBaseProperty (_actorProperty);

			initStateMachine (fsmID);

			SetActorTagWithCamp (camp);

			ActorHelper.SetActorPosition (BaseProperty.actorPosition, BaseProperty.camp, 400, this.gameObject, 0);

			InitCommonProperty ();
		}


		/// <summary>
		/// 技能队列
		/// </summary>
		/// <param name="skill1"></param>
		/// <param name="skill2"></param>
		/// <param name="skill3"></param>
		/// <param name="skill4"></param>
		private void parseSkilles (string skill1, string skill2, string skill3, string skill4)
		{
			// The format is "id|level", so "1203|2" gives id 1203 and level 2. A string without
			// '|' throws an index error, and non-numeric parts throw a format error. An empty
			// string leaves the slot unchanged.
			if (skill1 != string.Empty) {
				string[] skillStr = skill1.Split ('|');

				_skill1.skillID = int.Parse (skillStr [0]);
				_skill1.skillLevel = int.Parse (skillStr [1]);
				initSkillList (_skill1.skillID, _skill1.skillLevel);
			}
			if (skill2 != string.Empty) {
				string[] skillStr = skill2.Split ('|');

				_skill2.skillID = int.Parse (skillStr [0]);
				_skill2.skillLevel = int.Parse (skillStr [1]);
				initSkillList (_skill2.skillID, _skill2.skillLevel);
			}
			if (skill3 != string.Empty) {

				string[] skillStr = skill3.Split ('|');

				_skill3.skillID = int.Parse (skillStr [0]);
				_skill3.skillLevel = int.Parse (skillStr [1]);
				initSkillList (_skill3.skillID, _skill3.skillLevel);
			}
			if (skill4 != string.Empty) {
				string[] skillStr = skill4.Split ('|');
				_skill4.skillID = int.Parse (skillStr [0]);
				_skill4.skillLevel = int.Parse (skillStr [1]);
				initSkillList (_skill4.skillID, _skill4.skillLevel);
			}
		
			// Skill parameters are computed after every non-empty slot has been added.
			SkillComponent.CaculateSkillParameters ();
		}

		/// <summary>
		/// 初始化基本属性 怪物和平阵 除了属性以为  属性均为0；
		/// </summary>
		public override void initBaseProperty (PBMonsterProperty property)
		{
			//初始化体系属性数值
			PBFator fator = GameManager.Instance.LocalFator;
			BaseProperty.isAvatar = false;

			BaseProperty.actorID = property.ID;

			BaseProperty.atkRange = (int)BattleHelper.getRealWidthDistance (  property.AckRange);

			BaseProperty.hp = property.Hp;
			BaseProperty.maxHP = property.Hp;

			// mp starts at the rage limit.
			BaseProperty.mp = property.RageLimit;

			BaseProperty.physicalAtk = property.Phyack;

			BaseProperty.magicAtk = property.Magack;

			BaseProperty.phydee = 0;
			BaseProperty.magdee = 0;
			BaseProperty.phyResist = 0;
			BaseProperty.phyResist = 0;

			// Immunities are taken directly from the record's avoid values.
			BaseProperty.phyImmune = property.PhyAvoid;

			BaseProperty.magImmune = property.MagAvoid;

			BaseProperty.actorName = property.Name;

			BaseProperty.modeName = property.Model;

			// The attack speed is stored as an interval. Ackspeed 4 gives 0.25 s.
			BaseProperty.atkSpeed = 1.0f / property.Ackspeed;

			BaseProperty.crit = property.Crit;

			BaseProperty.miss = property.Dodge;

			BaseProperty.himt = property.Himt;

			BaseProperty.level = property.LV;

			BaseProperty.ung = property.Ung;

			BaseProperty.extraReal = 0;

			BaseProperty.phypie = property.Phypie;
			BaseProperty.magpie = property.Magpie;

			// Speed is per physics step. For example, 0.02 times a speed of 50 gives 1.
			BaseProperty.moveSpeed = Time.fixedDeltaTime * property.Movespeed;

			BaseProperty.quality = property.Quality;

			ActorSize = property.Size;

			ActorSkillScale = property.SkillSize;

			if (BaseProperty.camp == Camp.Enemy) {

				BaseProperty.moveSpeed = -BaseProperty.moveSpeed;
                

			}

			// Parsing must come first, so the slot ids passed to initActorSkill are filled in.
			parseSkilles (property.Skill1, property.Skill2, property.Skill3, property.Skill4);
			initActorSkill (_skill1.skillID, _skill2.skillID, _skill3.skillID, _skill4.skillID, BattleManager.localSkill);

			// Battle types 1 to 3 take their MP gains from fator entries 97 to 99. All other types
			// use entries 94 to 96.
			if (BattleSystem.BattleManager.BattleType == BattleType.type1 || BattleSystem.BattleManager.BattleType == BattleType.type2 || BattleSystem.BattleManager.BattleType == BattleType.type3) {
				BaseProperty.AddMp_once = (int)fator.fatoritem [97].RatioVal;
				BaseProperty.AddMP_die = (int)fator.fatoritem [98].RatioVal;
				BaseProperty.AddMP_hurt = (int)fator.fatoritem [99].RatioVal;
			} else {
				BaseProperty.AddMp_once = (int)fator.fatoritem [94].RatioVal;
				BaseProperty.AddMP_die = (int)fator.fatoritem [95].RatioVal;
				BaseProperty.AddMP_hurt = (int)fator.fatoritem [96].RatioVal;
			}
		}

		private void initSkillList (int skillID, int level)
		{ 
			// Unknown skill IDs are skipped, so they add nothing.
			PBSkillItem item = GameManager.Instance.LocalSkill.skillList.Find (b => b.ID == skillID);
			if (item != null) {

				ActorSkillStruct skillData = new ActorSkillStruct ();
				skillData.ItemID = skillID;
				skillData.skillItem = item;
				skillData.Level = level;

				SkillComponent.AddSkillItem (skillData);
			}
		}
	}
}
