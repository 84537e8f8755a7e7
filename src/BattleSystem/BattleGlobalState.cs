using UnityEngine;
namespace BattleSystem
{
    /// <summary>
    /// Battle 全局状态机
    /// </summary>
    public class BattleGlobalState : State<Battle>
    {

        /// <summary>
        /// 单例
        /// </summary>
        private static BattleGlobalState instance;

        /// <summary>
        /// 构造函数
        /// </summary>
        public BattleGlobalState() { }


        /// <summary>
        /// 获取Instance
        /// </summary>
        /// <returns></returns>
        public static BattleGlobalState Instance()
        {
            // Created on first request and shared afterwards. Every caller gets the same state
            // object.
            if (instance == null)
            {
                instance = new BattleGlobalState();
            }

            return instance;
        }


        /// <summary>
        /// 进入
        /// </summary>
        /// <param name="Entity"></param>
        public override void Enter(Battle Entity)
        {
        }


        /// <summary>
        /// 执行
        /// </summary>
        /// <param name="Entity"></param>
        public override void Execute(Battle Entity)
        {
        




        }


        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="Entity"></param>
        public override void Exit(Battle Entity)
        {
        }


        /// <summary>
        /// 接收消息
        /// </summary>
        /// <param name="Entity"></param>
        /// <param name="telegram"></param>
        /// <returns></returns>
        public override bool OnMessage(Battle Entity, Telegram telegram)
        {
            // Returns false so messages sent to the global state are reported as not handled.
            return false;
        }
    }
}
