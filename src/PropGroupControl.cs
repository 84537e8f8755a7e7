/*
 * Builds one page of four prop slots from PropPageControl's parallel arrays propRankId and
 * propNum; page index covers entries 4*index to 4*index+3. A slot with a nonzero ID gets the
 * "Prop" prefab, filled through SetPropBaseMessage. A zero ID, or a slot past the end of the
 * array, gets the "Prop 1" placeholder. On the first build of the page equal to startPageNum,
 * slots appear one by one with a scale tween; other pages build all four at once.
 */
using UnityEngine;
using XTool;

public class PropGroupControl : GameBehaviour
{

	/// <summary>
	/// Page number; it must be set before PropGroupMessageControl runs.
	/// </summary>
	[HideInInspector]
		public int index;
		private int num;
		private PropPageControl myControl;
	
		private void Start ()
		{
		}
		
		private void OnDestroy() 
		{ 	
				myControl = null;
				Resources.UnloadUnusedAssets ();
		} 
	public void PropGroupMessageControl ()
		{
				//加载道具框
				for (int i = 0; i < gameObject.transform.childCount; i++) {
						// Destroy is deferred to the end of the frame, so childCount stays stable
						// during this loop.
						Destroy (transform.GetChild (i).gameObject);
				}
				gameObject.name = index.ToString ();
				myControl = GameObject.Find ("PropPanel(Clone)").GetComponent<PropPageControl> ();

				if (index == myControl.startPageNum && myControl.isFrist) {
						// num holds the array position of the slot being built and is shared with
						// DelayCreatProp.
						num = 0 + 4 * index;
						if (myControl.propRankId.Length > num) {
								int ID = myControl.propRankId [num];
								if (ID != 0) {
										int iPropNum = myControl.propNum [num];
										GameObject prop = LoadPrefab ("Prefabs/PropPage/Prop", transform);
										CommonFunctionControl.AddTweenScale (prop, CommonFunctionControl.SurfaceType.Vertical_page);
										prop.transform.localPosition = new Vector3 (-294, -25, 0);
										prop.GetComponent<PropBaseMessageControl> ().SetPropBaseMessage (ID, iPropNum);
										prop.name = ID.ToString ();
								} else {
										GameObject prop = LoadPrefab ("Prefabs/PropPage/Prop 1", transform);
										prop.transform.localPosition = new Vector3 (-294, -25, 0);
										CommonFunctionControl.AddTweenScale (prop, CommonFunctionControl.SurfaceType.Vertical_page);
								}
						} else {
								GameObject prop = LoadPrefab ("Prefabs/PropPage/Prop 1", transform);
								prop.transform.localPosition = new Vector3 (-294, -25, 0);
								CommonFunctionControl.AddTweenScale (prop, CommonFunctionControl.SurfaceType.Vertical_page);
						}
						myControl.isFrist = false;
						// The remaining three slots follow at 0.05 s intervals.
						Invoke ("DelayCreatProp", 0.05f);
				} else {
						for (int i = 0 + 4 * index; i < 4 * (index + 1); i++) {
								if (i < myControl.propRankId.Length) {
										int ID = myControl.propRankId [i];
										
										if (ID != 0) {
												int iPropNum = myControl.propNum [i];
												GameObject prop = LoadPrefab ("Prefabs/PropPage/Prop", transform);
												// x = -294 + slot * 196, so slots 0 to 3 sit at
												// -294, -98, 98 and 294.
												prop.transform.localPosition = new Vector3 (-294 + (i - 4 * index) * 196, -25, 0);
												prop.GetComponent<PropBaseMessageControl> ().SetPropBaseMessage (ID, iPropNum);
												prop.name = ID.ToString ();
										} else {
												GameObject prop = LoadPrefab ("Prefabs/PropPage/Prop 1", transform);
												prop.transform.localPosition = new Vector3 (-294 + (i - 4 * index) * 196, -25, 0);
										}
								} else {
										GameObject prop = LoadPrefab ("Prefabs/PropPage/Prop 1", transform);
										prop.transform.localPosition = new Vector3 (-294 + (i - 4 * index) * 196, -25, 0);
								}
						}
				}

		}

		private void DelayCreatProp ()
		{
				// Advances to the next slot; for index 1, num goes 4, then 5, 6 and 7.
				num++;
				if (myControl.propRankId.Length > num) {
						int ID = myControl.propRankId [num];
						if (ID != 0) {
								int iPropNum = myControl.propNum [num];
								GameObject prop = LoadPrefab ("Prefabs/PropPage/Prop", transform);
								prop.transform.localPosition = new Vector3 (-294 + (num - 4 * index) * 196, -25, 0);
								CommonFunctionControl.AddTweenScale (prop, CommonFunctionControl.SurfaceType.Vertical_page);
								prop.GetComponent<PropBaseMessageControl> ().SetPropBaseMessage (ID, iPropNum);
								prop.name = ID.ToString ();
						} else {
								GameObject prop = LoadPrefab ("Prefabs/PropPage/Prop 1", transform);
								prop.transform.localPosition = new Vector3 (-294 + (num - 4 * index) * 196, -25, 0);
								CommonFunctionControl.AddTweenScale (prop, CommonFunctionControl.SurfaceType.Vertical_page);
						}
				} else {
						GameObject prop = LoadPrefab ("Prefabs/PropPage/Prop 1", transform);
						prop.transform.localPosition = new Vector3 (-294 + (num - 4 * index) * 196, -25, 0);
						CommonFunctionControl.AddTweenScale (prop, CommonFunctionControl.SurfaceType.Vertical_page);
				}
		
				// Stops after the page's last slot: for index 2 the calls build 9, 10 and 11, then
				// stop.
				if (num < 4 * index + 3) {
						Invoke ("DelayCreatProp", 0.05f);
				}
		}
}
