/*
 * Fills the tooltip's child label from buttonName, which CampAndWeaponSeePageControl sets right
 * after loading this prefab, before Start runs.
 */
using UnityEngine;

public class CampAndWeaponMessageControl : MonoBehaviour 
{
	public string buttonName = "";
	string[] CampType = {"德玛西亚","诺克萨斯","约德尔城","皮特沃夫","艾欧尼亚","比尔吉沃特","祖安","弗雷尔卓德"};
	string[] WeaponType = {"无","刀剑","","法杖","弓弩","枪械","斧头","枪戟"};
	// Use this for initialization
	void Start () 
	{
		ControlThePageContent();
	}

    void OnDestroy()
    {
        CampType = null;
        WeaponType = null;
    }

	void ControlThePageContent()
	{
		if(buttonName.Contains("Camp"))
		{
			// Camp names are 1-based, so "Camp3" reads CampType[2]; weapon names index directly,
			// so "Weapon4" reads WeaponType[4].
			int a = int.Parse(buttonName.Substring(4));
			GetComponentInChildren<UILabel>().text = "所属于"+CampType[a-1]+"的英雄";
		}
		else if(buttonName.Contains("Weapon"))
		{
			int a = int.Parse(buttonName.Substring(6));
			GetComponentInChildren<UILabel>().text = "这是一个"+WeaponType[a]+"系的英雄";
		}
	}
}
