/*
 * Steps through a list of SpeakStruct dialogue lines, showing one line per click in a speech label
 * with the actor's name and icon, and runs a callback once the list is used up. Init disables the
 * collider on a background object and subscribes handleButtonEvent to the click button.
 * SetSpeakList then resets the cursor, stores the list and the callback, and shows the first line
 * at once. _speakNumber is the cursor shared by both paths, and show lays out the icon and name
 * according to the line's camp.
 */
using UnityEngine;
using System.Collections.Generic;
using XTool;
using JalbeRex;
using JalbeRex.Interface;
public class SpeakUIBaseControl : MonoBehaviour
{
    public delegate void OnSpeakFinish(SpeakUIBaseControl uiControl);
    public event OnSpeakFinish onSpeak;

    [SerializeField] private UILabel _speakLabel;
    [SerializeField] private UILabel _actorName;
    [SerializeField] private UISprite _actorIcon;
    [SerializeField] private GameObject _clickButton;

    /// <summary>
    /// Index of the next line to show; it stops advancing once it reaches the list count.
    /// </summary>
    private int _speakNumber = 0;
    private List<SpeakStruct> _speakList = new List<SpeakStruct>();
    private System.Action _action = null;

    void Start()
    {
       
    }

    void OnDestroy()
    {
        ClearAll();
    }

    private void ClearAll()
    {
        _speakLabel = null;
        _actorName = null;
        _actorIcon = null;
        _clickButton = null;
    }

    public void Init()
    {
        initBattleEvent();
    }

    public void SetSpeakList(List<SpeakStruct> list,System.Action action)
    {
        if (_speakList != null)
        {
            _speakList = null; 
        }
        _speakNumber = 0;
        _speakList = list;
        // Only the first non-null action is kept; later calls leave an action that is already
        // stored in place.
        if (_action == null)
        {
            _action = action; 
        }
        handleButtonEvent(_clickButton);
    }

    private void initBattleEvent()
    {
        GameObject bg = GameObject.Find("IntroducePanel/BGPanel/Base1");
        BoxCollider box = bg.GetComponent<BoxCollider>();
        box.enabled = false;

        if (_clickButton != null)
        {
            // Subscribes with +=, so each Init call adds one more handler, and a click then
            // advances the cursor once per handler.
            UIEventListener.Get(_clickButton).onClick += handleButtonEvent;
        }
    }

    private void handleButtonEvent(GameObject obj)
    {
        switch (obj.name)
        {
            case "IntroducePanel":
            XDebug.Log("number:"+_speakNumber+"length:"+_speakList.Count);
            if (_speakNumber >= _speakList.Count)
            {
                if (_action != null)
                {
                    _action(); 
                }
                return;
            }
            if (_speakNumber < _speakList.Count)
            {
                SpeakStruct speak = _speakList[_speakNumber];
                show(speak);
            }
            _speakNumber++;
            break;
        }
    }

    private void show(SpeakStruct speak)
    {
        string camp = speak.Camp;
        switch (camp)
        {
                // Abs makes the result independent of the current sign: an icon at x 120 or at x
                // -120 ends up at -120 with a positive x scale, so repeated hero lines don't flip
                // it back.
                case"hero":
                    if(_actorIcon != null)
                    {    
                        Vector3 position = _actorIcon.transform.localPosition;
                        _actorIcon.transform.localPosition = new Vector3(-Mathf.Abs(position.x),position.y,position.z);
                        Vector3 scale = _actorIcon.transform.localScale;
                        _actorIcon.transform.localScale = new Vector3(Mathf.Abs(scale.x),scale.y,scale.z);
                    }
                    if(_actorName != null)
                    {
                        Vector3 position = _actorName.transform.localPosition;
                        _actorName.transform.localPosition = new Vector3(-Mathf.Abs(position.x),position.y,position.z);
                    }
                break;

                // Mirror of the hero case: the icon and the name move to positive x, and the
                // icon's x scale turns negative, which flips it horizontally.
                case"enemy":
                if(_actorIcon != null)
                {    
                    Vector3 position = _actorIcon.transform.localPosition;
                    _actorIcon.transform.localPosition = new Vector3(Mathf.Abs(position.x),position.y,position.z);
                    Vector3 scale = _actorIcon.transform.localScale;
                    _actorIcon.transform.localScale = new Vector3(-Mathf.Abs(scale.x),scale.y,scale.z);
                }
                if(_actorName != null)
                {
                    Vector3 position = _actorName.transform.localPosition;
                    _actorName.transform.localPosition = new Vector3(Mathf.Abs(position.x),position.y,position.z);
                }
                break;

                default:
                break;
        }

        // Text and sprite are set for every camp, while an unknown camp keeps the previous
        // position.
        if(_actorName != null)
        {
            _actorName.text = speak.ActorName;
        }
        if(_actorIcon != null)
        {
            _actorIcon.spriteName = speak.IconName;
        }
        if(_speakLabel != null)
        {
            _speakLabel.text = speak.Speak;
        }
    }
}
