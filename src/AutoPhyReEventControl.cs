/*
 * Shows a page only while a press is held: OnPressed and OnReleased flip isPressed, and Update
 * polls it each frame, loading one AutoPhyRePage under the hero panel's top bar and destroying it
 * once released.
 */
using UnityEngine;

public class AutoPhyReEventControl : GameBehaviour
{
    bool isPressed = false;
    GameObject autoAddPhyRePage;
    // Use this for initialization
    void Start()
    {

    }

    void OnDestroy()
    {

        autoAddPhyRePage = null;
    }

    // Update is called once per frame
    void Update()
    {
        if (isPressed)
        {
            if (autoAddPhyRePage == null)
            {
                // Loads only while no page exists, so holding does not stack copies.
                autoAddPhyRePage = LoadPrefab("Prefabs/HeroPage/AutoPhyRePage", GameObject.Find("HeroPanel(Clone)/TopPanel").transform);
                autoAddPhyRePage.transform.localPosition = Vector3.up * 89;


            }
        }
        else if (autoAddPhyRePage != null)
        {
            GameObject.Destroy(autoAddPhyRePage);
        }
    }
    public void OnPressed()
    {
        isPressed = true;
    }
    public void OnReleased()
    {
        isPressed = false;
    }
}
