/*
 * Runs a press-and-hold tooltip: Update polls isPressed, loads one TextProompt page as a child
 * while held, hands it this object's name and destroys it after release.
 */
using UnityEngine;

public class CampAndWeaponSeePageControl : GameBehaviour {

	bool isPressed = false;
	GameObject campAndWeaponSeePage;
	// Use this for initialization
	void Start () 
	{
	
	}

    void OnDestroy()
    {

        campAndWeaponSeePage = null;
    }

	// Update is called once per frame
	void Update () 
	{
		if(isPressed)
		{
			if(campAndWeaponSeePage == null)
			{
				campAndWeaponSeePage  = LoadPrefab("Prefabs/HeroPage/TextProompt",transform);
			
				if(GameObject.Find("HeroContainerPanel") != null)
				{
					// Buttons right of world x 0.5 get the tooltip on their left, the others on
					// their right; the offset is 180 with HeroContainerPanel present, else 140.
					if(transform.position.x>0.5f)
					{
						campAndWeaponSeePage.transform.localPosition = new Vector3(-180,-10,0);
					}
					else
					{
						campAndWeaponSeePage.transform.localPosition = new Vector3(180,-10,0);
					}
				}
				else
				{

				if(transform.position.x>0.5f)
				{
					campAndWeaponSeePage.transform.localPosition = new Vector3(-140,-10,0);
				}
				else
				{
					campAndWeaponSeePage.transform.localPosition = new Vector3(140,-10,0);
				}
				}

				// This object's name must read like "Camp3" or "Weapon4", since
				// CampAndWeaponMessageControl parses it in its Start.
				campAndWeaponSeePage.GetComponent<CampAndWeaponMessageControl>().buttonName = name;
			}
		}
		else
		{
			if(campAndWeaponSeePage!=null)
			{
				GameObject.Destroy(campAndWeaponSeePage);
			}
		}

	}
	//按住的时候显示
	public void OnPressed()
	{
		isPressed = true;
	}
	public void OnReleased()
	{
		isPressed = false;
	}
}
