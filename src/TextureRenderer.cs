/*
 * At start, sets the render queue on the shared material of every Renderer on this object and its
 * children to renderQueue, which is 9000 by default.
 */
using UnityEngine;

public class TextureRenderer : MonoBehaviour
{
    [SerializeField]
    private Renderer[] Renderers;

    [SerializeField]
    private int renderQueue = 9000;

    void Start()
    {
        Renderers = gameObject.GetComponentsInChildren<Renderer>();
        if (Renderers != null && Renderers.Length > 0) {
            foreach (Renderer tempRenderer in Renderers) {
                // sharedMaterial is shared, so every other object using the same material gets
                // this queue as well.
                tempRenderer.sharedMaterial.renderQueue = renderQueue;
            }
        }
    }
}
