/*
 * Confirmation popup for selling one piece of equipment. Start binds the OK and cancel buttons to
 * BtnEventControl. Whoever opens the popup must assign equipStruct before OK is clicked, because
 * OK reads its id and itemid to build the sell request. OK sends the request, sets issendmessage
 * so no later click acts, and destroys the popup. Cancel destroys it and clears issendMessage on
 * the strengthen or forge panel beneath, so that panel accepts clicks again.
 */
using UnityEngine;
using GameData;
using lolprotocol;

    public class EquipSellTipsSeting : EquipCommonFunctions
    {
        private string CommonPath = "EquipSellTips/contentCase/";
        public  PBEquipListStruct equipStruct = new PBEquipListStruct();
        private bool issendmessage=false;
        void Start()
        {
            UIEventListener.Get(FindObjectByPath(CommonPath + "OK")).onClick = BtnEventControl;
            UIEventListener.Get(FindObjectByPath(CommonPath + "canel")).onClick = BtnEventControl;
        }
        void OnDestroy()
        {
            ClearAll ();
            Resources.UnloadUnusedAssets ();
        }
        private void ClearAll()
        {
            equipStruct = null;
        }
        void BtnEventControl(GameObject btn)
        {
            if (!issendmessage)
            {
                switch (btn.name)
                {
                    case "canel":
                        Destroy(gameObject);
                        // StrengtPanel is checked first, and StrengtForgePanel is looked up only
                        // when it is absent, so one of the two is expected to exist when cancel is
                        // clicked.
                        if (GameObject.Find("StrengtPanel") != null)
                        {
                            GameObject.Find("StrengtPanel").GetComponent<StrengtClickButEvent>().issendMessage = false;
                        }
                        else
                        {
                            GameObject.Find("StrengtForgePanel").GetComponent<ForgeClickButEvent>().issendMessage = false;
                        }
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        break;
                    case "OK":
                        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
                        GameManager.Instance.NetworkManager.SendEquipOpReq(equipStruct.id, equipStruct.itemid, CS_CMD.CS_REQ_CMD_EQUIP_SELL);
                        issendmessage = true;
                        Destroy(gameObject);
                        break;
                }
            }
        }
    }
