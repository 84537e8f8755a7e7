/*
 * Fills one item row from a PBItemProperty, and when its toggle turns on, passes the item id to
 * the callback given to Init; turning the toggle off reports nothing.
 */
using UnityEngine;
using System;
using GameData;

namespace GMSystem {
    public class ItemMgr : MonoBehaviour {
        public UISprite icon;
        public UILabel name;
        public UILabel txtId;
        public UIToggle toggle;
        public int id;

        private Action<int> action;

        public void Init( PBItemProperty item, Action<int> action) {
            icon.spriteName = item.Icon.ToString();
            name.text = item.Name;
            id = item.ID;
            txtId.text = id.ToString();
            this.action = action;
            EventDelegate.Add(toggle.onChange, ToggleCallBack);
        }

        void ToggleCallBack() {
            bool value = UIToggle.current.value;

            if (!value) {
                return;
            }

            //执行回调
            if (enabled && action != null) {
                action(id);
            }
        }
    }
}
