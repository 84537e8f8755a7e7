/*
 * Batches combat text for one actor: Add queues entries, and while SetActiveHUD(true) is in force
 * a repeating call every ShowIntervalTime seconds drains the whole queue into a single spawned
 * label, one line per entry. Init supplies the spawn pool and the parent transform that spawned
 * labels attach to, and Init or Add creates the queue if it is missing. Remove destroys the parent
 * object, empties the queue and destroys this component.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
using System.Collections.Generic;
using BattleSystem.HeadFonts;
using BattleSystem.Component;
using Common.CachePool;

namespace BattleSystem.ActorComponent
{
    public class HUDFontsManager : MonoBehaviour
    {
        /// <summary>
        /// The pool must hold a prefab with this name that carries a UILabel, since
        /// delaySpawnObject reads that component from each spawned copy.
        /// </summary>
        static string BloodPrefabName = "CutBlood";
        static float ShowIntervalTime = 0.2f;
        static float AnimationTime = 0.8f;
        SpawnPool _pool;
        Queue<HeadFontsStruct> HeadFontsQueues;

        Transform _parent;

        void Start()
        {

        }

        void OnDestroy()
        {
            ClearAll();
        }

        private void ClearAll()
        {
            _pool = null;
            HeadFontsQueues = null;
            _parent = null;
        }

        public void Init(SpawnPool pool, Transform parent)
        {
            _pool = pool;
            _parent = parent;

            if (HeadFontsQueues == null)
            {
                HeadFontsQueues = new Queue<HeadFontsStruct>();
            }
        }

        public void Add(HeadFontsStruct headFontsStruct)
        {
            if (HeadFontsQueues == null)
            {
                HeadFontsQueues = new Queue<HeadFontsStruct>();
            }
            HeadFontsQueues.Enqueue(headFontsStruct);
        }

        public void SetActiveHUD(bool enable)
        {
            if (enable)
            {
                // Each call with true schedules another repeating call; CancelInvoke stops all of
                // them.
                InvokeRepeating("delaySpawnObject", 0, ShowIntervalTime);
            }
            else
            {
                CancelInvoke("delaySpawnObject");
            }
        }

        private void delaySpawnObject()
        {
            // With an empty queue the tick does nothing, so no label is spawned.
            if (HeadFontsQueues != null && HeadFontsQueues.Count > 0)
            {
                GameObject go = _pool.Spawn(BloodPrefabName).gameObject;
                if (_parent != null)
                {
                    go.transform.parent = _parent.transform;
                    go.transform.localPosition = _parent.transform.localPosition;
                }
                go.transform.localRotation = Quaternion.Euler(Vector3.zero);
                go.transform.localScale = Vector3.one;

                // A reused pooled copy keeps its ComponentDestroy, so InitObject with
                // AnimationTime runs only for a copy that has none yet.
                if (go.GetComponent<ComponentDestroy>() == null)
                    go.AddComponent<ComponentDestroy>().InitObject(AnimationTime, null);


                UILabel label = go.GetComponent<UILabel>();
                // Read before the loop below empties the queue: three queued entries give a height
                // of 90 and three lines of text.
                label.height = HeadFontsQueues.Count * 30;
                label.fontSize = 15;
                label.color = new Color(1f, 1f, 1f, 1);
                //拼接成一个字符串
                string msg = string.Empty;
                while (HeadFontsQueues.Count > 0)
                {
                    HeadFontsStruct item = HeadFontsQueues.Dequeue();
                    // The first entry has no leading newline; each later entry starts a new line.
                    if (msg == string.Empty)
                    {
                        msg += getStringWithStruct(item.msg, item.ShowType);
                    }
                    else
                    {
                        msg += "\n" + getStringWithStruct(item.msg, item.ShowType);
                    }
                }
                label.text = msg;
            }
        }

        /// <summary>
        /// Same character interleaving as in HUDFontsItem: "45" with "g" becomes "g4g5".
        /// </summary>
        private string transformFont_Color(string msg, string insertStr)
        {
            string result = msg;
            for (int i = result.Length - 1; i >= 0; i--)
            {
                result = result.Insert(i, insertStr);
            }
            return result;
        }

        /// <summary>
        /// Unlike HUDFontsItem.setLabel, crit gets a fixed word prefix instead of "r-" and keeps
        /// the common size, hpSteal and magSteal show no value, and phy_atk, mag_atk and
        /// RebackDamage are handled. An unhandled type logs an error and returns an empty string.
        /// </summary>
        private string getStringWithStruct(string msg, AttackShowType type)
        {
            string res = string.Empty;
            switch (type)
            {
                case AttackShowType.normal:
                    res = "r-" + transformFont_Color(msg, "r"); ;
                    break;
                case AttackShowType.miss:
                    res = "g闪g避";
                    break;
                case AttackShowType.crit:
                    res = "r暴r击" + transformFont_Color(msg, "r");
                    break;
                case AttackShowType.extraReal:
                    res = "w-" + transformFont_Color(msg, "w");
                    break;
                case AttackShowType.heal:
                    res = "g+" + transformFont_Color(msg, "g");
                    break;
                case AttackShowType.kill_addMP:
                    res = "p增p加p怒p气" + transformFont_Color(msg, "p");
                    break;
                case AttackShowType.phy_atk:
                    res = "r-" + transformFont_Color(msg, "r");
                    break;
                case AttackShowType.mag_atk:
                    res = "b-" + transformFont_Color(msg, "b");
                    break;
                case AttackShowType.hpSteal:
                    res = "g生g命g偷g取";
                    break;
                case AttackShowType.magSteal:
                    res = "g法g术g偷g取";
                    break;
                case AttackShowType.Invincible:
                    res = "y无y敌";
                    break;
                case AttackShowType.RebackDamage:
                    res = "r反r伤";
                    break;
                default:
                    Debug.LogError("error");
                    break;
            }
            return res;
        }

        public void Remove()
        {
            if (_parent != null)
            {
                // Destroying the parent also takes down every label attached beneath it.
                GameObject.Destroy(_parent.gameObject);
            }
            HeadFontsQueues.Clear();
            GameObject.Destroy(this);
        }
    }
}
