/*
 * Keeps the list of buffs on one actor and the visuals that show them. InitObject must run first
 * to supply the actor, the buff data table and the spawn pool; AddBuff then looks up a buff row by
 * ID, adds a BuffComponent to the actor, drops any older buff of the same type and records the new
 * type. Each BuffComponent calls back into Show, Remove and RemoveBuffComponent as it starts,
 * expires or is torn down. CanPlaySkill and CanWalk read the list to tell whether actions are
 * blocked.
 */
using UnityEngine;
using BattleSystem.ActorComponent;
using GameData;
using System.Collections.Generic;
using BattleSystem.PBD;
using PathologicalGames;
using Common.CachePool;

namespace BattleSystem.ActorComponent
{
    public class BuffManager : MonoBehaviour, JalbeRex.Interface.IComponent
    {
        private Actor _actor;
        [SerializeField]
        private List<BuffComponent> _buffList = new List<BuffComponent>();
        private PBBuff _PBBuff;

        /// <summary>
        /// Used with the buff ID as the prefab name for body effects; HeadBuffPath is used with the
        /// fixed name "Buff" for the head marker.
        /// </summary>
        private string BodyBuffPath = "Common/t_buff_01";
        private string HeadBuffPath = "Prefabs/BattleScene/ActorComponent";
        private Transform _headEffect;
        private Transform _bodyEffect;
        private SpawnPool _pool;

        /// <summary>
        /// Type of the buff added most recently; a BuffComponent compares its own type with this on
        /// expiry and resets it to NO_BUFF through SetBuffType.
        /// </summary>
        public BuffType _buffType = BuffType.NO_BUFF;
        void Start()
        {

        }

        void OnDestroy()
        {
            ClearAll();
        }

        private void ClearAll()
        {
            _actor = null;
            _buffList = null;
            _PBBuff = null;
            _headEffect = null;
            _bodyEffect = null;
            _pool = null;
        }

        private void Update()
        {

        }


        #region JalbeRex.Interface.IComponent
        public void InitObject()
        {
        }

        public void InitObject(Actor actor, PBBuff buff, SpawnPool pool)
        {
            _actor = actor;
            _PBBuff = buff;
            _pool = pool;
        }

        /// <summary>
        /// Buffs cleared here skip their end effects, apart from the blind hit-ratio return inside
        /// BuffComponent.RemoveObject.
        /// </summary>
        public void RemoveObject()
        {
            //移除所有Buff
            CleanBuffList();
            Show(false, null);
            GameObject.Destroy(this);
        }
        #endregion

        public void Remove(BuffComponent buff)
        {
            if (_buffList != null && buff != null)
                _buffList.Remove(buff);
        }

        public void CleanBuffList()
        {
            if (_buffList != null)
            {
                // Walks backwards because each RemoveObject calls Remove, which takes that
                // component out of _buffList while the loop runs.
                for (int i = _buffList.Count - 1; i >= 0; i--)
                {
                    BuffComponent buffComponent = _buffList[i];
                    buffComponent.RemoveObject();
                }
            }
        }

        public void AddBuff(int itemID)
        {
            // An ID of 0, or a manager whose InitObject has not set an actor, logs an error and
            // adds nothing.
            if (itemID != 0 && _actor != null)
            {
                BuffComponent buffComponent = _actor.gameObject.AddComponent<BuffComponent>();
                PBBuffProperty itemActor = PBDHelper.GetBuffWithID(itemID, _PBBuff);
                // The new component is not in _buffList yet, so CleanSameBuff can only find an
                // older buff of the same type. That older buff is removed without its end effects,
                // save that a blind buff's hit ratio is taken back.
                buffComponent.InitObject(_actor, itemActor, this);

                CleanSameBuff(buffComponent);
                _buffList.Add(buffComponent);

                _buffType = (BuffType)itemActor.ID;
            }
            else
            {
                Debug.LogError("BuffItemID==0");
            }
        }

        public void CleanSameBuff(BuffComponent buff)
        {
            // Find returns only the first match, which is enough while the one-per-type rule
            // holds.
            BuffComponent buffCom = _buffList.Find(a => a._buffType == buff._buffType);
            if (buffCom != null)
            {
                buffCom.RemoveObject();
            }
        }

        public void Show(bool show, PBBuffProperty item)
        {
            if (show)
            {
                addBuffEffect(item);
            }
            else
            {
                // Each effect is re-parented under the pool before Despawn and its reference
                // cleared, so the next Show(true) spawns a fresh one; an inactive effect is left
                // alone and keeps its reference.
                if (_headEffect != null && _headEffect.gameObject.activeSelf)
                {
                    _headEffect.parent = _pool.transform;
                    _pool.Despawn(_headEffect);
                    _headEffect = null;
                }
                if (_bodyEffect != null && _bodyEffect.gameObject.activeSelf)
                {
                    _bodyEffect.parent = _pool.transform;
                    _pool.Despawn(_bodyEffect);
                    _bodyEffect = null;
                }
            }
        }

        public bool IsContainBuffType(BuffType type)
        {
            foreach (BuffComponent buff in _buffList)
            {
                if (buff._buffType == type)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// buff是否允许使用技能
        /// </summary>
        /// <returns></returns>
        public bool CanPlaySkill()
        {
            foreach (BuffComponent buff in _buffList)
            {
                // Blind, stun and imprisonment block both skills and walking; an empty list allows
                // both.
                if (buff._buffType == BuffType.BLIND || buff._buffType == BuffType.STUN || buff._buffType == BuffType.IMPRISONMENT)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// buff是否允许移动
        /// </summary>
        /// <returns></returns>
        public bool CanWalk()
        {
            foreach (BuffComponent buff in _buffList)
            {
                if (buff._buffType == BuffType.BLIND || buff._buffType == BuffType.STUN || buff._buffType == BuffType.IMPRISONMENT)
                {
                    return false;
                }
            }
            return true;
        }

        public void RemoveBuffComponent(BuffComponent buff)
        {
            if (_buffList != null)
            {
                _buffList.Remove(buff);
            }
        }

        public void SetBuffType(BuffType type)
        {
            _buffType = type;
        }

        private void addBuffEffect(PBBuffProperty item)
        {
            if (item != null)
            {
                addHeadEffect(item);

                addBodyEffect(item);
            }
        }

        /// <summary>
        /// The head marker is spawned once and reused; later buffs only swap its sprite to the buff
        /// ID as text, so ID 501 selects the sprite named "501".
        /// </summary>
        private void addHeadEffect(PBBuffProperty item)
        {
            if (item != null)
            {
                if (_headEffect == null)
                {
                    PrefabPool prefabPool = CachePoolHelper.GetCommonPrefab("Buff", HeadBuffPath, _pool, false);
                    _headEffect = CachePoolHelper.SpawnPrefabObject(prefabPool, _pool);

                    _headEffect.parent = _actor.HPMark_Transform;
                    _headEffect.localPosition = new Vector3(0, 50, 0);
                    _headEffect.localScale = Vector3.one;
                }

                _headEffect.GetComponent<UISprite>().spriteName = item.ID.ToString();
            }
        }

        /// <summary>
        /// The body effect is always replaced: any old one goes back to the pool and a prefab named
        /// by the buff ID is spawned from BodyBuffPath.
        /// </summary>
        private void addBodyEffect(PBBuffProperty item)
        {
            if (item != null)
            {
                if (_bodyEffect != null)
                {
                    _bodyEffect.parent = _pool.transform;
                    _pool.Despawn(_bodyEffect);
                }
                PrefabPool prefabPool = CachePoolHelper.GetCommonPrefab(item.ID.ToString(), BodyBuffPath, _pool, false);
                _bodyEffect = CachePoolHelper.SpawnPrefabObject(prefabPool, _pool);

                _bodyEffect.localPosition = Vector3.zero;
                _bodyEffect.localScale = Vector3.one;
                _bodyEffect.parent = _actor.transform;
                // Set again after parenting, because assigning Transform.parent keeps the world
                // position and so changes the local offset.
                _bodyEffect.localPosition = Vector3.zero;
                // For ID 501 the effect sits at the local position of the actor's "Pivot" child
                // instead of the origin.
                if (item.ID == 501)
                {
                    _bodyEffect.localPosition = _actor.transform.FindChild("Pivot").transform.localPosition;
                }
            }
        }
    }
}
