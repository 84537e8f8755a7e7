/*
 * Drives the fire button's charge display. Init finds or loads the bar animation, two effect
 * prefabs and the full-charge sprite. UpdateSlider then moves and toggles them from a 0–1 progress
 * value, skipping any object that is still null. At full charge it shows the flashing effect and
 * the red sprite, and in first-entry mode a guide prefab as well. Remove and OnDestroy release the
 * loaded effects.
 */
using UnityEngine;

public class ATKControl : MonoBehaviour
{
    private bool isFirstIn;
    private UISprite _fireSP_03;
	private GameObject _fireEffect_02;
	private GameObject _fireEffect_01;
	private GameObject _fireBtn;

    private GameObject FireEffect_02
    {
        get { return _fireEffect_02; }
        set { _fireEffect_02 = value; }
    }

    private GameObject _fireAnimation;

	private float _currentFillAmount;

	void Start()
	{

	}

	public void Init()
	{
		// Every lookup or load is guarded by a null check, so a second Init call reuses what is
		// already held.
		if (_fireAnimation == null)
			_fireAnimation = GameObject.Find("RightBottomPanel/animation");
        //箭矢动画
		if (_fireEffect_02 == null)
		{
			_fireEffect_02 = GameTool.Tool.LoadPrefab("Prefabs/BattleScene/UI/bolangAnimation", "RightBottomPanel/btn_fire");
			_fireEffect_02.transform.localPosition = new Vector3(0, -33f, 0);
			_fireEffect_02.transform.localScale = Vector3.one;
		}
        //文字闪烁
        if (_fireEffect_01 == null)
        {
            _fireEffect_01 = GameTool.Tool.LoadPrefab("Common/JinGu/00_04", "RightBottomPanel/btn_fire");
            _fireEffect_01.transform.localPosition = new Vector3(0, 0, 0);
            _fireEffect_01.transform.localScale = Vector3.one;
            _fireEffect_01.SetActive(false);
        }

        if (_fireSP_03 == null)
            _fireSP_03 = GameObject.Find("RightBottomPanel/fireFullSprite").GetComponent<UISprite>();
	}

    public void Init(bool isFirst,GameObject fire)
    {
        // UpdateSlider and RemoveFireEffect_FirstIn read the flag later, and EnableFire reads the
        // button.
        isFirstIn = isFirst;
        _fireBtn = fire;
        Init();
    }

	public void Remove()
	{
		// Only the two prefabs Init loaded are destroyed; the animation and sprite were found in
		// the scene and stay in place.
		if (_fireEffect_01 != null)
		{
			Destroy(_fireEffect_01);

			_fireEffect_01 = null;
		}

		if (_fireEffect_02 != null)
		{
			Destroy(_fireEffect_02);

			_fireEffect_02 = null;
		}
		
		// Destroying the component runs OnDestroy, which clears the references and unloads unused
		// assets.
		Destroy(this);
	}

    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
		_fireEffect_01 = null;
		_fireEffect_02 = null;
    }

	public void Show(bool show)
	{
	}

	/// <summary>
	/// 界面更新
	/// </summary>
	public void UpdateSlider(float value)
	{
		// Clamps to [0,1] and inverts, so the fill is the part still to charge: value 0.25 gives
		// 0.75, and value 1 gives 0.
		value = value > 1 ? 1 : value;
		value = value < 0 ? 0 : value;

		_currentFillAmount = 1 - value;


		// Positions change before visibility, so an effect being shown already sits at the current
		// height.
		setFireEffectPosition(_currentFillAmount,_fireAnimation);

        // Any fill above 0 means still charging; only exactly 0 counts as full.
        if (_currentFillAmount <= 1 && _currentFillAmount > 0)
        {
            showEffect_full(false);
            showEffect_grow(true);
            showFireFullSprite(false);
        }
        else if (_currentFillAmount == 0)
        {
            showEffect_full(true);
            showEffect_grow(false);
            showFireFullSprite(true);
            // Runs on every full update; AddFireEffect_FirstIn checks for an existing guide before
            // loading one.
            if (isFirstIn)
            {
                AddFireEffect_FirstIn();
            }
        }
	}


    private void showFireFullSprite(bool show)
    {
        if (_fireSP_03 != null) {
            if (show)
            {
                _fireSP_03.spriteName = "jihuo_red";
            }
            else
            {
                _fireSP_03.spriteName = string.Empty;
            }        
        } 
    }

    private void AddFireEffect_FirstIn()
    {
        if (GameObject.Find("RightBottomPanel/btn_fire") != null)
        {
            // The path matches the instance if the loaded copy keeps Unity's "(Clone)" suffix;
            // finding it means the guide is already there, so no second copy is made.
            GameObject _t_xinshouyindao_01 = GameObject.Find("RightBottomPanel/btn_fire/t_xinshouyindao_01(Clone)");
            if (_t_xinshouyindao_01 == null)
            {
                GameObject go = GameTool.Tool.LoadPrefab("Common/ui_3/t_xinshouyindao_01",
                    "RightBottomPanel/btn_fire");
                go.transform.localPosition = Vector3.zero;
            }
        }
    }

    public void RemoveFireEffect_FirstIn()
    {
        if (isFirstIn) {
            GameObject _t_xinshouyindao_01 = GameObject.Find("RightBottomPanel/btn_fire/t_xinshouyindao_01(Clone)");
            if (_t_xinshouyindao_01 != null) {
                Destroy(_t_xinshouyindao_01);
            }    
        }
    }

	private void setFireEffectPosition(float fillAmount)
	{
		float positionY = 0;
		float max = -38f;
		float min = 38f;
		if (fillAmount == 1)
		{
			positionY = max;
		}
		else if (fillAmount == 0)
		{
			positionY = min;
		}
		else
		{
			float percent = 100 / (Mathf.Abs(max) + Mathf.Abs(min));
			positionY = ((1 - fillAmount) * 100 / percent) + max;
		}

		if (_fireEffect_02 != null)
		{
			_fireEffect_02.transform.localPosition = new Vector3(_fireEffect_02.transform.localPosition.x, positionY, 0);
		}

	}

	/// <summary>
	/// Maps fill linearly onto y, from -76 at fill 1 to 0 at fill 0. Percent is 100/76, so y = (1 -
	/// fill) * 76 - 76, and fill 0.75 gives -57.
	/// </summary>
	private void setFireEffectPosition(float fillAmount, GameObject obj)
	{
		float positionY = 0;
		float max = -76f;
		float min = 0f;

		if (fillAmount == 1)
		{
			positionY = max;
		}
		else if (fillAmount == 0)
		{
			positionY = min;
		}
		else
		{
			float percent = 100 / (Mathf.Abs(max) + Mathf.Abs(min));
			positionY = ((1 - fillAmount) * 100 / percent) + max;
		}

		if(obj != null)
		{
            obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, positionY, 0);
		}

        // The wave effect tracks the same height 34 units higher, so -57 becomes -23, and it keeps
        // its own x.
        if(_fireEffect_02 != null)
        {
            _fireEffect_02.transform.localPosition = new Vector3(_fireEffect_02.transform.localPosition.x, positionY + 34f, 0);
        }
	}

	public void showEffect_full(bool active)
	{
		// SetActive is called only when the requested state differs from the current one.
		if (_fireEffect_01 != null && _fireEffect_01.activeSelf != active)
		{
			if (active)
			{
				_fireEffect_01.SetActive(true);
			}
			else
			{
                _fireEffect_01.SetActive(false);
			}
		}
	}

	public void showEffect_grow(bool active)
	{
		if (_fireEffect_02 != null && _fireEffect_02.activeSelf != active)
		{
			if (active)
			{
				_fireEffect_02.SetActive(true);
			}
			else
			{
				_fireEffect_02.SetActive(false);
			}
			
		}
	}

	public void EnableFire(bool enable)
	{
		if (_fireBtn != null)
		{
			_fireBtn.GetComponent<BoxCollider>().enabled = enable;
		}
	}
}
