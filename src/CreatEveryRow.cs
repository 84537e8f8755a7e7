using UnityEngine;

public class CreatEveryRow : GameBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Icons sit 110 units apart, starting at x = -220, so five slots span -220 to 220. A zero id
	/// skips its icon but keeps its slot, which leaves a gap.
	/// </summary>
	public void CreatEveryHeadControl(int[] id){
						for (int i=0; i<id.Length; i++) {
						if (id [i] != 0) {
								// The instance is named "Head(Clone)", which CreatHeadControl's
								// click handler matches on.
								GameObject TheHead = LoadPrefab ("Prefabs/HeroPage/Head", this.transform);
								TheHead.transform.localPosition = new Vector3 (-220 + i * 110, 0, 0);
								TheHead.GetComponent<CreatHeadControl> ().CreatHeadMessage (id [i]);
						}
				}
	}
}
