/*
 * Builds a row of item views under this object, one per combine-data entry. The first entry's Flag
 * picks the prefab for the whole row, with 5 selecting the sign prefab. Each view gets the
 * caller's click handler and is filled in by its ChipPieceItem with the given atlas.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChipItemGroupControl : MonoBehaviour {

    public void InitChipItemInGroup (List<ChipCombineData> chipDataList,UIAtlas atlas,UIEventListener.VoidDelegate onClickCallback) {
        if (chipDataList != null) {
            GameObject prefab = Resources.Load ("Prefabs/ChipPage/ChipItem",typeof(GameObject)) as GameObject;
            if (chipDataList[0].Flag == 5) {
                prefab = Resources.Load ("Prefabs/ChipPage/SignItem",typeof(GameObject)) as GameObject;
            }
            for (int i = 0, imax = chipDataList.Count; i < imax; i++) {
                GameObject obj = NGUITools.AddChild (gameObject,prefab);
                obj.name = chipDataList[i].itemID.ToString ();
            
                obj.transform.localScale = Vector3.one;
                obj.transform.localRotation = Quaternion.Euler (Vector3.zero);
                // Items sit 128 units apart starting at x = -320, so entry 0 is at -320 and entry
                // 5 at 320.
                obj.transform.localPosition = new Vector3 (-320f + i * 128f,0f,0);

                UIEventListener.Get (obj).onClick = onClickCallback;
                obj.GetComponent<ChipPieceItem>().InitItemUI(chipDataList[i],atlas);
            }
        }
    }
}
