/*
 * Queues damage, heal and status popups and shows at most one every 0.3 seconds above an actor.
 * Show only enqueues; a repeating timer started in Start dequeues one entry per tick and spawns a
 * pooled label, places it under the parent, mirrors it for the enemy camp and writes its text with
 * a tag letter before each character. InitObject must have set the pool before a tick finds a
 * queued entry, and OnDestroy drops the pool, queue and parent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using JalbeRex;
using JalbeRex.Interface;
using PathologicalGames;
using XTool;
using BattleSystem.Component;

namespace BattleSystem.HeadFonts
{
    /// <summary>
    /// 伤害值Head显示组件
    /// </summary>
    public class HeadFontsComponent : MonoBehaviour, IComponent
    {
        #region +++定义相关对象
        private PathologicalGames.SpawnPool _pool;//对象池
        /// <summary>
        /// Pending popups in arrival order; created lazily by InitObject, Show or Start, and set to
        /// null when the component is destroyed.
        /// </summary>
        public Queue<HeadFontsStruct> HeadFontsQueues;
        private const string BloodPrefabName = "CutBlood";
        private GameObject _parent;
        //每ShowIntervalTime显示flyText
        private const float ShowIntervalTime = 0.3f;
        #endregion

       

        #region +++init&release
        public void InitObject()
        {
            InitObject(null);
        }
        void OnDestroy()
        {
            ClearAll();
        }

        /// <summary>
        /// 清楚全部对象
        /// </summary>
        void ClearAll()
        {
            _pool = null;
            HeadFontsQueues = null;
            _parent = null;
        }

        /// <summary>
        /// 初始化对象资源
        /// </summary>
        public void InitObject(GameObject parent)
        {
            // A null parent leaves the spawned label where the pool puts it, with no reparenting
            // or position copy.
            _parent = parent;
            _pool = PathologicalGames.PoolManager.Pools[BattleManager.PoolName];
            if (HeadFontsQueues == null)
            {
                HeadFontsQueues = new Queue<HeadFontsStruct>();
            }
        }

        public void RemoveObject()
        {
            HeadFontsQueues.Clear();
        }
        #endregion

        #region +++程序逻辑部分
        public void Show(HeadFontsStruct headFontsStruct)
        {
            if (HeadFontsQueues == null)
            {
                HeadFontsQueues = new Queue<HeadFontsStruct>();
            }
            HeadFontsQueues.Enqueue(headFontsStruct);
        }

        private void spawnHeadFonts(HeadFontsStruct headStruct)
        {

            AttackShowType attackShowType = headStruct.ShowType;
            string msg = headStruct.msg;
            GameObject cutBloodObject = _pool.Spawn(BloodPrefabName).gameObject as GameObject;
            if (_parent != null)
            {
                cutBloodObject.transform.parent = _parent.transform;
            }

            if (_parent != null)
            {
                cutBloodObject.transform.localPosition = _parent.transform.localPosition;
            }
            cutBloodObject.transform.localRotation = Quaternion.Euler(Vector3.zero);
            // Scale is reset on every spawn because pooled objects keep their previous values;
            // enemies then get x flipped to -1.
            cutBloodObject.transform.localScale = Vector3.one;
            if (headStruct.camp == Camp.Enemy)
            {
                cutBloodObject.transform.localScale = new Vector3(-1, 1, 1);
            }

            System.Action<Transform> action = (transform) =>
            {
                UILabel label = transform.GetComponent<UILabel>();
                label.color = new Color(1, 1, 1, 1);
            };
            // Pooled objects come back with components already attached, so the check keeps a
            // single ComponentDestroy; it is given 0.5 and a callback that resets the label to
            // opaque white.
            if (cutBloodObject.GetComponent<ComponentDestroy>() == null)
            {
                cutBloodObject.AddComponent<ComponentDestroy>().InitObject(0.5f, action);
            }
            UILabel _label = cutBloodObject.GetComponent<UILabel>();
            // Reset to 15 on each spawn, since a reused crit label would otherwise keep size 30.
            _label.fontSize = 15;
            switch (attackShowType)
            {
                case AttackShowType.normal:
                    // For msg "123" this sets the text to "r-r1r2r3".
                    _label.text = "r-" + transformFont_Color(msg, "r");
                    break;
                case AttackShowType.miss:
                    _label.text = "g闪g避";
                    break;
                case AttackShowType.crit:
                    _label.fontSize = 30;
                    _label.text = "r-" + transformFont_Color(msg, "r");
                    break;
                case AttackShowType.extraReal:
                    _label.text = "w-" + transformFont_Color(msg, "w");
                    break;
                case AttackShowType.heal:
                    _label.text = "g+" + transformFont_Color(msg, "g");
                    break;
                case AttackShowType.kill_addMP:
                    _label.text = "p增p加p怒p气" + transformFont_Color(msg, "p");
                    break;
                default:
                    Debug.LogError("error");
                    break;
            }
        }


        void Start()
        {
            if (HeadFontsQueues == null)
            {
                HeadFontsQueues = new Queue<HeadFontsStruct>();
            }
            // Runs delaySpawnObject at once and then every 0.3 seconds for the life of the
            // component.
            InvokeRepeating("delaySpawnObject", 0, ShowIntervalTime);
        }


        void delaySpawnObject()
        {
            // Takes one entry per tick, so five hits queued together appear over about 1.2
            // seconds.
            if (HeadFontsQueues != null && HeadFontsQueues.Count > 0)
            {
                var headStruct = HeadFontsQueues.Dequeue();
                spawnHeadFonts(headStruct);
            }
        }

        string transformFont_Color(string msg, string insertStr)
        {
            string result = msg;
            // Walking from the end keeps earlier indices valid after each insert: "12" becomes
            // "1r2", then "r1r2". An empty msg is returned unchanged.
            for (int i = msg.Length - 1; i >= 0; i--)
            {
                result = result.Insert(i, insertStr);

            }
            return result;
        }

        #endregion
    }
}
