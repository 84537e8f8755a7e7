/*
 * Holds temporary scene objects under one persistent GameObject. Init must run before Add, which
 * reparents each object here and resets its transform. ClearObjectList and RemoveSelf destroy
 * everything held.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 池类,用于存储场景中的临时对象
/// Add(go)增加一个临时对象到池
/// Remove(go)删除池中一个临时对象
/// RemoveSelf() 删除怀有自身的临时对象
/// </summary>
public class MyPool : MonoBehaviour
{
	private List<GameObject> _objectList;

	void Start()
	{
	}

	public void Init()
	{
		DontDestroyOnLoad(gameObject);

		if (_objectList != null)
		{
			ClearObjectList();
		}
		// Calling Init again destroys the objects already held before starting a new empty list.
		_objectList = new List<GameObject>();
	}

	/// <summary>
	/// 增加一个临时对象到池
	/// </summary>
	public void Add(GameObject obj)
	{
		if (obj != null)
		{
			resetObject(obj);
			_objectList.Add(obj);
		}
	}

	/// <summary>
	/// 删除池中一个临时对象
	/// </summary>
	public void Remove(GameObject obj)
	{
		if (obj != null)
		{
			// Only drops the reference; the object itself is not destroyed.
			_objectList.Remove(obj);
		}
	}

	/// <summary>
	/// 删除池怀有的临时对象
	/// </summary>
	public void RemoveSelf()
	{
		ClearObjectList();
		_objectList = null;
	}

	public void ClearObjectList()
	{
		if (_objectList != null)
		{
			// Walks backwards so that removals do not shift the entries still to be visited.
			for (int i = _objectList.Count - 1; i >= 0; i--)
			{
				GameObject go = _objectList[i];
				_objectList.Remove(go);
				Destroy(go);
			}
		}
	}

	private void resetObject(GameObject obj)
	{
		obj.transform.parent = transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.transform.localRotation = Quaternion.Euler(Vector3.zero);
	}

	void OnDestroy()
	{
		RemoveSelf();
	}
}
