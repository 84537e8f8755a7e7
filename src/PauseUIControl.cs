/*
 * Runs the pause panel that BattleUIControl instantiates. initPauseUI must supply the battle and
 * the battle UI before either button is clicked, because both click handlers use them. On Start
 * the panel scales in and wires its buttons. Resume unpauses the battle, restores the running
 * pause-button sprite and the foreground colliders, then destroys the panel. Exit stops the battle
 * audio, loads the "UI" scene and sets GameManager's end flag.
 */
using UnityEngine;

public class PauseUIControl : GameBehaviour
{

	void Start () {
        CommonFunctionControl.AddTweenScale(this.gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        initBtn();
        
	}
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    private void ClearAll()
    {
        BattleUI = null;
        BattleEntity = null;
    }
    
    public BattleUIControl BattleUI
    {
        get;
        set;
    }
    
    public BattleSystem.Battle BattleEntity
    {
        get;
        set;
    }

    public void initPauseUI(BattleSystem.Battle battle, BattleUIControl battleUI)
    {
        this.BattleEntity = battle;
        this.BattleUI = battleUI;
    }
    
    private void initBtn()
    {
        // 继续
        GameObject btnResume = GameObject.Find("PauseContainer/BtnContainer/resumeButton");

        // += adds this handler to any handler already attached to the button rather than replacing
        // it.
        UIEventListener.Get(btnResume).onClick += delegate (GameObject go) 
        {
			string name = Common.Audio.AudioName.dianji1;
			GameManager.Instance.AudioManager.PlaySoundEffect(name);
            BattleEntity.pauseGame(false);
            BattleUI.SetPauseButtonState(false);
            GameTool.Tool.SetBoxColliderActive("BattleScene/ForegroundPanel", true);
            // Destroying the panel triggers OnDestroy, which clears both references and unloads
            // unused assets.
            Destroy(this.gameObject);
        };
        
        // 退出
        GameObject btnExit = GameObject.Find("PauseContainer/BtnContainer/exitButton");
        UIEventListener.Get(btnExit).onClick += delegate(GameObject go) 
        {
			string name = Common.Audio.AudioName.dianji1;
			GameManager.Instance.AudioManager.PlaySoundEffect(name);

			BattleEntity.StopBattleAudio();
			JalbeRex.UI.SceneLoadingComponent.LoadScene("UI");
			GameManager.Instance.isBattleEnd = 2;

			// 下面这个退出战場的
			ChannelManager.Instance.profilerTool.FailLevel(null);
            
        };
        
    }
}
