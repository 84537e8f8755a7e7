/*
 * Stretches a UI hierarchy horizontally to fit screens whose aspect differs from the 1024×614
 * design size. Awake computes per-axis scale factors and their ratio Multiple, then sorts direct
 * children into background panels and item panels by name. Start applies the ratio only when it
 * differs from 1 by more than 0.01. Backgrounds are stretched along x. Items get their x position
 * scaled and are shrunk uniformly on relatively narrower screens. Scroll views under the hero and
 * checkpoint panels take a separate path that also resizes their clip region.
 */
using UnityEngine;
using System.Collections.Generic;

public class Adapter : MonoBehaviour {

	/// <summary>
	/// Per-axis screen-to-design ratios; e.g. a 2048×1536 screen gives ScaleX = 2 and ScaleY ≈
	/// 2.5016.
	/// </summary>
	public float ScaleX,ScaleY;
	/// <summary>
	/// ScaleX / ScaleY; for the 2048×1536 case about 0.7995, so horizontal sizes and positions
	/// shrink to roughly 80%.
	/// </summary>
	public float Multiple;

	public List<GameObject> _adapterItemssList = new List<GameObject>();
	public List<GameObject> _adapterBGList = new List<GameObject>();

	/// <summary>
	/// Set in Start; while false every adapter method leaves transforms untouched.
	/// </summary>
	public bool _isAdjust = false;
	/// <summary>
	/// Static copy of the Multiple computed in Awake, readable without a reference to this
	/// component.
	/// </summary>
	public static float _Multiple;

	public float resolutionWidth=1024;
	public float resolutionHeight=614;

	void Awake () {
		ScaleX = (float)Screen.width / resolutionWidth;
		ScaleY = (float)Screen.height / resolutionHeight;
		Multiple = (float)ScaleX/ScaleY;
		_Multiple = Multiple;
		// The lists are filled in Awake, so entries added through adapterBackground or adapterItem
		// before Start are processed along with them.
		CreatAdaptList();
	}

	void Start () {
		// Screens within 1% of the design aspect keep their layout; 0.7995 is well outside that
		// tolerance.
		if(Mathf.Abs(Multiple-1)>0.01)
		{
			_isAdjust = true;
		}

		for (int i = 0; i < _adapterItemssList.Count; i++)
		{
			ItemAdapter(_adapterItemssList[i]);
		}

		for (int i = 0; i < _adapterBGList.Count; i++)
		{
			BackgroundAdapter(_adapterBGList[i]);
		}
	}

	/// <summary>
	/// Raises the destroy event.
	/// </summary>
	void OnDestroy(){
		ClearAll ();
	}

	/// <summary>
	/// destroy all of objects.
	/// </summary>
	private void ClearAll(){
		_adapterItemssList = null;
		_adapterBGList = null;
	}

	/// <summary>
	/// Registers a scene object found by name as a background; it is only adapted if added before
	/// Start runs, and a missing object only logs an error.
	/// </summary>
	public void adapterBackground(string name)
	{
		GameObject go = GameObject.Find (name);
		if (go != null)
		{
			_adapterBGList.Add (go);
		}
		else
		{
			Debug.LogError ("没有找到:" + name);  
		}
	}

	/// <summary>
	/// Item counterpart of adapterBackground, with the same lookup and timing rules.
	/// </summary>
	public void adapterItem(string name)
	{
		GameObject go = GameObject.Find (name);
		if (go != null) 
		{
			_adapterItemssList.Add (go);
		}else{
			Debug.LogError ("没有找到:" + name);  
		}
	}

	void CreatAdaptList()
	{
		for(int i=0;i<transform.childCount;i++)
		{
			// Children with exactly these names are backgrounds; every other direct child is an
			// item panel.
			if((transform.GetChild(i).name=="BGPanel")||(transform.GetChild(i).name=="BackgroundPanel")||(transform.GetChild(i).name=="BG1")||(transform.GetChild(i).name=="BG2")||(transform.GetChild(i).name=="dark_bg"))
			{
				_adapterBGList.Add(transform.GetChild(i).gameObject);
			}else{
				_adapterItemssList.Add(transform.GetChild(i).gameObject);
			}
		}
	}

	//背景适配
	public void BackgroundAdapter(GameObject _ground)
	{
		if(_isAdjust&&_ground.transform.childCount>0)
		{
			for(int i=0;i<_ground.transform.childCount;i++)
			{
				Transform trans = _ground.transform.GetChild(i);
				// x scale and x position are multiplied by Multiple while y and z scale are reset
				// to 1, discarding any earlier y/z scaling of these children.
				_ground.transform.GetChild(i).localScale = new Vector3(Multiple*trans.localScale.x, 1, 1);
				_ground.transform.GetChild(i).localPosition = new Vector3(Multiple*trans.localPosition.x, trans.localPosition.y, trans.localPosition.z);

			}
		}
	}

	//UI子panel适配
	public void ItemAdapter(GameObject _item)
	{
		if(_isAdjust&&_item.transform.childCount>0)
		{
			for(int i=0;i<_item.transform.childCount;i++)
			{
				//heroPanel特殊处理
				if(_item.transform.GetChild(i).GetComponent<UIScrollView>()!=null)
				{
					// Only scroll views whose item sits under one of these cloned panels take the
					// special path; other scroll views fall through to AdapterGeneralItem.
					if(_item.transform.parent.name=="HeroPanel(Clone)"||_item.transform.parent.name=="CheckPointPanel(Clone)")
					{
						_item.transform.GetChild(i).localPosition=Vector3.zero;
						if(_item.transform.parent.name=="HeroPanel(Clone)")
						{
							// HeroPanel passes true so children with a BoxCollider also get their
							// x positions scaled.
							AdapterHeroPageScrollview(_item.transform.GetChild(i), true);
						}else{
							AdapterHeroPageScrollview(_item.transform.GetChild(i), false);
						}
						// Skips the general adaptation so the scroll view is not scaled a second
						// time.
						continue;
					}
				}
				AdapterGeneralItem(_item.transform.GetChild(i));
			}
		}
	}

	/// <summary>
	/// 普通Item的适配
	/// </summary>
	/// <param name="_child">_child.</param>
	private void AdapterGeneralItem(Transform _child){
		// Uniform scaling only happens when Multiple < 1; with 0.7995 a child of scale 1 becomes
		// 0.7995 on every axis and x = 100 moves to about 80. Wider screens only spread x
		// positions.
		if(ScaleX<ScaleY)
		{
			_child.localScale=Multiple*_child.localScale;
		}
		_child.localPosition=new Vector3(Multiple*_child.localPosition.x,_child.localPosition.y,_child.localPosition.z);
	}

	/// <summary>
	/// 人物界面需要特殊处理
	/// </summary>
	/// <param name="parent">Parent.</param>
	/// <param name="isChange">If set to <c>true</c> is change.</param>
	private void AdapterHeroPageScrollview(Transform parent, bool isChange)
	{
		// Clip offset x and position x and z are zeroed so the scroll view is centered before its
		// clip region is rebuilt.
		Vector2 offset = parent.GetComponent<UIPanel>().clipOffset;
		offset.x = 0;
		parent.localPosition = new Vector3(0, parent.localPosition.y, 0);
		parent.GetComponent<UIPanel>().clipOffset = offset;

		// Takes the current final clip region, recenters it at 0,0 and multiplies its width (z) by
		// Multiple, then writes it back as the base region; the height (w) is kept.
		Vector4 temprg = parent.GetComponent<UIPanel>().finalClipRegion;
		temprg.x = 0;
		temprg.y = 0;
		temprg.z *= Multiple;
		parent.GetComponent<UIPanel>().baseClipRegion = temprg;

		for (int i = 0; i < parent.childCount; i++) {
			// "Ground1" is handled as the scroll view's background strip; every other child counts
			// as content.
			if(parent.GetChild (i).name != "Ground1")
			{
				if(isChange)
				{
					if (parent.GetChild(i).GetComponent<BoxCollider>()) {
						parent.GetChild(i).localPosition = new Vector3(parent.GetChild(i).localPosition.x * Multiple, parent.GetChild(i).localPosition.y, parent.GetChild(i).localPosition.z);
					}
				}

				if(ScaleX<ScaleY)
				{
					parent.GetChild(i).localScale=Multiple*parent.GetChild(i).localScale;
				}
			}else{
				//UIScrollBar分段滑动
				if(GameObject.Find("Scroll Bar")!=null)
				{
					// Sets the bar to 1 − Multiple, about 0.2 for Multiple 0.7995; the bar is
					// found globally by name, so any active object called "Scroll Bar" is
					// affected.
					GameObject.Find("Scroll Bar").GetComponent<UIScrollBar>().value = 1f-Multiple;
				}
				parent.GetChild(i).localScale = new Vector3(Multiple*parent.GetChild(i).localScale.x,1,1);
				parent.GetChild(i).localPosition = new Vector3(Multiple*parent.GetChild(i).localPosition.x,parent.GetChild(i).localPosition.y,parent.GetChild(i).localPosition.z);
			}
		}
	}
}
