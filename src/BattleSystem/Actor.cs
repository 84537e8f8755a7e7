/*
 * Runs one battle unit. It sets up the unit's state machine, skills, buffs, overhead numbers and
 * HP bar. It turns incoming messages and hits into HP and rage (mp) changes, and tears all of this
 * down again at the end. The expected order is initStateMachine, then the subclass's
 * initBaseProperty, then initActorSkill, then InitCommonProperty, because the last one reads
 * BaseProperty and builds the UI that updateUI feeds. Damage flows from producedBehaviorEntity,
 * which spawns one BehaviorEntity per target, to the target's BeHited and then showDamageNumber,
 * which refreshes the UI and switches to DieState at zero HP. removeSelf undoes the setup and
 * returns the model to the spawn pool.
 */
using UnityEngine;
using System.Collections.Generic;
using GameData;
using BattleSystem.ActorComponent;
using BattleSystem.HeadFonts;
using BattleSystem.Blood;
using BattleSystem.Component;
using Common.CachePool;

namespace BattleSystem
{
	/// <summary>
	/// 战斗角色基类(Hero, Monster, Avatar): 属性, 状态机, 技能, buff, 血条和伤害
	/// </summary>
	public class Actor : BaseGameEntity
	{
		private StateMachine<Actor> _stateMachine;
		private SkeletonAnimation _skeleton;
		private HUDFontsManager _hudFontsManager;
		private Transform _hpMarkTransform;
		private SkillComponet _skillComponent;
		private bool _actorVisible = true;
		protected bool _isOpenAI = false;

		//头顶血条
		public BloodComponent _bloodComponent;
		/// <summary>
		/// Holds the last percent passed to setActorSize.
		/// </summary>
		public int _currentActorSize;
		//是否已执行退出大招事件
		public bool _isExitSkillStateEvent = false;

		public BattleManager BattleManager;
		public Battle BattleEntity { get; set; }
		public ActorBaseProperty BaseProperty { get; set; }
		//怪物在initActorSkill之前就添加技能, 所以组件在第一次使用时添加
		public SkillComponet SkillComponent {
			get {
				// Every later read returns the same instance, so Init in InitCommonProperty
				// configures the component that earlier callers already used.
				if (_skillComponent == null) {
					_skillComponent = gameObject.AddComponent<SkillComponet> ();
				}
				return _skillComponent;
			}
		}
		public SkillCDComponent SkillCDComponent { get; set; }
		public BuffManager BuffComponent { get; set; }
		public ActorUIControl ActorUIComponent { get; set; }
		public ActorSkillStruct CurrentSkillComponet { get; set; }
		public Actor Target { get; set; }
		public string CurrentStateName { get; set; }
		public int ActorSize { get; set; }
		public int ActorSkillScale { get; set; }
		public int MaxMp { get; set; }
		public Vector3 BoxColliderSize { get; set; }
		public bool IsPlaySkill { get; set; }
		//攻击动画计时
		public float AnimationCounter { get; set; }
		//技能生效时间
		public float AtkAnimateFinishTime { get; set; }
		//攻击动画结束时间
		public float AtkEndTime { get; set; }
		//攻速计时
		public float AtkSpeedCounter { get; set; }

		#region 初始化
		public virtual void initActor (PBHeroItem actorProperty, int actorPos, int fsmID, Camp camp)
		{
		}

		public virtual void initActor (PBMonsterProperty actorProperty, int actorPos, int fsmID, Camp camp)
		{
		}

		public virtual void initBaseProperty (PBHeroItem property)
		{
		}

		public virtual void initBaseProperty (PBMonsterProperty property)
		{
		}

		/// <summary>
		/// 初始化状态机,并注册到EntityManager接收消息
		/// </summary>
		public void initStateMachine (int fsmID)
		{
			SetID (fsmID);
			EntityManager.Instance ().RegisterEntity (this);
			_stateMachine = new StateMachine<Actor> (this);
			_stateMachine.SetGlobalStateState (GlobalState.Instance ());
			_stateMachine.SetCurrentState (StandState.Instance ());
		}

		/// <summary>
		/// 初始化技能组件, skillList记录角色的技能表数据
		/// </summary>
		public void initActorSkill (int skill1, int skill2, int skill3, int skill4, PBSkill localSkill)
		{
			// Added only once; later calls keep the existing cooldown component and its timer.
			if (SkillCDComponent == null) {
				SkillCDComponent = gameObject.AddComponent<SkillCDComponent> ();
			}
			// Rebuilt on each call in slot order. IDs missing from localSkill are skipped and
			// repeated IDs are added again: for IDs 101, 0, 103, 101 where 0 is absent, the list
			// is 101, 103, 101.
			BaseProperty.skillList = new List<PBSkillItem> ();
			foreach (int skillID in new int[] { skill1, skill2, skill3, skill4 }) {
				PBSkillItem item = localSkill.skillList.Find (a => a.ID == skillID);
				if (item != null) {
					BaseProperty.skillList.Add (item);
				}
			}
		}

		/// <summary>
		/// 公共组件: buff, 伤害数字, 血条, 大小和AI
		/// </summary>
		public void InitCommonProperty ()
		{
			// BattleManager and BaseProperty must already be set. The buff manager, HUD fonts and
			// HP bar all share this pool.
			PathologicalGames.SpawnPool pool = BattleManager.MySpawnPool;
			BuffComponent = gameObject.AddComponent<BuffManager> ();
			BuffComponent.InitObject (this, GameManager.Instance.LocalBuff, pool);

			// The HUD root hangs under the head mount so damage numbers follow the actor.
			GameObject hud = new GameObject ("HUDFonts");
			hud.transform.parent = HPMark_Transform;
			hud.transform.localPosition = Vector3.zero;
			_hudFontsManager = gameObject.AddComponent<HUDFontsManager> ();
			_hudFontsManager.Init (pool, hud.transform);
			_hudFontsManager.SetActiveHUD (true);

			// The bar comes from the pool, so it may already carry a BloodComponent from an
			// earlier spawn; one is added only when it is missing.
			Transform bar = CachePoolHelper.SpawnPrefabObject (CachePoolHelper.GetCommonPrefab ("HPBar", BattleManager.HPPath, pool), pool);
			_bloodComponent = bar.gameObject.GetComponent<BloodComponent> ();
			if (_bloodComponent == null) {
				_bloodComponent = bar.gameObject.AddComponent<BloodComponent> ();
			}
			_bloodComponent.InitObject (HPMark_Transform, pool);

			//等级在initBaseProperty的最后才设置
			SkillComponentStruct skillStruct = new SkillComponentStruct ();
			skillStruct.ActorLevel = BaseProperty.level;
			SkillComponent.Init (skillStruct);
			//英雄的怒气上限来自英雄表, 怪物出生时怒气即为上限
			Hero hero = this as Hero;
			// BaseProperty.mp must already hold its spawn value here, since for non-heroes it
			// becomes the cap for every later addMp.
			MaxMp = hero != null ? hero.ActorProperty.RageLimit : BaseProperty.mp;
			BoxCollider box = GetComponent<BoxCollider> ();
			// Without a BoxCollider the size is recorded as zero.
			BoxColliderSize = box != null ? box.size : Vector3.zero;
			AtkSpeedCounter = 0;
			// Runs after MaxMp is set so that updateUI computes the rage ratio and the full-rage
			// effects against the right cap.
			setActorSize (BaseProperty.camp, ActorSize);
			updateUI ();
			ActiveAI = true;
		}

		public void SetActorTagWithCamp (Camp camp)
		{
			// The tag is the camp's enum name.
			gameObject.tag = camp.ToString ();
		}

		public void ResetPosition (int pos, Camp camp, int distance)
		{
			// With Target cleared, a single-target attack falls back to
			// ActorHelper.FindTargetType1 until something sets a new target.
			Target = null;
			ActorHelper.SetActorPosition (pos, camp, distance, gameObject, 0);
		}
		#endregion

		public StateMachine<Actor> getFSM ()
		{
			return _stateMachine;
		}

		public SkeletonAnimation getSkeleton ()
		{
			// Cached on first call. Returns null if the object has no SkeletonAnimation, which
			// pauseActor checks for.
			if (_skeleton == null) {
				_skeleton = GetComponent<SkeletonAnimation> ();
			}
			return _skeleton;
		}

		public bool ActiveAI {
			get { return _isOpenAI; }
			set { _isOpenAI = value; }
		}

		public bool ActorVisible {
			get { return _actorVisible; }
			set {
				_actorVisible = value;
				// Objects without a renderer only record the flag.
				if (gameObject.renderer != null) {
					gameObject.renderer.enabled = value;
				}
			}
		}

		/// <summary>
		/// 头顶挂点(血条, buff图标, 伤害数字)
		/// </summary>
		public Transform HPMark_Transform {
			get {
				// Looked up once. Without an HPMark child the actor's own transform is used, so
				// overhead UI sits at the actor's origin.
				if (_hpMarkTransform == null) {
					_hpMarkTransform = transform.FindChild ("HPMark");
					if (_hpMarkTransform == null) {
						_hpMarkTransform = transform;
					}
				}
				return _hpMarkTransform;
			}
		}

		public override bool HandleMessage (Telegram telegram)
		{
			// Dead actors ignore every message, including those meant for the state machine.
			if (CurrentStateName == ActorState.DieState) {
				return false;
			}
			switch ((MessageType)telegram.Msg) {
			case MessageType.Heal:
				// Heal adds lifeRecover capped at the missing HP: with maxHP 1000, hp 950 and
				// lifeRecover 80, the heal is 50.
				int heal = Mathf.Min ((int)BaseProperty.lifeRecover, BaseProperty.maxHP - BaseProperty.hp);
				BaseProperty.hp += heal;
				showDamageNumber (heal, AttackShowType.heal);
				break;
			case MessageType.SuperATK:
				// Rage is filled first and stays full if the skill cannot start, since
				// PlaySkillEffectEvent zeroes it only on success.
				BaseProperty.mp = MaxMp;
				PlaySkillEffectEvent ();
				break;
			case MessageType.AUTO_BATTLE_BeHited:
				// There is no attacker here, so neither life steal nor kill rage applies.
				BeHited (BaseProperty.msgValue, AttackShowType.extraReal, null);
				break;
			}
			// Every message that gets past the dead check is also passed to the state machine,
			// even when the switch above already handled it.
			return _stateMachine.HandleMessage (telegram);
		}

		#region 攻击与技能
		public bool CanAttack ()
		{
			// A null BuffComponent counts as no stun.
			return BaseProperty.hp > 0 && (BuffComponent == null || !BuffComponent.IsContainBuffType (BuffType.STUN));
		}

		/// <summary>
		/// 技能CD已到并且buff允许放技能
		/// </summary>
		public bool CanPlaySkill_actor ()
		{
			// SkillCDComponent must exist (initActorSkill adds it), while a missing BuffComponent
			// imposes no limit.
			return SkillCDComponent.IsReady () && (BuffComponent == null || BuffComponent.CanPlaySkill ());
		}

		/// <summary>
		/// 玩家点击头像释放大招
		/// </summary>
		public bool CanPlaySkill_Player (int actorPosition)
		{
			// All three must hold: the tapped slot matches this actor, the battle allows skills,
			// and ActorHelper.IsCanPlayBigSkill agrees.
			return BaseProperty.actorPosition == actorPosition && BattleManager.CanPlaySkill && ActorHelper.IsCanPlayBigSkill (this);
		}

		/// <summary>
		/// 释放大招: 清空怒气, 进入大招状态, 英雄大招时暂停战场
		/// </summary>
		public void PlaySkillEffectEvent ()
		{
			ActorSkillStruct skill = SkillComponent.GetPlayerSkill ();
			// Nothing changes when there is no skill item, or when the actor is dead or stunned.
			if (skill.skillItem == null || !CanAttack ()) {
				return;
			}
			CurrentSkillComponet = skill;
			BaseProperty.mp = 0;
			updateUI ();
			ActiveAI = true;
			getFSM ().ChangeState (SkillState.Instance ());
			// The pause started here is ended in ExitSkillStateEvent.
			if (BaseProperty.camp == Camp.Hero) {
				BattleEntity.skillTime (true);
			}
		}

		public void AddPlaySkillEffect ()
		{
			if (ActorUIComponent != null) {
				ActorUIComponent.Show_Effect_MP_light (false);
				ActorUIComponent.Show_Effect_MP_yellowBox (false);
			}
		}

		public void ExitSkillStateEvent ()
		{
			// The flag makes this run only once. The pause is lifted only for a hero, while the
			// battle is still paused and not yet over.
			if (_isExitSkillStateEvent) {
				return;
			}
			_isExitSkillStateEvent = true;
			SetActiveUpdateRenderQ (3000, true);
			if (BaseProperty.camp == Camp.Hero && BattleEntity.IsPauseGame && !Battle._endBattle) {
				BattleEntity.skillTime (false);
			}
		}

		public void ExitCommonEvent_Actor ()
		{
			IsPlaySkill = false;
			AnimationCounter = 0;
		}

		/// <summary>
		/// 播放技能的释放动作
		/// </summary>
		public void PlayReleaseEffect (Actor actor)
		{
			// Reads the skill and skeleton of the actor argument, not of this.
			PBSkillItem item = actor.CurrentSkillComponet.skillItem;
			string action = item != null ? item.ReleaseAction : null;
			SkeletonAnimation skeleton = actor.getSkeleton ();
			// Falls back to the plain attack animation when the skill has no release action or the
			// skeleton lacks it. The animation plays once on track 1.
			if (string.IsNullOrEmpty (action) || skeleton.skeleton.Data.FindAnimation (action) == null) {
				action = SpineAnimation.atk;
			}
			skeleton.state.SetAnimation (1, action, false);
		}

		public void PlaySkillAudio (string audioName)
		{
			if (!string.IsNullOrEmpty (audioName)) {
				PathologicalGames.SpawnPool pool = BattleManager.MySpawnPool;
				// A pool for the clip is created on first use and reused afterwards.
				if (!pool.prefabs.ContainsKey (audioName)) {
					pool.CreatePrefabPool (CachePoolHelper.GetAudioPrefab (audioName, "AudioPrefabs/BattleAudio"));
				}
				GameManager.Instance.AudioManager.PlaySoundEffect (audioName, pool);
			}
		}

		/// <summary>
		/// 技能生效: 按目标类型选出目标, 算出伤害, 为每个目标生成行为实体
		/// </summary>
		public void producedBehaviorEntity (PBSkillItem item)
		{
			// Heal skills (eff3) search friends and all other skills search enemies; dead actors
			// are dropped before any targeting.
			bool isHeal = item.EffType == (int)EffectType.eff3;
			List<Actor> list = isHeal ? BattleEntity.getFriendsList (BaseProperty.camp) : BattleEntity.getEnemiesList (BaseProperty.camp);
			List<Actor> alive = list.FindAll (a => a.BaseProperty.hp > 0);
			List<Actor> targets = new List<Actor> ();
			switch ((TargetType)item.TargetType) {
			case TargetType.All:
				targets = alive;
				break;
			case TargetType.Range:
				Actor center = Target != null ? Target : this;
				// Range compares only x: with the center at x 2 and TargetRange 3, actors from x
				// -1 to 5 are hit, including the center if it is alive.
				targets = alive.FindAll (a => Mathf.Abs (a.transform.localPosition.x - center.transform.localPosition.x) <= item.TargetRange);
				break;
			case TargetType.MinHP:
				// Any null that these helpers add is skipped by the loop below.
				targets.Add (SkillHelper.GetHPMinScaleActorWithActorList (alive));
				break;
			case TargetType.Random:
				targets.Add (SkillHelper.GetRandomEnemy (alive));
				break;
			default:
				if (isHeal) {
					targets.Add (this);
				} else {
					// A dead Target is replaced by ActorHelper.FindTargetType1 for this cast only;
					// Target itself is left unchanged.
					targets.Add (Target != null && Target.BaseProperty.hp > 0 ? Target : ActorHelper.FindTargetType1 (alive, this));
				}
				break;
			}
			foreach (Actor target in targets) {
				if (target == null) {
					continue;
				}
				BehaviorProperty property = new BehaviorProperty ();
				property.sendID_fsm = BaseProperty.fsmID;
				property.receiverID_fsm = target.BaseProperty.fsmID;
				property.camp = BaseProperty.camp;
				property.trackType = (TrackType)item.TrackType;
				property.targetType = (TargetType)item.TargetType;
				property.effectType = (EffectType)item.EffType;
				property.flySpeed = item.FlySpeed;
				property.bomb = item.Bomb;
				property.effTime = item.EffTime;
				property.ackTime = item.AckTime;
				property.senderModeName = BaseProperty.modeName;
				property.targetPosition = target.transform.localPosition;
				AttackShowType showType;
				// Damage is fixed from CurrentSkillComponet when the entity is created, not when
				// it lands.
				property.atk = Formula.GetDamage (this, target, CurrentSkillComponet, isHeal, out showType);
				property.realAtk = (int)BaseProperty.extraReal;

				// Each target gets its own entity, which starts at the caster's position under the
				// battle transform.
				GameObject obj = new GameObject ("BehaviorEntity");
				obj.transform.parent = BattleEntity.transform;
				obj.transform.localPosition = transform.localPosition;
				BehaviorEntity entity = obj.AddComponent<BehaviorEntity> ();
				entity.InitObject (this, target, property, showType, item.Buff);
			}
			// Rage is gained once per call, not once per target, and not at all while in the skill
			// state. The product is truncated to an int.
			if (CurrentStateName != ActorState.SkillState) {
				addMp ((int)(BaseProperty.AddMp_once * ActorHelper.AddMp_once_Scale));
			}
		}
		#endregion

		#region 受伤与死亡
		/// <summary>
		/// 受到伤害(或治疗), 死亡时击杀者增加怒气
		/// </summary>
		public void BeHited (int damage, AttackShowType showType, Actor attacker)
		{
			// Dead actors take no further hits or heals.
			if (BaseProperty.hp <= 0) {
				return;
			}
			// Heals and misses are handled before the invincibility check, so an invincible actor
			// can still be healed.
			if (showType == AttackShowType.heal) {
				BaseProperty.hp = Mathf.Min (BaseProperty.maxHP, BaseProperty.hp + damage);
			} else if (showType == AttackShowType.miss) {
				damage = 0;
			} else if (BuffComponent != null && BuffComponent.IsContainBuffType (BuffType.INVINCIBLE)) {
				damage = 0;
				showType = AttackShowType.Invincible;
			} else {
				// Only this branch costs HP, grants hurt rage and triggers life steal: 200 damage
				// with hpSteal 0.15 heals a living attacker by 30, capped at its maxHP.
				BaseProperty.hp = Mathf.Max (0, BaseProperty.hp - damage);
				addMp (BaseProperty.AddMP_hurt);
				if (attacker != null && attacker.BaseProperty.hp > 0) {
					attacker.BaseProperty.hp = Mathf.Min (attacker.BaseProperty.maxHP, attacker.BaseProperty.hp + (int)(damage * attacker.BaseProperty.hpSteal));
					// Kill rage goes to the attacker only if it is alive when the blow lands.
					if (BaseProperty.hp <= 0) {
						attacker.addMp (attacker.BaseProperty.AddMP_die);
					}
				}
			}
			showDamageNumber (damage, showType);
			//被大招击中进入受伤状态
			if (BaseProperty.hp > 0 && attacker != null && attacker.CurrentStateName == ActorState.SkillState
			    && CurrentStateName != ActorState.SkillState && CurrentStateName != ActorState.NoRevoltState) {
				// A killing blow never reaches this transition, because showDamageNumber has
				// already switched to DieState.
				getFSM ().ChangeState (HurtState.Instance ());
			}
		}

		/// <summary>
		/// 显示伤害数字, 刷新血条, 血量为0时死亡
		/// </summary>
		public void showDamageNumber (int numb, AttackShowType type)
		{
			// Without a HUD manager (before InitCommonProperty or after removeSelf) only the bar
			// and the state are updated.
			if (_hudFontsManager != null) {
				HeadFontsStruct headFonts = new HeadFontsStruct ();
				headFonts.msg = numb.ToString ();
				headFonts.ShowType = type;
				headFonts.camp = BaseProperty.camp;
				_hudFontsManager.Add (headFonts);
			}
			updateUI ();
			// Heals refresh the bar but never reveal a hidden one.
			if (_bloodComponent != null && type != AttackShowType.heal) {
				_bloodComponent.Show (true);
			}
			// Checking for DieState makes the death transition happen only once.
			if (BaseProperty.hp <= 0 && CurrentStateName != ActorState.DieState) {
				ActiveAI = true;
				if (ActorUIComponent != null) {
					ActorUIComponent.SetState_Die ();
				}
				getFSM ().ChangeState (DieState.Instance ());
			}
		}

		private void addMp (int value)
		{
			// Capped at MaxMp but not floored.
			BaseProperty.mp = Mathf.Min (MaxMp, BaseProperty.mp + value);
			updateUI ();
		}

		private void updateUI ()
		{
			// A maxHP of 0 shows as empty. The red warning shows only strictly between 0 and 30
			// percent, so 250 of 1000 (0.25) lights it while 0 does not.
			float hpScale = BaseProperty.maxHP > 0 ? (float)BaseProperty.hp / BaseProperty.maxHP : 0;
			if (_bloodComponent != null) {
				_bloodComponent.UpdateHP (hpScale);
			}
			if (ActorUIComponent != null) {
				// The rage-full effects and the skill button are all driven by this one
				// IsCanPlayBigSkill result.
				bool mpFull = ActorHelper.IsCanPlayBigSkill (this);
				ActorUIComponent.HPComponent = hpScale;
				ActorUIComponent.MPComponent = MaxMp > 0 ? (float)BaseProperty.mp / MaxMp : 0;
				ActorUIComponent.Show_Effect_HP_redBox (hpScale > 0 && hpScale < 0.3f);
				ActorUIComponent.Show_Effect_MP_light (mpFull);
				ActorUIComponent.Show_Effect_MP_yellowBox (mpFull);
				ActorUIComponent.SetButtonEnabled (mpFull);
			}
		}

		public void removeEnemyAttackTarget (List<Actor> enemiesList)
		{
			foreach (Actor actor in enemiesList) {
				// Only attackers aimed at this actor lose their target.
				if (actor.Target == this) {
					actor.Target = null;
				}
			}
		}

		public void RemoveBuffManager ()
		{
			if (BuffComponent != null) {
				BuffComponent.RemoveObject ();
				BuffComponent = null;
			}
		}

		/// <summary>
		/// 死亡飘火: 敌人死亡时飞向能量条并增加能量
		/// </summary>
		public void AddEffect_fireFly ()
		{
			// Only non-avatar enemies produce the effect and refresh the slider.
			if (BaseProperty.camp == Camp.Enemy && !BaseProperty.isAvatar) {
				BattleEntity.AddEffect_fireFly (transform.localPosition);
				BattleEntity.UpdateFireSlider ();
			}
		}

		public void RemoveSelfWithFriendList ()
		{
			List<Actor> friendsList = BattleEntity.getFriendsList (BaseProperty.camp);
			if (friendsList != null) {
				friendsList.Remove (this);
			}
		}

		/// <summary>
		/// 移除角色: 注销实体, 移除组件和血条, 模型回收到对象池
		/// </summary>
		public void removeSelf ()
		{
			// Teardown order: stop the AI and unregister so no more messages arrive, free the ID
			// for reuse, then release the buffs, HUD, bar and skills.
			ActiveAI = false;
			EntityManager.Instance ().RemoveEntity (this);
			removeID (ID ());
			RemoveBuffManager ();
			if (_hudFontsManager != null) {
				_hudFontsManager.SetActiveHUD (false);
				_hudFontsManager.Remove ();
				_hudFontsManager = null;
			}
			if (_bloodComponent != null) {
				_bloodComponent.RemoveObject ();
				_bloodComponent = null;
			}
			if (_skillComponent != null) {
				_skillComponent.Remove ();
			}
			// Unity destroys objects at the end of the frame, so transform is still usable for the
			// recycle call after Destroy(this).
			Destroy (SkillCDComponent);
			Destroy (this);
			CachePoolHelper.RecyclingSpine (transform, BattleManager.MySpawnPool);
		}
		#endregion

		#region 表现
		public void pauseActor (bool isPause)
		{
			ActiveAI = !isPause;
			if (getSkeleton () != null) {
				// A TimeScale of 0 freezes the Spine animation in place; 1 resumes at normal speed
				// and discards any other scale.
				getSkeleton ().state.TimeScale = isPause ? 0f : 1f;
			}
		}

		public void PhyEffect_Begin ()
		{
			ActiveAI = false;
		}

		public void PhyEffect_End ()
		{
			ActiveAI = true;
		}

		public void SetActiveUpdateRenderQ (int renderQ, bool active)
		{
			// With active false nothing happens; the render queue is not reset.
			if (active) {
				GameTool.Tool.SetRendererLevel (renderQ, gameObject);
			}
		}

		/// <summary>
		/// 设置大小(百分比), 敌人阵营水平翻转朝左
		/// </summary>
		public void setActorSize (Camp camp, int size)
		{
			_currentActorSize = size;
			// size is a percent: 120 gives a scale of 1.2 on x and y, with x set to -1.2 for
			// enemies.
			float scale = size / 100f;
			transform.localScale = new Vector3 (camp == Camp.Enemy ? -scale : scale, scale, 1);
		}
		#endregion
	}
}
