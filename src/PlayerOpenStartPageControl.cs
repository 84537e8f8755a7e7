/*
 * Handles the tap that closes the system-unlock screen, then sends the player back to where play
 * continues. In the UI scene it sets the open flags and removes the result, achievement and reward
 * popups. It then shows the saved main page, or loads the hero page with its control enabled. In
 * the battle scene it reports the finished level and loads the UI scene. In every case this screen
 * destroys itself.
 */
using UnityEngine;
using JalbeRex.UI;
using Common.Audio;

public class PlayerOpenStartPageControl : GameBehaviour
{
    // Use this for initialization
	void Start () 
    {
        // The only click handler; it is on the child named BackBround, so the whole background
        // acts as the button.
        UIEventListener.Get(gameObject.transform.FindChild("BackBround").gameObject).onClick = HandleBtnEvent;
	}

    void HandleBtnEvent(GameObject btn)
    {
        if (Application.loadedLevelName == "UI")
        {
            // This flag is true only while this block runs, so code reached during the
            // reactivation or load below sees it set.
            CommonFunctionControl.isPlayerOpenStart = true;
            FunctionGuideControl.isFunctionGuide = false;

            // Each popup is found by name and destroyed only if it exists, and only one object per
            // name is removed.
            if (GameObject.Find("AchievePage") != null)
            {
                Destroy(GameObject.Find("AchievePage"));
            }

            if (GameObject.Find("AchieveGet") != null)
            {
                Destroy(GameObject.Find("AchieveGet"));
            }

            if (GameObject.Find("DropPanel(Clone)") != null)
            {
				Destroy(GameObject.Find("DropPanel(Clone)"));
			}

			if(GameObject.Find("PlayOpenFucPanel") != null)
            {
				Destroy(GameObject.Find("PlayOpenFucPanel"));
			}

			if(GameObject.Find("GainRewardPromptBox(Clone)") != null)
            {
				Destroy(GameObject.Find("GainRewardPromptBox(Clone)"));
			}

            if (GameObject.Find("SettlementWinPanel(Clone)") != null)
            {
                Destroy(GameObject.Find("SettlementWinPanel(Clone)"));
            }

            //判断当前界面是关卡界面还是出商店界面或主界面如果不存在则加载英雄界面
            if (GetExcelLocalStruct.currrentMainObject != null)
            {
                GetExcelLocalStruct.currrentMainObject.SetActive(true);
            }
            else
            {
                // When no main page was saved, the hero page is loaded under the UI root's anchor
                // panel.
                GameObject _heroPanel = LoadPrefab("Prefabs/HeroPage/HeroPanel",GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);
                // Adds HeroPageControl if the loaded panel lacks it, or enables it if it is
                // disabled, so the page always has an active control.
                if (_heroPanel.GetComponent<HeroPageControl>() == null)
                {
                    _heroPanel.AddComponent("HeroPageControl");
                }
                else if (!_heroPanel.GetComponent<HeroPageControl>().enabled)
                {
                    _heroPanel.GetComponent<HeroPageControl>().enabled = true;
                }
            }
            CommonFunctionControl.isPlayerOpenStart = false;
        }
        else if (Application.loadedLevelName == "BattleScene")
        {
            ChannelManager.Instance.profilerTool.FinishLevel(GameManager.Instance.battleBoutId.ToString());
            SceneLoadingComponent.LoadScene(SceneName.UI);
        }
        // Reached from either scene branch, and in any other scene too, where only this destroy
        // happens.
        Destroy(gameObject);
	}
}
