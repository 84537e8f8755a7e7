/*
 * Sets up one floating combat-text label: Init formats the message for its display type into the
 * attached UILabel, stores the pool, parent and manager, and adds a short grow-in scale tween.
 * AddHeight lifts an existing label by twice its height.
 */
using UnityEngine;
using PathologicalGames;
using BattleSystem.HeadFonts;

namespace BattleSystem.ActorComponent
{
    public class HUDFontsItem : MonoBehaviour
    {
        private float _timer_alive;
        private float _aliveMaxTime = 1;

        private float _flyHeight = 100;
        private float _deltaHeight;
        private bool _isUpdate;
        private GameObject _parent;
        private SpawnPool _pool;

        private HUDFontsManager _manager;

        private TweenPosition _tweenPosition;

        void Start()
        {

        }

        void OnDestroy()
        {
            ClearAll();
        }
        private void ClearAll()
        {
            _parent = null;
            _pool = null;
            _manager = null;
            _tweenPosition = null;
        }

        public void Init(HeadFontsStruct headFontsStruct, GameObject parent, SpawnPool pool, HUDFontsManager manager)
        {
            // Scales with screen height; for example 720 pixels with a 0.02 fixed step gives 720 *
            // 0.02 * 0.1 = 1.44.
            _deltaHeight = ((float)Screen.height * Time.fixedDeltaTime * 0.1f);

            _parent = parent;
            _pool = pool;
            _manager = manager;

            AttackShowType type = headFontsStruct.ShowType;
            string msg = headFontsStruct.msg;

            setLabel(msg, type);
            _isUpdate = true;

            setTweenScale();
        }

        /// <summary>
        /// 伤害放大动画
        /// </summary>
        private void setTweenScale()
        {
            // Adds a new TweenScale on each call, growing from half size to full over 0.2 seconds.
            TweenScale tweenScale = gameObject.AddComponent<TweenScale>();
            tweenScale.from = Vector3.one * 0.5f;
            tweenScale.to = Vector3.one;
            tweenScale.duration = 0.2f;
        }

        private void setTweenPosition()
        {
        }

        public void AddHeight()
        {
            Vector3 localPos = transform.localPosition;
            // Example: a label 20 high moves up by 40; x and z are kept.
            transform.localPosition = new Vector3(localPos.x, localPos.y + gameObject.GetComponent<UILabel>().height * 2, localPos.z);
        }

        private void setLabel(string msg, AttackShowType type)
        {
            UILabel label = gameObject.GetComponent<UILabel>();
            // Base size is 15; only crit doubles it to 30.
            label.fontSize = 15;
            switch (type)
            {
                case AttackShowType.normal:
                    // Each type prefixes the text with a letter and sign, or fixed words, in the
                    // same one-letter-before-each-character form that transformFont_Color
                    // produces.
                    label.text = "r-" + transformFont_Color(msg, "r"); ;
                    break;
                case AttackShowType.miss:
                    label.text = "g闪g避";
                    break;
                case AttackShowType.crit:
                    label.fontSize = 30;
                    label.text = "r-" + transformFont_Color(msg, "r");
                    break;
                case AttackShowType.extraReal:
                    label.text = "w-" + transformFont_Color(msg, "w");
                    break;
                case AttackShowType.heal:
                    label.text = "g+" + transformFont_Color(msg, "g");
                    break;
                case AttackShowType.kill_addMP:
                    label.text = "p增p加p怒p气" + transformFont_Color(msg, "p");
                    break;
                case AttackShowType.hpSteal:
                    label.text = "g生g命g偷g取" + transformFont_Color(msg, "g");
                    break;
                case AttackShowType.magSteal:
                    label.text = "g法g术g偷g取" + transformFont_Color(msg, "g");
                    break;
                case AttackShowType.Invincible:
                    label.text = "y无y敌";
                    break;

                default:
                    Debug.LogError("error");
                    break;
            }
        }

        /// <summary>
        /// Puts insertStr before every character, walking backwards so inserts do not shift the
        /// indexes still to visit. Example: "123" with "r" becomes "12r3", then "1r2r3", then
        /// "r1r2r3". An empty message stays empty.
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
    }
}
