/*
 * Runs a GM item window. Awake routes four buttons to a single click handler that switches on the
 * clicked object's name, and hides the window. The first opening fills the grid with one ItemMgr
 * row per entry in GameManager's local item list, and every row reports its id through a shared
 * callback into curToggleId. Confirming parses the input box as an integer and, if that works,
 * calls NetworkManager.SendMailListReq with the selected id and that number. When a GM command
 * reply succeeds, a user info sync request for the gift key follows.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameData;
using XTool;

namespace GMSystem {
    public class GMManager : GameBehaviour {
        [SerializeField]
        UIInput input;
        [SerializeField]
        UIGrid grid;
        [SerializeField]
        GameObject itemPrefab;
        [SerializeField]
        GameObject windowPanel;
        [SerializeField]
        GameObject btnOk;
        [SerializeField]
        GameObject btnClose;
        [SerializeField]
        GameObject btnStart;
        [SerializeField]
        GameObject btnClear;

        /// <summary>
        /// Id of the last row whose toggle turned on; it stays 0 until a row fires the callback,
        /// and that 0 is what gets sent if no row was picked.
        /// </summary>
        private int curToggleId;
        /// <summary>
        /// Set only after the grid has been filled, so rows are created once however often the
        /// window is opened; if the item list is null it stays false and filling is tried again on
        /// the next opening.
        /// </summary>
        private bool _isInitLocalItem = false;

        void Awake() {
            UIEventListener.Get(btnOk).onClick = OnClickCallback;
            UIEventListener.Get(btnClose).onClick = OnClickCallback;
            UIEventListener.Get(btnStart).onClick = OnClickCallback;
            UIEventListener.Get(btnClear).onClick = OnClickCallback;
            windowPanel.SetActive(false);
        }

        // 按钮的点击函数
        void OnClickCallback(GameObject go) {
            // Cases match GameObject names rather than the serialized fields, so each button
            // object must carry one of these names for its click to do anything.
            switch (go.name) {
                case "btnOK":
                    SendLoadPropItem();
                    break;
                case "btnClear":
                    input.value = string.Empty;
                    break;
                case "btnReturn":
                    windowPanel.SetActive(false);
                    break;
                case "GMBtn":
                    windowPanel.SetActive(true);

                    if (!_isInitLocalItem) {
                        InitLocalItem();
                    }
                    break;
                default:
                    break;
            }
        }


        void InitLocalItem() {
            if (GameManager.Instance.LocalItem != null) {
                List<PBItemProperty> items = GameManager.Instance.LocalItem.itemProperty;
                if (items != null) {
                    // One lambda is shared by every row, so whichever toggle turns on last decides
                    // curToggleId.
                    Action<int> callBack = (int id) =>
                    {
                        curToggleId = id;
                        Debug.Log("==>> " + id);
                    };
                    
                    //实例化道具
                    foreach (PBItemProperty itemProperty in items) {
                        GameObject temp = NGUITools.AddChild(grid.gameObject, itemPrefab);
                        temp.name = itemProperty.ID.ToString();
                        temp.SetActive(true);

                        ItemMgr itemMgr = temp.GetComponent<ItemMgr>();
                        itemMgr.Init(itemProperty, callBack);
                    }

                    // Lays out the newly added children in the grid.
                    grid.Reposition();
                    _isInitLocalItem = true;
                }
            }
        }

        // 发送请求GM命令行
        void SendLoadPropItem() {
            int num = 0;

            // Surrounding spaces are trimmed; empty or non-numeric text fails TryParse and nothing
            // is sent, while zero and negative numbers pass through as they are.
            if (int.TryParse(input.value.Trim(), out num)) {
                LoadNetWork();
                GameManager.Instance.NetworkManager.SendMailListReq(curToggleId, num);
                XDebug.Log("==> id: " + curToggleId + ", num: " + num);
            }
        }

        /// <summary>
        /// Only the GM command reply is handled here; any other message name is logged as an error.
        /// </summary>
        protected override void onMessageSuccessCallback(NET_MSG_NAME name, lolprotocol.SCPackage packet) {
            switch (name) {
                case NET_MSG_NAME.GM_CMD_REQUEST:
                    XDebug.Log("获取GM调试道具命令:成功");
                    GameManager.Instance.NetworkManager.SendUpdateUserInfoReq(GameManager.Instance.UserInfo.uid,
                        lolprotocol.SyncKey.user_gift, 0, 0);
                    break;
                default:
                    XDebug.LogError("消息回调失败: 没有对应消息名");
                    break;
            }
        }

        /// <summary>
        /// A failed GM command is ignored without logging.
        /// </summary>
        protected override void onMessageFailCallback(NET_MSG_NAME name) {
            switch (name) {
                case NET_MSG_NAME.GM_CMD_REQUEST:
                    break;
                default:
                    XDebug.LogError("消息回调失败: 没有对应消息名");
                    break;
            }
        }
    }
}
