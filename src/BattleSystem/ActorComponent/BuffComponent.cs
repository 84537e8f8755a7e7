/*
 * Runs one timed status effect on an actor, as a component added to the actor's game object.
 * BuffManager.AddBuff creates it and calls InitObject, which stores the actor, data row and
 * manager, asks the manager to show the effect visuals, starts a repeating buffEvent_once tick and
 * applies any start effect. Each tick either applies the per-type effect, such as changing hp, or,
 * once the tick count passes the duration, runs the end effects, drops itself from the manager and
 * destroys itself. RemoveObject is the shared teardown step, also used by the manager when
 * replacing or clearing buffs.
 */
using UnityEngine;
using GameData;
using BattleSystem.PBD;
using System.Collections.Generic;

namespace BattleSystem.ActorComponent
{
    public class BuffComponent : MonoBehaviour, JalbeRex.Interface.IComponent
    {
        private Actor _actor;
        private PBBuffProperty _pbBuff;
        /// <summary>
        /// Counts buffEvent_once calls, not seconds; it is compared with LastTime / 1000 to decide
        /// when the buff ends.
        /// </summary>
        private float buffTimer = 0;

        private GameObject _buffObject;

        private BuffManager _manager;

        /// <summary>
        /// Set once the blind hit-ratio change has been taken back, by buffEvent_end or
        /// RemoveObject, so the expiry step, which calls both, subtracts it only once.
        /// </summary>
        private bool _endApplied = false;

        /// <summary>
        /// Public so BuffManager can match buffs by type in CleanSameBuff, IsContainBuffType,
        /// CanPlaySkill and CanWalk; stays NO_BUFF until InitObject runs.
        /// </summary>
        public BuffType _buffType = BuffType.NO_BUFF;

        void Start()
        {

        }

        #region JalbeRex.Interface.IComponent
        void OnDestroy()
        {
            ClearAll();
        }

        private void ClearAll()
        {
            _actor = null;
            _pbBuff = null;
            _buffObject = null;
            _manager = null;
        }

        public void InitObject()
        {
        }

        /// <summary>
        /// Fields must be set before Show and the tick start, since buffEvent_start and every tick
        /// read _pbBuff, _actor and _manager. The repeating tick is scheduled before the start
        /// effects run.
        /// </summary>
        public void InitObject(Actor actor, PBBuffProperty buff, BuffManager manager)
        {
            _actor = actor;
            _buffType = (BuffType)buff.ID;
            _pbBuff = buff;
            _manager = manager;

            _manager.Show(true, _pbBuff);
            initWithBuffType((BuffType)_pbBuff.ID);
            buffEvent_start();

        }
        #endregion

        private void initWithBuffType(BuffType buffType)
        {

            // InlTime and LastTime are in milliseconds, truncated to whole seconds, so 2500 gives
            // a 2-second tick. A tick under a second falls back to 1 second.
            int interval = _pbBuff.InlTime / 1000;
            if (interval == 0)
                interval = 1;
            // The first tick is scheduled with no delay, so a per-tick effect such as bleed
            // applies right away, then every interval seconds.
            InvokeRepeating("buffEvent_once", 0, interval);
        }

        private void buffEvent_start()
        {
            switch ((BuffType)_pbBuff.ID)
            {
                case BuffType.BLEED:

                    break;
                case BuffType.HEAL:

                    break;
                case BuffType.POISON:

                    break;
                case BuffType.STUN:
                    // Puts the actor's state machine into the stand state when the stun begins.
                    if (_actor != null)
                        _actor.getFSM().ChangeState(StandState.Instance());
                    break;
                case BuffType.BLIND:
                    // This must stay paired with the subtraction in buffEvent_end or RemoveObject,
                    // the only places the same AddRatio is taken back off himt.
                    if (_actor != null)
                        _actor.BaseProperty.himt += _pbBuff.AddRatio;
                    break;
                case BuffType.IMPRISONMENT:

                    break;
                case BuffType.INVINCIBLE:
                    // Shows the invincible marker once, with a value of 0, when the buff begins.
                    if (_actor != null)
                        _actor.showDamageNumber(0, AttackShowType.Invincible);
                    break;
                case BuffType.PHYSICAL_IMMUNITY:

                    break;
                default:
                    Debug.LogError("Undefine Type");
                    break;
            }
        }

        /// <summary>
        /// This runs only when buffEvent_once sees the duration expire. RemoveObject on its own
        /// skips it, so end effects other than taking back the blind hit ratio do not happen when
        /// a buff is replaced or the list is cleared.
        /// </summary>
        private void buffEvent_end()
        {
            _endApplied = true;
            switch ((BuffType)_pbBuff.ID)
            {
                case BuffType.BLEED:

                    break;
                case BuffType.HEAL:

                    break;
                case BuffType.POISON:

                    break;
                case BuffType.STUN:

                    break;
                case BuffType.BLIND:
                    if (_actor != null)
                        _actor.BaseProperty.himt -= _pbBuff.AddRatio;
                    break;
                case BuffType.IMPRISONMENT:

                    break;
                case BuffType.INVINCIBLE:

                    break;
                case BuffType.PHYSICAL_IMMUNITY:

                    break;
                default:
                    Debug.LogError("Undefine Type");
                    break;
            }

            // The manager's _buffType is the type added most recently, so visuals are hidden only
            // when the expiring buff is that type; an older buff of another type expiring leaves
            // the newer one's visuals in place.
            if (_manager != null && _buffType == _manager._buffType)
            {
                _manager.Show(false, _pbBuff);
                _manager.SetBuffType(BuffType.NO_BUFF);
            }
        }

        /// <summary>
        /// Called every interval by InvokeRepeating. Example: LastTime 3000 gives a threshold of 3;
        /// calls one to three apply the effect and the fourth ends the buff. With a 2-second
        /// interval and the first call at time 0, that end falls at 6 seconds.
        /// </summary>
        private void buffEvent_once()
        {
            buffTimer++;
            if (buffTimer > _pbBuff.LastTime / 1000)
            {
                // End effects run first, while _pbBuff and _manager are still set; RemoveObject
                // then sees _endApplied and does not subtract the blind ratio a second time.
                buffEvent_end();

                _manager.RemoveBuffComponent(this);
                RemoveObject();
            }
            else
            {
                switch ((BuffType)_pbBuff.ID)
                {
                    case BuffType.BLEED:
                        bleedEvent();
                        break;
                    case BuffType.HEAL:
                        healEvent();
                        break;
                    case BuffType.POISON:
                        poisonEvent();
                        break;
                    case BuffType.STUN:
                        stunEvent();
                        break;
                    case BuffType.BLIND:
                        blindEvent();
                        break;

                    case BuffType.IMPRISONMENT:
                        imprisonmentEvent();
                        break;
                    case BuffType.INVINCIBLE:
                        invincibleEvent();
                        break;
                    case BuffType.PHYSICAL_IMMUNITY:
                        physicalImmunityEvent();
                        break;
                    default:
                        Debug.LogError("Undefine Type");
                        break;
                }
            }
        }

        private void physicalImmunityEvent()
        {

        }
        private void invincibleEvent()
        {

        }
        private void imprisonmentEvent()
        {

        }
        private void blindEvent()
        {

        }
        private void stunEvent()
        {

        }

        /// <summary>
        /// Bleed and poison show the raw HPEvent value in the normal style and heal uses the heal
        /// style; the sign of the value comes from the buff data, not from the effect type.
        /// </summary>
        private void bleedEvent()
        {
            int damage = HPEvent();
            if (_actor != null)
            {
                _actor.showDamageNumber(damage, AttackShowType.normal);
            }
        }
        private void healEvent()
        {
            int damage = HPEvent();
            if (_actor != null)
            {
                _actor.showDamageNumber(damage, AttackShowType.heal);
            }
        }
        private void poisonEvent()
        {
            int damage = HPEvent();
            if (_actor != null)
            {
                _actor.showDamageNumber(damage, AttackShowType.normal);
            }
        }

        /// <summary>
        /// Returns the unclamped change, which can differ from how far hp actually moved. Example:
        /// maxHP 1000, AddType type_6, AddRatio -0.05 and AddValue -10 give -50 + -10 = -60; with
        /// hp at 40 the target -20 is clamped to 0, yet -60 is returned and shown.
        /// </summary>
        private int HPEvent()
        {
            int modifyHPValue = 0;
            int targetHP = _actor.BaseProperty.hp;
            // An actor already at 0 hp gets no change and 0 is returned.
            if (_actor != null && _actor.BaseProperty.hp > 0)
            {
                int maxHp_curHp = 0;
                // Only type_6 (scaled by max hp) and type_101 (scaled by current hp) set a base;
                // the other listed types leave it at 0 so only AddValue applies, and an unknown
                // type logs an error and does the same.
                switch ((AddType_Buff)_pbBuff.AddType)
                {
                    case AddType_Buff.type_6:
                        maxHp_curHp = _actor.BaseProperty.maxHP;
                        break;
                    case AddType_Buff.type_22:
                        break;
                    case AddType_Buff.type_35:
                        break;
                    case AddType_Buff.type_101:
                        maxHp_curHp = _actor.BaseProperty.hp;
                        break;
                    case AddType_Buff.type_111:
                        break;
                    case AddType_Buff.type_113:
                        break;
                    case AddType_Buff.type_114:
                        break;
                    default:
                        Debug.LogError("Undefined");
                        break;
                }
                // Each term is truncated toward zero on its own before they are added.
                modifyHPValue = (int)(maxHp_curHp * _pbBuff.AddRatio) + (int)_pbBuff.AddValue;

                targetHP += modifyHPValue;
                _actor.BaseProperty.hp = targetHP >= 0 ? targetHP : 0;
            }
            return modifyHPValue;
        }

        /// <summary>
        /// Shared teardown: stops the ticks, takes back the blind hit ratio if no end step did so,
        /// takes this out of the manager's list and destroys the component. The manager calls it
        /// when replacing a same-type buff or clearing all, and buffEvent_once calls it on expiry.
        /// </summary>
        public void RemoveObject()
        {
            // Cancelled first so no further tick runs before Destroy, which Unity carries out at
            // the end of the frame.
            CancelInvoke("buffEvent_once");
            if (!_endApplied && _pbBuff != null && (BuffType)_pbBuff.ID == BuffType.BLIND && _actor != null)
            {
                _endApplied = true;
                _actor.BaseProperty.himt -= _pbBuff.AddRatio;
            }
            if (_manager != null)
            {
                _manager.Remove(this);
            }
            GameObject.Destroy(this);
        }
    }
}
