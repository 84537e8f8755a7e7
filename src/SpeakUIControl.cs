/*
 * Plays a two-sided drama dialogue on the IntroducePanel UI, one line per click. InitObject copies
 * ten left and right dialogue strings from a PBDramaProperty into speakArray. It then finds and
 * caches the panel's icon, name and speech widgets, shows the first non-empty line, and routes
 * clicks on the Base1 object to handleButtonEvent. _speakNumber is the shared cursor: initTalk and
 * handleButtonEvent both skip empty entries, show a line through showSpeakUI and advance the
 * cursor. showSpeakUI picks the side from the cursor's parity, and once the cursor reaches the end
 * of the array a click raises onSpeak.
 */
using UnityEngine;
using System.Collections.Generic;
using JalbeRex.Interface;
using JalbeRex;
using BattleSystem;
using GameData;
public class SpeakUIControl:GameBehaviour,IComponent
{
    public delegate void OnSpeakFinish(SpeakUIControl uiControl);
    public event OnSpeakFinish onSpeak;

    [SerializeField] private UILabel _speakLabel;
    [SerializeField] private UILabel _actorName;
    [SerializeField] private UISprite _actorIcon;

    private Camp _camp;
    private int _speakNumber = 0;
    private PBDramaProperty _dramaProperty;
    private string _heroName;
    private string _heroIconName;
    private string _heroIconName1;
    private string _enemyName;
    private string _enemyIconName;
    private string _enemyIconName1;
    private GameObject _iconObject;
    private GameObject _iconObject1;
    private GameObject _nameObject;
    private Vector3 _heroIconPosition;
    private Vector3 _heroIconScale;
    private Vector3 _heroNamePosition;

    private string next_btn_path = "IntroducePanel/Next";
    /// <summary>
    /// Ten fixed slots; initSpeakArray fills them so that even indices hold left dialogue and odd
    /// indices hold right dialogue.
    /// </summary>
    private string[] speakArray = new string[10];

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
        _dramaProperty = null;
        _iconObject = null;
        _iconObject1 = null;
        _nameObject = null;
    }

    public void InitObject()
    {
        // Default setup: fixed actor name and icon strings, the enemy camp, and the first entry of
        // GameManager.Instance.LocalDrama.DramaList.
        InitObject("1","p1001",Camp.Enemy,GameManager.Instance.LocalDrama.DramaList[0]);
    }

    public void InitObject(string actorName,string actorIconName,Camp camp,PBDramaProperty property)
    {
        // The steps must run in this order: the array, the cached widgets, the hero name and icon
        // and _dramaProperty all have to be in place before initTalk shows a line, because odd
        // lines read _dramaProperty.
        initSpeakArray(property);
        initUIwithCamp(camp);
        _heroName = actorName;
        _heroIconName = actorIconName;
        _dramaProperty = property;
        initTalk();
        GameObject bg = GameObject.Find("IntroducePanel/Base1");
        // Plain assignment replaces any earlier click handler, so calling InitObject again does
        // not stack handlers.
        UIEventListener.Get(bg).onClick = handleButtonEvent;
    }

    public void InitObject(List<SpeakStruct> speakList)
    {}

    /// <summary>
    /// Recurses depth-first over every descendant and gives each one layer 14.
    /// </summary>
    private void SetEffectLayer(Transform _effect,int layer)
	{
		for(int i=0;i<_effect.childCount;i++)
		{
			_effect.GetChild(i).gameObject.layer = 14;
			SetEffectLayer(_effect.GetChild(i),layer);
		}
	}

    private void AddEffect()
	{
		//continue
		if(GameObject.Find("Effect1") == null)
		{
			// Each new instance is renamed to the name that the Find check searches for, so repeat
			// calls don't add duplicates.
			GameObject continue_effect_1 = LoadPrefab("Common/ui_2/t_dietu_10_01",GameObject.Find(next_btn_path).transform);
			continue_effect_1.layer = 14;
			continue_effect_1.transform.localPosition = new Vector3(0,-20,0);
			continue_effect_1.name = "Effect1";
			
			SetEffectLayer(continue_effect_1.transform,14);
		}
		
		if(GameObject.Find("Effect2") == null)
		{
			GameObject continue_effect_2 = LoadPrefab("Common/ui_2/t_dietu_10_02",GameObject.Find(next_btn_path).transform);
			continue_effect_2.layer = 14;
			continue_effect_2.transform.localPosition = Vector3.zero;
			continue_effect_2.name = "Effect2";

			SetEffectLayer(continue_effect_2.transform,14);
		}
	}

    private void initTalk()
    {
        // If every entry from the cursor onward is empty, the recursion reaches 10 and returns
        // without showing anything.
        if (_speakNumber >= speakArray.Length)
        {
            return;
        }
        Debug.Log(_speakNumber);
        string speak = speakArray[_speakNumber];
        if(speak != string.Empty)
        {
            showSpeakUI(_heroName,_heroIconName,speak);
        }
        else
        {
            // Skips an empty entry by advancing and retrying, so the first line shown is the first
            // non-empty one.
            _speakNumber++;
            initTalk();
            return;
        }

        // Leaves the cursor one past the line just shown, which is where the next click continues.
        _speakNumber++;
    }

    private void initSpeakArray(PBDramaProperty property)
    {
        speakArray[0] = property.LeftDialogue1;
        speakArray[1] = property.RightDialogue1;
        speakArray[2] = property.LeftDialogue2;
        speakArray[3] = property.RightDialogue2;
        speakArray[4] = property.LeftDialogue3;
        speakArray[5] = property.RightDialogue3;
        speakArray[6] = property.LeftDialogue4;
        speakArray[7] = property.RightDialogue4;
        speakArray[8] = property.LeftDialogue5;
        speakArray[9] = property.RightDialogue5;
    }

    /// <summary>
    /// The hero camp restores the layout found at first lookup, and the enemy camp mirrors it on x.
    /// Each call therefore sets the side instead of swapping it.
    /// </summary>
    private void initUIwithCamp(Camp camp)
    {
        // Each widget is looked up once and then cached; the icon position and scale and the name
        // position are captured on that first lookup and serve as the reference for both sides.
        if(_iconObject == null)
        {
            _iconObject = GameObject.Find("IntroducePanel/Hero");
            _heroIconPosition = _iconObject.transform.localPosition;
            _heroIconScale = _iconObject.transform.localScale;
        }
        if(_iconObject1 == null)
        {
            _iconObject1 = GameObject.Find("IntroducePanel/Hero/HeroBase");
        }

        if(_nameObject == null)
        {
            _nameObject = GameObject.Find("IntroducePanel/Name");
            _heroNamePosition = _nameObject.transform.localPosition;
        }

        switch(camp)
        {
            case Camp.Hero:
                _iconObject.transform.localPosition = _heroIconPosition;
                _iconObject.transform.localScale = _heroIconScale;

                _nameObject.transform.localPosition = _heroNamePosition;
            break;

            case Camp.Enemy:
                Vector3 position = _heroIconPosition;
                _iconObject.transform.localPosition = new Vector3(-position.x,position.y,position.z);
                Vector3 scale = _heroIconScale;
                _iconObject.transform.localScale = new Vector3(-scale.x,scale.y,scale.z);

                Vector3 nameposition = _heroNamePosition;
                _nameObject.transform.localPosition = new Vector3(-nameposition.x,nameposition.y,nameposition.z);
            break;

            default:
            break;
        }

        if(_speakLabel == null)
        {
            _speakLabel = GameObject.Find("IntroducePanel/Speak").GetComponent<UILabel>();
        }

        if(_actorName == null)
        {
            _actorName = _nameObject.GetComponent<UILabel>();
        }

        if(_actorIcon == null)
        {
            _actorIcon = _iconObject.GetComponent<UISprite>();
        }
    }

    private void handleButtonEvent(GameObject obj)
    {
        switch (obj.name)
        {
            case "Base1":
            Debug.Log("number:"+_speakNumber+"length:"+speakArray.Length);
            // Reaching the end raises onSpeak and returns without advancing, so each later click
            // raises it again.
            if (_speakNumber >= speakArray.Length)
            {
                onSpeak(this);    
                return;
            }
            if (_speakNumber < speakArray.Length)
            {
                string speak = speakArray[_speakNumber];
                if(speak != string.Empty)
                {
                    showSpeakUI(_heroName,_heroIconName,speak);
                }
                else
                {
                    // Empty entries are skipped recursively within the same click, so one click
                    // lands either on a non-empty line or on the end.
                    _speakNumber++;
                    handleButtonEvent(obj);
                    return;
                }
            }
            _speakNumber++;
            break;
        }
    }

    private void showSpeakUI(string name,string iconName,string msg)
    {
        // The side follows the cursor's parity before the cursor is advanced. Index 0
        // (LeftDialogue1) shows the hero side with _heroName and _heroIconName, and index 1
        // (RightDialogue1) shows the enemy side with the property's Speak and Icon.
        if(_speakNumber % 2 == 0)
        {
            initUIwithCamp(Camp.Hero);
            _actorName.text = _heroName;
            _actorIcon.spriteName = _heroIconName;
        }
        else
        {
            initUIwithCamp(Camp.Enemy);
            _actorName.text = _dramaProperty.Speak;
            _actorIcon.spriteName = _dramaProperty.Icon;
        }

        // An empty message leaves the previous text in the label, while the name and icon still
        // change.
        if (msg != string.Empty)
        {
            _speakLabel.text = msg;
        }
    }

    public void RemoveObject()
    {}
}
