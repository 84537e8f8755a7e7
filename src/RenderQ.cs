using UnityEngine;


/// <summary>
/// Override  renderQueue only is ParticleSytem.
/// </summary>
public class RenderQ : MonoBehaviour {
	[SerializeField]
	/// <summary>
	/// List particlesystem children
	/// </summary>
	private ParticleSystem[] particles;
	[SerializeField]
	private bool OnUpdate=false;
	[SerializeField]
	private bool isDestruct = false;



	[SerializeField]
	/// <summary>
	///  The new render queue.
	/// </summary>
	private int renderQueue = 3000;
	[SerializeField]
	/// <summary>
	/// The original render queue.
	/// </summary>
	private int _OriginalRenderQueue = 3000;






	// Use this for initialization
	void Start () {
	}

	void OnDestroy()
	{
		ClearAll ();
	}

	private void ClearAll()
	{
		particles = null;
	}

	/// <summary>
	/// Inits the script.
	/// </summary>
	/// <param name="renderQ">Render queue.</param>
	/// <param name="isUpdate">If set to <c>true</c>.</param>
	public void Init (int renderQ, bool isUpdate)
	{
		renderQueue = renderQ;
		OnUpdate = isUpdate;
		particles = gameObject.GetComponentsInChildren<ParticleSystem> ();

		// With isUpdate the queue is applied every frame in Update, not once here.
		if (!isUpdate) {
			foreach (var item in particles) {

				if (item.renderer != null) {
					if (item.renderer.sharedMaterial != null) {
						// sharedMaterial edits the material asset itself, so every renderer using
						// it changes too.
						item.renderer.sharedMaterial.renderQueue = renderQueue;
					}
				}
			}
		}


	}


	/// <summary>
	/// Sets the render.
	/// </summary>
	/// <param name="numb">Numb.</param>
	public void SetRender (int numb)
	{
		renderQueue = numb;
		// Has no effect until Init has filled particles, because Update skips a null array.
		OnUpdate = true;

	}

	/// <summary>
	/// Remove this instance.
	/// </summary>
	public void Remove ()
	{

		if (particles != null) {
			foreach (var item in particles) {
				if (item.renderer != null) {
					if (item.renderer.sharedMaterial != null) {
						// Restores the serialized _OriginalRenderQueue, not a value read from the
						// material.
						item.renderer.sharedMaterial.renderQueue = _OriginalRenderQueue;
					}
				}
			}
		}
		Destroy (this);

	}

	// Update is called once per frame
	void Update () {

		if (OnUpdate ) {
			if (particles != null) {
				foreach (var item in particles) {
					if (item.renderer != null) {
						if (item.renderer.sharedMaterial != null) {
							item.renderer.sharedMaterial.renderQueue = renderQueue;
						}
					}
				}
			}
		}
	}
}
