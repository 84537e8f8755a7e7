/*
 * Sets the render queue on the shared materials of all child renderers, including this object's
 * own, at Start and, while isUpdata is true, every frame. Because of ExecuteInEditMode, this also
 * runs in the editor and alters the shared material assets there.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SZUIRenderQueue : MonoBehaviour
{
    public int renderQueue = 3011;
    public bool isUpdata = true;
	// Use this for initialization
	void Start () {
        setRendererLevel(renderQueue);
	}
		
	// Update is called once per frame
	void Update () {
        if (isUpdata)
        {
            setRendererLevel(renderQueue);
        }
	}

    public void setRendererLevel(int queue)
    {
        renderQueue = queue;
        Renderer[] renderers = this.gameObject.GetComponentsInChildren<Renderer>();
        foreach (Renderer renderer in renderers)
        {
            if (renderer.sharedMaterial != null)
            {
                renderer.sharedMaterial.renderQueue = queue;
            }
        }
    }
}
