/*
 * HP bar taken from the spawn pool and placed at the actor's head mount. UpdateHP sets the slider
 * fill from 0 to 1, Show toggles the bar, and RemoveObject returns it to the pool.
 */
using UnityEngine;
using PathologicalGames;

namespace BattleSystem.Blood
{
    /// <summary>
    /// 角色头顶血条, 从对象池取出挂到角色头部
    /// </summary>
    public class BloodComponent : MonoBehaviour
    {
        //血条是否一直显示(否则受伤时才显示)
        public static bool AlwaysShow = false;

        private SpawnPool _pool;
        private UISlider _slider;

        public void InitObject(Transform parent, SpawnPool pool)
        {
            _pool = pool;
            transform.parent = parent;
            transform.localPosition = Vector3.zero;
            transform.localScale = Vector3.one;
            _slider = GetComponentInChildren<UISlider>();
            // Starts hidden unless AlwaysShow is set; that flag is static and shared by all bars.
            Show(AlwaysShow);
        }

        public void UpdateHP(float value)
        {
            if (_slider != null)
            {
                _slider.value = value;
            }
        }

        /// <summary>
        /// 显示或隐藏血条
        /// </summary>
        public void Show(bool show, int type = 0)
        {
            if (gameObject.activeSelf != show)
            {
                gameObject.SetActive(show);
            }
        }

        /// <summary>
        /// 回收到对象池
        /// </summary>
        public void RemoveObject()
        {
            // Reparented to the pool first so that it no longer follows the actor.
            transform.parent = _pool.transform;
            _pool.Despawn(transform);
        }
    }
}
