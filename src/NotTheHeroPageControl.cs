/*
 * Shows one message over the time tavern with an Ok button. ControlContentMessage disables the
 * tavern's colliders, writes the text and wires Ok. Ok destroys the panel, turns the tavern's
 * colliders back on, stops and removes its current single reward and allows clicks again.
 */
using UnityEngine;

public class NotTheHeroPageControl : GameBehaviour
{

    string content_path = "NotTheHeroPanel(Clone)/FramePanel/Frame/Content";
    string ok_btn_path = "NotTheHeroPanel(Clone)/BotttomPanel/Ok";
   




    /// <summary>
    /// Only the frame panel gets the scale tween here.
    /// </summary>
    void Awake()
    {

        GameObject FramePanel = transform.FindChild("FramePanel").gameObject;
        CommonFunctionControl.AddTweenScale(FramePanel, CommonFunctionControl.SurfaceType.Middle_small_page);
      
        
    }

    void Update()
    {


    }

    #region button按打点事件定义

    void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        switch (name)
        {
            case "Ok":
                {
                    Destroy(gameObject);
                    SetBoxColliderActive("TimeTavernPanel(Clone)", true);
                    GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().StopTimeOneRewardAndRemove();
                    GameObject.Find("TimeTavernPanel(Clone)").GetComponent<TimeTavernPageControl>().canClick = true;
                   break;

                }
          



            default:
                {
                    break;
                }
        }
    }

    #endregion


    /// <summary>
    /// Call once after instantiation. The content label is found by its absolute path, so the panel
    /// must keep its "(Clone)" name.
    /// </summary>
    public void ControlContentMessage(string _content)
    {
        SetBoxColliderActive("TimeTavernPanel(Clone)", false);
        
     

        UILabel content = GameObject.Find(content_path).GetComponent<UILabel>();
        content.text = _content;
      

        if (GameObject.Find(ok_btn_path) != null)
        {
            GameObject ok_btnObj = GameObject.Find(ok_btn_path);
            UIEventListener.Get(ok_btnObj).onClick = ClickButtonEffect;
        }


    }




}
