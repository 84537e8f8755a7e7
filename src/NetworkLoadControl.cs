/*
 * Toggles a loading animation and its background panel together, finding each by scene path on
 * first use and caching it in a field.
 */
using UnityEngine;

public class NetworkLoadControl : MonoBehaviour
{
    private GameObject anim;
    private GameObject bg;

    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }

    public void setActiveAnim(bool isShow)
    {
        // The cache matters because GameObject.Find skips inactive objects, so once hidden, these
        // objects can be shown again only through the stored references.
        if (anim == null)
        {
            anim = GameObject.Find("animation");
        }

        if (bg == null)
        {
            bg = GameObject.Find("NetLoading(Clone)/BGPanel");
        }

        anim.SetActive(isShow);
        bg.SetActive(isShow);
    }

    private void OnEnable()
    {
    }

    private void OnDestroy()
    {
    }
}
