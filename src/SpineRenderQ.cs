/*
 * Each frame while the update flag is on, writes one render queue value onto the shared material
 * of every renderer on this object and its children.
 */
using UnityEngine;

public class SpineRenderQ : MonoBehaviour {

	[SerializeField]
	public int _spineRenderQueue = 3000;



	public bool _onUpdate=true;

	// Use this for initialization
	void Start () {
	}

	public void Init(int renderQ)
	{
		_onUpdate = true;
		_spineRenderQueue = renderQ; 
	}

	// Update is called once per frame
	void Update () {

		if (_onUpdate) {
			Renderer[] yy;
			// Renderers are looked up again every frame, so children added later also get the
			// queue.
			yy = gameObject.GetComponentsInChildren<Renderer> ();
			foreach (var item in yy) {

				if (item.sharedMaterial != null) {
					
					// Setting the shared material changes the queue for every object using that
					// material.
					item.sharedMaterial.renderQueue = _spineRenderQueue;
				}
			}
		}
	}
}
