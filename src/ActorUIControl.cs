/*
 * Manages one hero portrait in the skill bar. It wires the button click, shows or hides three glow
 * effects, swaps the head icon to a gray atlas on death, and maps HP and MP values onto two bar
 * sprites. InitObject should run first; it zeroes the MP bar, hooks the click and hides the
 * effects. The effect properties load their prefab on first read, so every Show_Effect call
 * creates the prefab if it is missing, even when hiding it. HP and MP values in [0,1] use only the
 * 0.5–0.75 band of each sprite's fillAmount.
 */
using UnityEngine;
using System;
using GameTool;
using JalbeRex.Interface;

public class ActorUIControl : MonoBehaviour, IComponent
{
    private Action _action;
    private UIButton _skillButton;
    public bool _isEnablePlay = false;

	//某一个英雄的mpsprite，即这个英雄头像下方的进度条，类型是UISprite类型
	//如果这个值赋空，就没有英雄头像下方的进度条了，即英雄头像下方一层的进度条。
   	public UISprite _mpSprite;
   	public UISprite _hpSprite;
	[SerializeField]
	private UISprite _actorIcon;//主角的图标
    private UIAtlas mHeadIconUIAtlas;//使用的图集
    private Material mGrayMaterial;//使用的一些材质

	public UISprite _backgroundBox;

	public GameObject _blackIcon;

	public BoxCollider _boxCollider;

	public GameObject _hpEffect_redBox;

	public GameObject _mpEffect_yellowBox;

	public GameObject _mpEffect_light;

	public GameObject HpEffect_redBox
	{
		get 
		{
			// The parent path is built from this object's own name, so the prefab is placed under
			// its btn_skill_01 child.
			if (_hpEffect_redBox == null) {
                _hpEffect_redBox = GameTool.Tool.LoadPrefab("Common/ui_4/t_bgui_01_02",name+ "/btn_skill_01");
            }
			return _hpEffect_redBox;
		}
		set { _hpEffect_redBox = value; }
	}

	public GameObject MpEffect_yellowBox
	{
		get 
        {
            if (_mpEffect_yellowBox == null)
            {
                _mpEffect_yellowBox = GameTool.Tool.LoadPrefab("Common/ui_4/t_bgui_01_01", name + "/btn_skill_01");
            }
			return _mpEffect_yellowBox;
		}
        set { _mpEffect_yellowBox = value; }
	}

	public GameObject MpEffect_light
	{
        get
        {
			if (_mpEffect_light == null)
            {
                _mpEffect_light = GameTool.Tool.LoadPrefab("Common/ui_4/t_light_01", name + "/MPPanel");
            }
            return _mpEffect_light;
        }
        set { _mpEffect_light = value; }
	}


    void Start()
    {
    }

    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        _action = null;
        _skillButton = null;
        _backgroundBox = null;

        _blackIcon = null;

        _boxCollider = null;

        _hpEffect_redBox = null;

        _mpEffect_yellowBox = null;

        _mpEffect_light = null;
    }

    public void InitObject()
    {
        MPComponent = 0;
        if (_skillButton == null)
        {
            _skillButton = gameObject.GetComponent<UIButton>();
        }

        // Clicks reach onClickCallBack, which acts only while _isEnablePlay is true.
        EventDelegate.Add(_skillButton.onClick, onClickCallBack);

        Show_Effect_HP_redBox(false);
        Show_Effect_MP_yellowBox(false);
        Show_Effect_MP_light(false);
    }

	public void  GetGrayIconSprite( UISprite sprite,string spriteName  )
	{
        // A gray atlas found in the scene takes priority over the one cached here, so portraits
        // can share one copy.
        GameObject presonHeadYuanAtlas = GameObject.Find("Preson_head_yuan Atlas(Clone)");
        if (presonHeadYuanAtlas != null)
        {
            mHeadIconUIAtlas = presonHeadYuanAtlas.GetComponent<UIAtlas>();
        }
		if(mHeadIconUIAtlas == null)
		{
			//还没有灰度化过的,需要创建新的材质和图集
			UIAtlas sourceAtlas = sprite.atlas;
			// Instantiate on a component copies its whole GameObject. The new material reuses the
			// source texture with a gray shader, so only the colouring differs, and the copy stays
			// cached in mHeadIconUIAtlas.
			mHeadIconUIAtlas = Instantiate(sourceAtlas) as UIAtlas;//拷贝一份新图集
			mGrayMaterial = new Material(Shader.Find("Unlit/Transparent Colored Gray"));
			mGrayMaterial.mainTexture = sourceAtlas.spriteMaterial.mainTexture;
            mHeadIconUIAtlas.spriteMaterial = mGrayMaterial; 		// 设定新图集使用的材质
		}

		// The sprite keeps the given name but now draws from the gray atlas.
		sprite.atlas = mHeadIconUIAtlas;
		sprite.spriteName = spriteName;
	}

    private void onClickCallBack()
    {
        if (_isEnablePlay)
        {
            clickEffect();
            _action();
        }
    }

    private void clickEffect()
    {
    }

    public void RemoveObject()
    {
    }

    public void SetStar(int numb)
    {
    }

    public void SetBackground(string str)
    {
    }

    public void SetState_Die()
    {
        if (_actorIcon != null)
        {
            // Passing the current sprite name keeps the same picture, only grayed.
            GetGrayIconSprite(_actorIcon, _actorIcon.spriteName);
            Show_Effect_HP_redBox(false);
            Show_Effect_MP_light(false);
            Show_Effect_MP_yellowBox(false);
        }
    }

    /// <summary>
    /// 设置技能容器的按钮是否可以被按下
    /// </summary>
    public void SetButtonEnabled(bool enable)
    {
		// Uses Unity's object truth test, so a missing or destroyed collider is skipped.
		if (_boxCollider && _boxCollider.enabled != enable) {
			_boxCollider.enabled = enable;
		}
    }

    public void Show_Effect_HP_redBox(bool isShow)
    {
        if (HpEffect_redBox && isShow != HpEffect_redBox.activeSelf)
        {
            HpEffect_redBox.SetActive(isShow);
        }
    }

    public void Show_Effect_MP_yellowBox(bool isShow)
    {
        if (MpEffect_yellowBox && isShow != MpEffect_yellowBox.activeSelf)
        {
            // Reading MpEffect_yellowBox in the condition has already loaded the prefab, so the
            // field is set by this point.
            _mpEffect_yellowBox.SetActive(isShow);
        }
    }

    public void Show_Effect_MP_light(bool isShow)
    {
        if (MpEffect_light && isShow != MpEffect_light.activeSelf)
        {
            MpEffect_light.SetActive(isShow);
        }
    }

	public void Show_BlackIcon(bool isShow)
	{
		if (_blackIcon&&isShow != _blackIcon.gameObject.activeSelf)
		{
            _blackIcon.gameObject.SetActive(isShow);
		}
	}

    /// <summary>
    /// Maps a value in [0,1] onto the fill band: 0.4 gives 0.4 * 0.25 + 0.5 = 0.6. Inputs are not
    /// clamped, so 1.2 gives 0.8.
    /// </summary>
    private float getSliderValue_new(float value)
    {
        //fillAmount [0.5,0.75]
        return value * 0.25f + 0.5f;
    }

    /// <summary>
    /// Inverse of getSliderValue_new: a fillAmount of 0.6 gives (0.6 - 0.5) / 0.25 = 0.4.
    /// </summary>
    private float getSliderValue_new_2(float value)
    {
        //fillAmount [0.5,0.75]        
        return (value - 0.5f) / 0.25f;
    }

    #region 新进度条设置
    public float HPComponent
    {
        get
        {
            // The getter has no lookup, so the sprite must be assigned, or the setter run once,
            // before reading.
            return getSliderValue_new_2(_hpSprite.fillAmount);
        }
        set
        {
            if (_hpSprite == null)
            {
                // Looks up the bar under this portrait's own container.
                _hpSprite = transform.Find("HPPanel/fg").GetComponent<UISprite>();
            }
            _hpSprite.fillAmount = getSliderValue_new(value);
        }
    }

    public float MPComponent
    {
        get
        {
            return getSliderValue_new_2(_mpSprite.fillAmount);
        }
        set
        {
            if (_mpSprite == null)
            {
                _mpSprite = transform.Find("MPPanel/fg").GetComponent<UISprite>();
            }
            _mpSprite.fillAmount = getSliderValue_new(value);
        }
    }
    #endregion
}
