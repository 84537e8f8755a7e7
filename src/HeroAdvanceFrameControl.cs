/*
 * Handles the hero advance frame. Start binds five buttons found by absolute path to one click
 * handler, which dispatches on the clicked GameObject's name and plays the click sound in every
 * named case. The hero and soul buttons close this frame and open another page. Return restores
 * the stored main object or rebuilds the hero panel, and Advance shows a not-open warning.
 */
using lolprotocol;
using Common.Audio;
using UnityEngine;

public class HeroAdvanceFrameControl : GameBehaviour
{
    private string advance_btn_path = "AdvanceFramePanel/FramePanel/AdvanceFrame/Advance";
    private string return_btn_path = "AdvanceFramePanel/FramePanel/Frame/Return";
    private string hero_btn_path = "AdvanceFramePanel/FramePanel/Frame/heroBtn";
    private string soul_btn_path = "AdvanceFramePanel/FramePanel/Frame/soulBtn";
    private string advancePage_btn_path = "AdvanceFramePanel/FramePanel/Frame/AdvancePageBtn";

    // Use this for initialization

    void Start()
    {

        UIEventListener.Get(GameObject.Find(advance_btn_path)).onClick = ClickButtonEffect;
        UIEventListener.Get(GameObject.Find(return_btn_path)).onClick = ClickButtonEffect;
        UIEventListener.Get(GameObject.Find(hero_btn_path)).onClick = ClickButtonEffect;
        UIEventListener.Get(GameObject.Find(soul_btn_path)).onClick = ClickButtonEffect;
        UIEventListener.Get(GameObject.Find(advancePage_btn_path)).onClick = ClickButtonEffect;

    }

    private void ClickButtonEffect(GameObject Button)
    {
        string ButtonName = Button.name;

        // The case labels must match the last segment of the paths wired in Start; any other name
        // does nothing.
        switch (ButtonName)
        {
            case "heroBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                Destroy(gameObject);
                GetExcelLocalStruct.LoadPage("Prefabs/HeroContersPage/HeroContainerPanel", "HeroContainerPanel");
                break;
            case "soulBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                Destroy(gameObject);
                GameObject frame = LoadPrefab("Prefabs/AltarSystem/HeroSoulPanel", GameObject.Find("Camera").transform);
                // The new soul panel receives the stored main object, the same one Return
                // reactivates.
                frame.GetComponent<HeroSoulPageControl>().Heropage = GetExcelLocalStruct.currrentMainObject;
                break;
            case "AdvancePageBtn":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                break;
            case "Return":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                // heroTotal and heroTotalValue are reset before returning. When no main object is
                // stored, HeroPanel is loaded again and given an enabled HeroPageControl, whether
                // the prefab lacked the component or had it disabled.
                GetExcelLocalStruct.heroTotal = true;
                GetExcelLocalStruct.heroTotalValue = 0;
                if (GetExcelLocalStruct.currrentMainObject != null)
                {
                    GetExcelLocalStruct.currrentMainObject.SetActive(true);
                }
                else {
                    GameObject obj = LoadPrefab("Prefabs/HeroPage/HeroPanel", GameObject.Find("UI Root/Camera/Anchor/UIPanel").transform);//刷新前的界面都回到英雄界面
                    if (obj.GetComponent<HeroPageControl>() == null)
                    {
                        obj.AddComponent<HeroPageControl>();
                    }
                    else if (obj.GetComponent<HeroPageControl>().enabled == false)
                    {
                        obj.GetComponent<HeroPageControl>().enabled = true;
                    }
                }
                // DestroyImmediate removes the frame within this call, unlike the end-of-frame
                // Destroy in the other cases.
                DestroyImmediate(gameObject);
                break;
            case "Advance":
                GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
                // The name check keeps repeated clicks from stacking more than one error prompt.
                if (GameObject.Find("ErrorPrompt(Clone)") == null)
                {
                    GameObject errortext = LoadPrefab("Prefabs/HeroPage/ErrorPrompt", GameObject.Find("BGPanel").transform);
                    errortext.GetComponent<ErrorPromptControl>().initErrorControl(gameObject, ErrorType.warning, ERRNO.CE_NOT_OPEN);
                }
                break;

            default:
                break;
        }
    }
}
