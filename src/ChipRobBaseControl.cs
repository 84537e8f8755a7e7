/*
 * Controls one row of the plunder target list. Initialized fills level, name, battle power and a
 * portrait sprite from the target's data, and stores the battle data and callback. A click on the
 * plunder button hands that battle data to the callback.
 */
using UnityEngine;
using System;
using GameData;
using BattleSystem;
using JalbeRex;

public class ChipRobBaseControl : MonoBehaviour {

    [SerializeField]
    //玩家nameLab
    private UILabel heroName;
    [SerializeField]
    //玩家头像
    private UISprite heroModel;
    [SerializeField]
    //level
    private UILabel heroLv;
    [SerializeField]
    //战斗力
    private UILabel heroBattle;
    [SerializeField]
    //掠夺按钮
    private GameObject btnPlunder;
    /// <summary>
    /// Stays null until Initialized is called, so a click before that does nothing.
    /// </summary>
    public Action<BattleData<BattledActorProperty<PBMonsterProperty>>> action;
    public BattleData<BattledActorProperty<PBMonsterProperty>> battleData = new BattleData<BattledActorProperty<PBMonsterProperty>>();

    private void Awake()
    {
        UIEventListener.Get(btnPlunder).onClick = OnClickCallback;
    }

    private void OnEnable()
    {
        
    }
    
    void OnDestroy()
    {
        ClearAll();
    }

    private void ClearAll()
    {
        heroName = null;
        heroLv = null;
        heroBattle = null;
        btnPlunder = null;
        action = null;
        heroModel = null;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Initialized(PBChipRobList chipRob, BattleData<BattledActorProperty<PBMonsterProperty>> battleData, Action<BattleData<BattledActorProperty<PBMonsterProperty>>> action)
    {
        // Only the row named ChipRobItem0 gets the guide, and only when guide 2 is at step 3; its
        // pieces are then moved to the Player layer.
        if(PlayerOpenFucHelp.CurrentOpenGuidStruct.openProperty.ID == 2 && PlayerOpenFucHelp.CurrentOpenGuidStruct.nextindex == 3 && gameObject.name == "ChipRobItem0")
        {
            PlayerOpenFucHelp.CreatOpenGuidObject(gameObject.transform.FindChild("btn_Plunder").gameObject, new Vector3(28f, -1f, 0f), new Vector3(220f, 60f, 0f), new Vector3(0f, 0f, 0f),
                "开始掠夺");

            GetExcelLocalStruct.SetLayer(PlayerOpenFucHelp.openTxt, LayerMask.NameToLayer("Player"));
            GetExcelLocalStruct.SetLayer(PlayerOpenFucHelp.openGuidBtn, LayerMask.NameToLayer("Player"));
            GetExcelLocalStruct.SetLayer(PlayerOpenFucHelp.openCirtle, LayerMask.NameToLayer("Player"));
        }
        heroLv.text = "Lv." + chipRob.lv;
        heroName.text = chipRob.name;
        heroBattle.text = "战斗力: " + chipRob.battleValue;
        this.action = action;
        this.battleData = battleData;

        // The portrait sprite name is daiji_ followed by the model value, e.g. model 7 gives
        // daiji_7.
        string modelName = string.Format("daiji_{0}", chipRob.model);
        heroModel.spriteName = modelName;
    }

    private void OnClickCallback(GameObject go)
    {
        if (action != null)
        {
            // Walks up from the clicked button to the row's own control and sends its battleData.
            ChipRobBaseControl chipRobBaseControl = NGUITools.FindInParents<ChipRobBaseControl>(go);
            action(chipRobBaseControl.battleData);
        }
    }
}
