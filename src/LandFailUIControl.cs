/*
 * Shows the failure popup after a land challenge battle. It disables colliders under BattleScene,
 * reports the stages cleared and wires the OK button. On InLand guide step 3 it also overlays a
 * guide page whose click uses the same handler. OK either asks the server to advance the guide or,
 * directly, uses up one attempt, resets currentShut to 1, sets isBattleEnd to 1 and loads the UI
 * scene. The guide reply then does the same exit.
 */
using UnityEngine;
using lolprotocol;
using GameData;
using JalbeRex.UI;

public class LandFailUIControl : InLandCommonFuc
{
    private string commonPath = "LandFail(Clone)/contentCase/back/FailContents/";
    void Start()
    {
        CommonFunctionControl.AddTweenScale(transform.FindChild("contentCase").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);

        if (GameObject.Find("BattleScene"))
        {
            SetBoxColliderActive("BattleScene", false);
        }
        // With currentShut 7 the text below reports 6 stages cleared, since currentShut is the
        // stage that was failed.
        JudgeHasChildByName(GameObject.Find("BattleScene/ForegroundPanel/CenterBottomPanel/heroIconParent"));
        UIEventListener.Get(GameObject.Find(commonPath + "OK")).onClick = handleBtnEvent;
        ((GameObject.Find(commonPath + "Label")).GetComponent<UILabel>() as UILabel).text = "本次征战总关数" + (GameManager.Instance.InLandStruct.currentShut - 1) + "关，再接再厉！";

        // On guide step 3 of the InLand page the OK button is recorded as guideBtn. When ScaX is
        // below ScaY, the text offset -232 and the overlay scale are divided by FitScreen.Size.
        if (FunctionGuideControl.myFunctionGuidePage == FunctionGuideControl.FunctionGuidePage.InLand && FunctionGuideControl.guideStep == 3)
        {
            FunctionGuideControl.guideBtn = GameObject.Find(commonPath + "OK");
            Vector3 guideTxtVector = Vector3.zero;
            if (FitScreen.ScaX < FitScreen.ScaY)
            {
                guideTxtVector = new Vector3(0, -232 / FitScreen.Size, 0);
            }
            else
            {
                guideTxtVector = new Vector3(0, -232, 0);
            }

            GameObject guideObj = FunctionGuideControl.CreatFunctionGuidePage(8, FunctionGuideControl.guideType, FunctionGuideControl.guideStep, new Vector3(0, 132, 0), new Vector3(0, 0, 0), guideTxtVector);
            if (FitScreen.ScaX < FitScreen.ScaY)
            {
                guideObj.transform.localScale = Vector3.one / FitScreen.Size;
            }
            NGUITools.SetLayer(FunctionGuideControl.guidePage, LayerMask.NameToLayer("NGUI"));
            UIEventListener.Get(guideObj).onClick = handleBtnEvent;
        }
    }

    private void handleBtnEvent(GameObject btn)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        // While the guide page exists at step 3, OK only sends the step+1 request; leaving the
        // scene waits for UPDATE_FUCTION_GUIDE in onMessageSuccessCallback.
        if (FunctionGuideControl.guidePage != null && FunctionGuideControl.guideStep == 3)
        {
            LoadNetWork();
            GameManager.Instance.NetworkManager.SendFunctionGuideReq(FunctionGuideControl.guideType, FunctionGuideControl.guideStep + 1);
        }
        else
        {
            // Uses up one attempt and restarts the run at stage 1 before returning to the UI
            // scene.
            GameManager.Instance.InLandStruct.battleTimes++;
            GameManager.Instance.InLandStruct.currentShut = 1;
            Destroy(this.gameObject);
            GameManager.Instance.isBattleEnd = 1;

            SceneLoadingComponent.LoadScene(SceneName.UI);
        }
    }

    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                // Advances the first guide entry whose type matches guideType, and guideStep with
                // it; if none matches, guideStep stays unchanged.
                for (int i = 0; i < GameManager.Instance.GuideInfo.oneguide.Count; i++)
                {
                    if (GameManager.Instance.GuideInfo.oneguide[i].type == FunctionGuideControl.guideType)
                    {
                        GameManager.Instance.GuideInfo.oneguide[i].num++;
                        FunctionGuideControl.guideStep++;
                        break;
                    }
                }
                if (FunctionGuideControl.guidePage != null)
                {
                    DestroyImmediate(FunctionGuideControl.guidePage);
                }
                if (FunctionGuideControl.guideBtn != null)
                {
                    FunctionGuideControl.guideBtn.SetActive(true);
                }
                // Same exit as the non-guide branch of handleBtnEvent, so both paths count the
                // attempt and reset currentShut.
                GameManager.Instance.InLandStruct.battleTimes++;
                GameManager.Instance.InLandStruct.currentShut = 1;
                Destroy(this.gameObject);
                GameManager.Instance.isBattleEnd = 1;
                SceneLoadingComponent.LoadScene(SceneName.UI);
                break;
            default:
                Debug.Log("UPDATE_FUCTION_GUIDE  nomess");
                break;
        }
    }

    /// <summary>
    /// Failures only log, leaving the popup open so OK can be pressed again.
    /// </summary>
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {
        switch (name)
        {
            case NET_MSG_NAME.UPDATE_FUCTION_GUIDE:
                Debug.Log("消息回调失败: UPDATE_FUCTION_GUIDE  ERROR");
                break;
            default:
                Debug.Log("消息回调失败: 没有对应消息名");
                break;
        }
    }
}
