using UnityEngine;

/// <summary>
/// Plays the one-tap upgrade effect: the gain label appears after 2 s, then after 3 s the strengthen page shows
/// the new level and the detail dialog replaces this object.
/// </summary>
public class keyStrongEffectControl : MonoBehaviour {

	[SerializeField]
	private GameObject lable;
	private float nowtime = 0.0f;
	private string GradeMessLable = "KeyStrongtEffect/FramePanel/frame/messes";
	private GameObject effct;
	// Use this for initialization
	void Start () {
		effct = GameObject.Find("t_streng_01");
		// The gain is the last returned step's level minus the stored level, so the keystrong list
		// must not be empty.
		int value = (GameManager.Instance.KeyStrong.keystrong[GameManager.Instance.KeyStrong.keystrong.Count - 1]).lv - GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).equiplv;
		if (GameObject.Find(GradeMessLable) != null) {
			lable = GameObject.Find(GradeMessLable);
			lable.GetComponent<UILabel>().text = "本次强化提升" + value.ToString() + "级！";
		}

		// If the label object is not found and none is set in the inspector, this line throws.
		lable.SetActive(false);
	}
	
	void OnDestroy()
	{
		ClearAll();
		Resources.UnloadUnusedAssets();
	}
	
	void ClearAll()
	{
		lable = null;
		effct = null;
	}
	// The strengthen page takes the steps' result: the last step's level and the coins of all steps; its buttons answer again.
	void KeyStrongResult()
	{
		GameData.PBKeyStrong keyStrong = GameManager.Instance.KeyStrong;
		StrengtPageSetting page = GameObject.Find("StrengtPanel").GetComponent<StrengtPageSetting>();
		GetExcelLocalStruct.GetPBEquipListStructByID(GameManager.Instance.UserInfo.equipOutStruct).equiplv = keyStrong.keystrong[keyStrong.keystrong.Count - 1].lv;
		page.strengtPreCost = 0;
		foreach (GameData.PBKeyStrongStruct strong in keyStrong.keystrong) {
			page.strengtPreCost += strong.coin;
		}
		page.StrengtResult();
		page.ChangeStrengtInfo();
		page.GetComponent<StrengtClickButEvent>().issendMessage = false;
	}

	// Update is called once per frame
	void Update () {
		nowtime += Time.deltaTime;

		if (nowtime >= 2f) {
			if(effct!= null){
				Destroy(effct);
			}
			lable.SetActive(true);
			if(nowtime > 3.0f){
				KeyStrongResult();
				GetExcelLocalStruct.LoadPage("Prefabs/EquipPage/KeyStrongtShowMess","KeyStrongtShowMess");
				Destroy(gameObject);
			}
		}
	}
}
