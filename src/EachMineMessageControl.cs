/*
 * Drives one rune mine spot on the rune land page. ControlTheMineMessage fills the spot from mine
 * data: it stores its SignmineList index and deposit index, and sets its icon, collider, red dot,
 * grade colour and selection effect. The click and guide handlers then select the spot by writing
 * into the arrays of the RuneLandPageControl found as RuneLandPanel(Clone). ControlTheMineMessage
 * must run first, because it sets myGameManager and the indexes those handlers read.
 */
using UnityEngine;
using XTool;
using lolprotocol;
using Common.Audio;


public class EachMineMessageControl : GameBehaviour
{
	private int mineIndex, mineIndex_local;
	private bool isSelect;
	private GameManager myGameManager;
	public GameObject effect;
	private GameObject redPoint;

	void Start()
	{

	}
	private void InitGameManager(GameManager manager)
	{
		myGameManager = manager;
	}

	/// <summary>
	/// 场景删除时清空
	/// </summary>
	void OnDestroy()
	{
		XDebug.Log("Clear unused asset");
		// References are dropped before UnloadUnusedAssets, so the effect and other objects they
		// point to are no longer held by this component.
		ClearAll();
		Resources.UnloadUnusedAssets();
	}

	private void ClearAll()
	{
		myGameManager = null;
		redPoint = null;
		effect = null;
	}

	/// <summary>
	/// 点击不同按键加载不同声音
	/// </summary>
	/// <param name="Button">按键</param>
	private void ClickButtonEffect(GameObject Button)
	{
		if (Button == gameObject)
		{
			RuneLandPageControl RuneLandPageControlGameObject = GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>();
			// While a guide page is open at guide step 3, a click only reports guide progress and
			// does not select the spot.
			if ((FunctionGuideControl.guidePage != null) && (FunctionGuideControl.guideStep == 3) && (FunctionGuideControl.guidePage != null))
			{
				RuneLandPageControlGameObject.SendFunctionGuideReq();
			}
			else if (isSelect)
			{
				// Builds the key of the currently selected spot by joining slot num_last and its
				// stored deposit index as text, so slot 2 with deposit 5 gives "25". It is
				// compared with this spot's name to tell a new selection from a repeated one.
				string ID = RuneLandPageControlGameObject.num_last.ToString() + RuneLandPageControlGameObject.index_date[RuneLandPageControlGameObject.num_last].ToString();
				if (ID != gameObject.name)
				{
					GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
					if (RuneLandPageControlGameObject.mineEffect[RuneLandPageControlGameObject.num_last] != null)
					{
						// The slot's previous selection effect is destroyed before the new one is
						// placed, so the old highlight does not stay behind.
						Destroy(RuneLandPageControlGameObject.mineEffect[RuneLandPageControlGameObject.num_last]);
					}
					// The mine's PickTime divided by 1000 becomes the slot's remaining time, so
					// 90000 gives 90.
					RuneLandPageControlGameObject.SurplusTime[RuneLandPageControlGameObject.num_last] = myGameManager.LocalSignMine.SignmineList[mineIndex_local].PickTime / 1000;
					effect = LoadPrefab("Prefabs/RuneLandSystem/MineEffect", gameObject.transform);
					effect.transform.localPosition = Vector3.zero;
					effect.name = "Effect1";
					RuneLandPageControlGameObject.mineEffect[RuneLandPageControlGameObject.num_last] = effect;
					// The slot is passed as num_last + 1, so slot 0 is sent as 1.
					RuneLandPageControlGameObject.ControlOutPutMessage(Button.transform.parent, RuneLandPageControlGameObject.num_last + 1, mineIndex_local, myGameManager.LocalSignMine.SignmineList[mineIndex_local].PickTime / 1000);
					RuneLandPageControlGameObject.outPutIndex[RuneLandPageControlGameObject.num_last] = mineIndex_local;
					// index_date is written last, so the key built above still reflects the
					// previous selection during this click.
					RuneLandPageControlGameObject.index_date[RuneLandPageControlGameObject.num_last] = mineIndex;

				}
				else
				{
					//点击相同的符文矿点后的声音切换
					GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
				}
			}
			else
			{
				GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji2);
			}
		}
	}

	/// <summary>
	/// 引导中实现选自己矿点的功能
	/// </summary>
	public void ControlTheMineMessageWheGuideSelect()
	{
		// Runs the same selection steps as a fresh click in ClickButtonEffect, but skips the
		// guide-step, gained-state and same-spot checks, so the guide can force this spot to be
		// selected.
		RuneLandPageControl RuneLandPageControlGameObject = GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>();
		string ID = RuneLandPageControlGameObject.num_last.ToString() + RuneLandPageControlGameObject.index_date[RuneLandPageControlGameObject.num_last].ToString();
		GameManager.Instance.AudioManager.PlaySoundEffect(AudioName.dianji1);
		if (RuneLandPageControlGameObject.mineEffect[RuneLandPageControlGameObject.num_last] != null)
		{
			Destroy(RuneLandPageControlGameObject.mineEffect[RuneLandPageControlGameObject.num_last]);
		}
		RuneLandPageControlGameObject.SurplusTime[RuneLandPageControlGameObject.num_last] = myGameManager.LocalSignMine.SignmineList[mineIndex_local].PickTime / 1000;
		effect = LoadPrefab("Prefabs/RuneLandSystem/MineEffect", gameObject.transform);
		effect.transform.localPosition = Vector3.zero;
		effect.name = "Effect1";
		RuneLandPageControlGameObject.mineEffect[RuneLandPageControlGameObject.num_last] = effect;
		RuneLandPageControlGameObject.ControlOutPutMessage(gameObject.transform.parent, RuneLandPageControlGameObject.num_last + 1, mineIndex_local, myGameManager.LocalSignMine.SignmineList[mineIndex_local].PickTime / 1000);
		RuneLandPageControlGameObject.outPutIndex[RuneLandPageControlGameObject.num_last] = mineIndex_local;
		RuneLandPageControlGameObject.index_date[RuneLandPageControlGameObject.num_last] = mineIndex;

	}

	private void SetEffectLayer(Transform _effect, int layer)
	{
		for (int i = 0; i < _effect.childCount; i++)
		{
			_effect.GetChild(i).gameObject.layer = 14;
			SetEffectLayer(_effect.GetChild(i), layer);
		}
	}

	private void AddEffectComponent(GameObject _effect, int depth)
	{
		_effect.AddComponent("SZUIRenderQueue");
		_effect.GetComponent<SZUIRenderQueue>().renderQueue = depth;
		for (int i = 0; i < _effect.transform.childCount; i++)
		{
			_effect.transform.GetChild(i).gameObject.AddComponent("SZUIRenderQueue");
			_effect.transform.GetChild(i).GetComponent<SZUIRenderQueue>().renderQueue = depth;
			AddEffectComponent(_effect.transform.GetChild(i).gameObject, depth);
		}
	}
	/// <summary>
	/// 控制矿点的显示
	/// </summary>
	/// <param name="num">矿床数</param>
	/// <param name="isClick">是否击中矿点</param>
	/// <param name="isGain">是否符文已经被挖走</param>
	/// <param name="icon">矿点icon</param>
	/// <param name="index">对应矿点数组序号</param>
	/// <param name="index_data">对应矿床数组序号</param>
	public void ControlTheMineMessage(int num, bool isClick, bool isGain, string icon, int quality, int index, int index_data)
	{
		InitGameManager(GameManager.Instance);
		mineIndex_local = index;
		mineIndex = index_data;
		isSelect = !isGain;
		Color[] color = new Color[] { new Color(242 / 255f, 242 / 255f, 230 / 255f, 1), new Color(196 / 255f, 1, 0 / 255f, 1), new Color(56 / 255f, 207 / 255f, 1, 1), new Color(255 / 255f, 132 / 255f, 0, 1) };
		if (redPoint == null)
		{
			redPoint = transform.Find("redPoint").gameObject;
		}

		// A gained mine shows the hui_ prefixed icon, so icon "a" becomes "hui_a", and its
		// collider is turned off so it cannot be clicked.
		if (isGain)
		{
			gameObject.GetComponent<UISprite>().spriteName = "hui_" + icon;
			gameObject.GetComponent<BoxCollider>().enabled = false;
			redPoint.SetActive(false);
		}
		else
		{
			gameObject.GetComponent<UISprite>().spriteName = icon;
			gameObject.GetComponent<BoxCollider>().enabled = true;
			// The red dot appears only while the rune land exploit count is below
			// CommonFunctionControl.exploitMax.
			if (myGameManager.RuneLandInfo.exploitNum < CommonFunctionControl.exploitMax)
			{
				redPoint.SetActive(true);
			}
			else
			{
				redPoint.SetActive(false);
			}
		}
		// quality picks one of four colours for values 1 to 4. Quality 3 uses color[2], and a
		// value outside 1 to 4 throws an index error.
		transform.FindChild("Grade").GetComponent<UISprite>().color = color[(quality - 1)];
		RuneLandPageControl RuneLandPageControlGameObject = GameObject.Find("RuneLandPanel(Clone)").GetComponent<RuneLandPageControl>();
		// When isClick is set, slot num gets the remaining time and a new effect. The effect
		// previously stored for that slot, which may sit on another spot, is destroyed and
		// replaced.
		if (isClick)
		{
			RuneLandPageControlGameObject.SurplusTime[num] = myGameManager.LocalSignMine.SignmineList[mineIndex_local].PickTime / 1000;
			effect = LoadPrefab("Prefabs/RuneLandSystem/MineEffect", transform);
			effect.transform.localPosition = Vector3.zero;
			effect.name = "Effect1";
			if (RuneLandPageControlGameObject.mineEffect[num] != null)
			{
				Destroy(RuneLandPageControlGameObject.mineEffect[num]);
			}
			RuneLandPageControlGameObject.mineEffect[num] = effect;
		}
		else
		{
			//清除相应编号的特效
			if (transform.FindChild("Effect1") != null)
			{
				// Destroys the "Effect1" child just found under this spot.
				Destroy(transform.FindChild("Effect1").gameObject);
			}
			effect = null;
		}
	}
}
