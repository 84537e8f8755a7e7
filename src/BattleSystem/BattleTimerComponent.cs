/*
 * Counts battle time up from zero to a limit, showing the seconds left on a label and passing the
 * elapsed time to a callback every frame. Reaching the limit sets a loss and moves the battle to
 * BattleEndState.
 */
using UnityEngine;
using System;

namespace BattleSystem
{
    /// <summary>
    /// 战斗倒计时: 每帧刷新剩余秒数, 回调已用时间, 时间到战斗失败
    /// </summary>
    public class BattleTimerComponent : MonoBehaviour
    {
        private Battle _battle;
        private UILabel _timeLabel;
        private Action<float> _action;
        private float _maxTime;
        private float _time;
        private bool _isPause = false;

        public void InitObject(int maxTime, Battle battle, UILabel timeLabel, Action<float> action)
        {
            _maxTime = maxTime;
            _battle = battle;
            _timeLabel = timeLabel;
            _action = action;
            _time = 0;
            updateLabel();
        }

        public void PauseTimer()
        {
            _isPause = true;
        }

        public void ResumeTimer()
        {
            _isPause = false;
        }

        void Update()
        {
            // Once the time reaches the limit Update does nothing, so the end state is entered
            // only once. InitObject restarts from zero but does not clear a pause.
            if (_isPause || _time >= _maxTime)
            {
                return;
            }
            _time += Time.deltaTime;
            updateLabel();
            if (_action != null)
            {
                _action(_time);
            }
            if (_time >= _maxTime && _battle != null && _battle.getFSM() != null)
            {
                //时间到, 战斗失败
                Battle._isWin = false;
                _battle.getFSM().ChangeState(BattleEndState.Instance());
            }
        }

        private void updateLabel()
        {
            if (_timeLabel != null)
            {
                // Seconds left are rounded up: with a limit of 90 and 0.3 elapsed it shows 90, and
                // just past the limit it shows 0.
                _timeLabel.text = Mathf.CeilToInt(_maxTime - _time).ToString();
            }
        }
    }
}
