/*
 * Fills one page of four equipment slots under this object. CreatEquipItem destroys existing
 * children, fetches the page settings and click handler from EquipPanel, loads the filled and
 * empty prefabs, then lays out entries index*4 to index*4+3 of list, using the empty prefab past
 * the list's end. On page 0, when the page settings request an effect, a coroutine builds the
 * slots one by one with a scale tween and clears that flag. list and index must be set before
 * CreatEquipItem is called.
 */
using UnityEngine;
using System.Collections;
using GameData;
using System.Collections.Generic;


public class EquipGrounpControl : MonoBehaviour
{
	#region 初始化变量
	/// <summary>
	/// 装备列表
	/// </summary>
	public List<PBEquipListStruct> list;
	/// <summary>
	/// 页码
	/// </summary>
	public int index;
	/// <summary>
	/// 装备item
	/// </summary>
	private GameObject equipItem;
	/// <summary>
	/// 空的item
	/// </summary>
	private GameObject equipItemEmpty;
	/// <summary>
	/// 装备列表总数
	/// </summary>
	private int equiplistCout;
	/// <summary>
	/// 装备页面设置引用
	/// </summary>
	private EquipPageSetting myequipPage;
	/// <summary>
	/// 按钮监听事件
	/// </summary>
	private EquipClickButEvent myButControl;
	#endregion	
	#region 清理资源
	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	private void OnDestroy()
	{
		ClearAll();
		// Releases the loaded prefabs once the references above are cleared, along with any other
		// assets no longer referenced.
		Resources.UnloadUnusedAssets();
	}
	/// <summary>
	/// Clears all.
	/// </summary>
	private void ClearAll()
	{
		equipItem=null;
		equipItemEmpty=null;
		myequipPage=null;
		myButControl=null;
	}
	#endregion
	

	/// <summary>
	/// 装备生成（分页）
	/// </summary>
	public void CreatEquipItem()
	{
		if(this.transform.childCount>0)
		{	
			for(int i=0;i<this.transform.childCount;i++)
			{
				Destroy(this.transform.GetChild(i).gameObject);
			}
		}

		// Both lookups require an active object named EquipPanel carrying these components;
		// otherwise a null reference follows.
		myequipPage=GameObject.Find("EquipPanel").GetComponent<EquipPageSetting>();
		myButControl=GameObject.Find("EquipPanel").GetComponent<EquipClickButEvent>();
		
		equiplistCout=list.Count;
		equipItem=Resources.Load("Prefabs/EquipPage/equip1",typeof(GameObject)) as GameObject;
		
		equipItemEmpty=Resources.Load("Prefabs/EquipPage/emptyItem",typeof(GameObject)) as GameObject;

		if(index==0)
		{
			if(myequipPage.isAddEffect)
			{
				StartCoroutine("WaitTimeCreate");
				// Clearing the flag makes later builds use the plain layout until the page
				// settings set it again.
				myequipPage.isAddEffect=false;	
			}
			else
				NormalCreat();	
			
		}
		else
			NormalCreat();
		
	}
	
	
	/// <summary>
	/// 正常创建
	/// </summary>
	private void NormalCreat()
	{
		int startX=-291;
		index=Mathf.Max(0,index);
		// Page 2, for example, covers list entries 8 through 11.
		int startIndex=index*4;
		
		for (int i=startIndex;i<startIndex+4;i++)
		{	
			GameObject equipitem;
			if(i<equiplistCout)
			{
				equipitem=Instantiate(equipItem) as GameObject;
				equipitem.name="equip" + (i+1);
				
				myequipPage.EquipIDByButName.Add(equipitem,list[i].id);
				
				UIEventListener.Get(equipitem).onClick=myButControl.ListenerButEvent;
				myequipPage.SetEquipItemsContents(equipitem, list[i]);
				
			}
			else
			{
				
				equipitem = Instantiate(equipItemEmpty) as GameObject;
				
			}
			equipitem.transform.parent = this.transform;
			
			// Slots sit 194 units apart from -291, giving x positions -291, -97, 97 and 291
			// centred on the parent.
			equipitem.transform.localPosition =new Vector3(startX + (i - startIndex) * 194, -22, 0);
			
			equipitem.transform.localScale =Vector3.one;
			

		}
	}
	
	
	/// <summary>
	/// 等待创建
	/// </summary>
	/// <returns>The time create.</returns>
	IEnumerator WaitTimeCreate()
	{
		int startX=-291;
		int startIndex=index*4;
		for (int i=startIndex;i<startIndex+4;i++)
		{	
			GameObject equipitem;
			if(i<equiplistCout)
			{
				equipitem=Instantiate(equipItem) as GameObject;
				equipitem.name="equip" + (i+1);
				
				myequipPage.EquipIDByButName.Add(equipitem,list[i].id);
				
				UIEventListener.Get(equipitem).onClick=myButControl.ListenerButEvent;
				myequipPage.SetEquipItemsContents(equipitem, list[i]);
			}
			else
			{
				equipitem = Instantiate(equipItemEmpty) as GameObject;
				
			}
			CommonFunctionControl.AddTweenScale(equipitem,CommonFunctionControl.SurfaceType.Vertical_page);

			equipitem.transform.parent = this.transform;
			
			equipitem.transform.localPosition =new Vector3(startX + (i - startIndex) * 194, -22, 0);
			
			equipitem.transform.localScale =Vector3.one;
			
			
			// Pauses 0.02 seconds so each slot appears and tweens after the previous one.
			yield return new WaitForSeconds(0.02f);
		}
		yield return 0;
	}
}
