/*
 * Hooks drag events on the attack panel. Each drag updates the damage label and flashes the panel
 * by the drag length, and the first drag also fires a one-time callback. RemoveObject unhooks the
 * handler and destroys the component.
 */
using UnityEngine;
using System;

namespace BattleSystem.Component
{
    /// <summary>
    /// 能量大招时在大招面板上滑动: 每次滑动增加一次伤害, 第一次滑动时回调
    /// </summary>
    public class SliderComponent : MonoBehaviour
    {
        private ATKPanelManager _atkManager;
        private Action _firstSlideEvent;
        private GameObject _panel;

        public void InitObject(Battle battle, ATKPanelManager atkManager, Action firstSlideEvent)
        {
            _atkManager = atkManager;
            _firstSlideEvent = firstSlideEvent;
            _panel = atkManager.ATKControl.gameObject;
            UIEventListener.Get(_panel).onDrag = onDrag;
        }

        private void onDrag(GameObject go, Vector2 delta)
        {
            if (_firstSlideEvent != null)
            {
                _firstSlideEvent();
                // Cleared after firing so that later drags skip it.
                _firstSlideEvent = null;
            }
            _atkManager.UpdateDamageLabel();
            _atkManager.ATKControl.StartFlash(delta.magnitude);
        }

        public void RemoveObject()
        {
            if (_panel != null)
            {
                // Clearing the handler stops later drags from reaching this component.
                UIEventListener.Get(_panel).onDrag = null;
            }
            Destroy(this);
        }
    }
}
