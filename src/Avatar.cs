/*
 * Sets up an avatar actor from a template property set and runs it on a timer. Move speed is made
 * negative for enemies, and a single skill is registered. The state machine is built and started
 * next. A repeating once-per-second tick then counts toward the exit time and forces the actor
 * into the die state when it runs out. FixedUpdate drives the state machine each physics step
 * while AI is open.
 */
using UnityEngine;
using BattleSystem;

public class Avatar : Actor
{
	private float _exitTimer;
	private float _exitMaxTime;

	public Avatar ()
	{
	}


	// Use this for initialization
	void Start ()
	{
	}

	public void initActor (ActorBaseProperty baseProperty, int actorPos, int fsmID, Camp camp, Battle battle, float exitTime)
	{
		BaseProperty = new ActorBaseProperty ();

		_exitMaxTime = exitTime;

		BaseProperty.atkRange = baseProperty.atkRange;
		BaseProperty.moveSpeed = baseProperty.moveSpeed;
		if (camp == Camp.Enemy) {

			// The enemy speed is negative whatever the template's sign, so 3 and -3 both become
			// -3.
			BaseProperty.moveSpeed = -Mathf.Abs (BaseProperty.moveSpeed);
		}
		// hp is taken from the template's maxHP, so the avatar always starts at full health.
		BaseProperty.hp = baseProperty.maxHP;
		BaseProperty.maxHP = baseProperty.maxHP;
		BaseProperty.atkSpeed = baseProperty.atkSpeed;
		BaseProperty.physicalAtk = baseProperty.physicalAtk;
		BaseProperty.magicAtk = baseProperty.magicAtk;
		BattleEntity = battle;
		BaseProperty.skill1 = baseProperty.skill1;
		initActorSkill (BaseProperty.skill1, 0, 0, 0, GameManager.Instance.LocalSkill);
		BaseProperty.actorPosition = actorPos;
		BaseProperty.camp = camp;
		BaseProperty.fsmID = fsmID;
		BaseProperty.isAvatar = true;
		BattleManager = battle.BattleManager;
		initBaseProperty (baseProperty);
		initStateMachine (fsmID);
		SetActorTagWithCamp (camp);
		InitCommonProperty ();
		// The first tick runs at once and the next ones follow every second, so _exitTimer counts
		// elapsed seconds plus one.
		InvokeRepeating ("continueTimer", 0, 1);

	}

	private void continueTimer ()
	{
		_exitTimer++;
		// With exitTime 5, the counter reaches 6 on the tick at 5 seconds, which ends the timer.
		if (_exitTimer > _exitMaxTime) {
			CancelInvoke ("continueTimer");
			// The die state is skipped if the actor is already in it, so its entry is not run
			// twice.
			if (CurrentStateName != ActorState.DieState) {
				ActiveAI = true;
				getFSM ().SetCurrentState (DieState.Instance ());
			}	

		}

	}

	/// <summary>
	/// 初始化 目标属性
	/// </summary>
	private void initBaseProperty (ActorBaseProperty baseProperty)
	{
		
	}

	/// <summary>
	/// Unity生命周期 刷新角色
	/// </summary>
	void FixedUpdate ()
	{
		if (getFSM () != null && _isOpenAI) {

			getFSM ().SMUpdate ();

		}
	}


}
