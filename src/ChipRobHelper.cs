/*
 * Holds static state shared between the fragment screens: the selected plunder battle and the
 * plunder target list for one fragment. Also shows the network-failure dialog.
 */
using UnityEngine;
using BattleSystem;
using GameData;
using System.Collections.Generic;
using System;

public class ChipRobHelper : MonoBehaviour {

    public struct ChipRobBattleStruct {
        public int chipID;
        public int chipFlag;
        public BattleData<BattledActorProperty<PBMonsterProperty>> battleData;
    }

    public static ChipRobBattleStruct chipRobBatStruct;

    public class ChipRobListInfo {
        public int chipID;
        public List<PBChipRobList> chipRobList;
    }




    public static ChipRobListInfo chipRobListInfo = null;//碎片掠夺信息


    public static void ReceiveMessageFail()
    {
        string title = "温馨提示";
        string OkText = "确定";
        string message = "网络信号繁忙";
        // Confirming the dialog puts the loading view under UI Root/Camera at the origin and loads
        // the UI scene.
        Action onRight = () =>
        {
            GameObject obj = GameTool.Tool.LoadPrefab(JalbeRex.UI.SceneLoadingComponent.SceneLoadingPath, GameObject.Find("UI Root/Camera").transform) as GameObject;
            obj.transform.localPosition = Vector3.zero;
            JalbeRex.UI.SceneLoadingComponent.LoadScene(JalbeRex.UI.SceneName.UI);
        };
        GameTool.Tool.CreateWarnView(title, OkText, message, onRight);
    }
}
