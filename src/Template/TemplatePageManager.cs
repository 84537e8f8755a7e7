/*
 * Generic page manager that stores a main page of type ParentPage and then loads data according to
 * _gameMode. initWithPage saves the page first and then branches. Only TestDataMode runs anything:
 * it calls the virtual loadLocalDataWithStandAloneMode, which does nothing unless a subclass
 * overrides it.
 */
using UnityEngine;

namespace Template
{
    public class TemplatePageManager<ParentPage> : GameBehaviour
    {
        //主页面
        private ParentPage _mainPage;

        /// <summary>
        /// Defaults to TestDataMode, so unless this is changed before initWithPage, the local-data
        /// path runs.
        /// </summary>
        public GameMode _gameMode = GameMode.TestDataMode;

        void Start()
        {
        }


        void Update()
        {
        }

        public virtual void initWithPage(ParentPage parentPage)
        {
            _mainPage = parentPage;
            switch (_gameMode)
            {
                case GameMode.OfficialNetworkMode:
                    {

                    }
                    break;
                case GameMode.DebugMode:
                    {
                    }
                    break;
                case GameMode.TestDataMode:
                    {
                        loadLocalDataWithStandAloneMode();
                    }
                    break;
            }
        }

        public virtual void loadLocalDataWithStandAloneMode()
        {

        }

        /// <summary>
        /// Both message callbacks have only a default branch, so every message name logs an error
        /// until a subclass overrides them with its own cases.
        /// </summary>
        protected override void onMessageSuccessCallback(NET_MSG_NAME name)
        {
            switch (name)
            {

                default:
                    {
                        Debug.LogError("消息回调失败: 没有对应消息名");
                    }
                    break;
            }
        }

        protected override void onMessageFailCallback(NET_MSG_NAME name)
        {
            switch (name)
            {

                default:
                    {
                        Debug.LogError("消息回调失败: 没有对应消息名");
                    }
                    break;
            }
        }
    }
}
