/*
 * Scales the children of this object to the current screen against a 1024 by 614 reference. Awake
 * computes ScaX, ScaY and their ratio Size into static fields and collects every child not named
 * "BackBround". It then calls FidSize, which stretches the assigned background horizontally by
 * Size and scales each collected child's x position by Size.
 */
using UnityEngine;
using System.Collections;

public class FitScreen : MonoBehaviour
{

    private float StandradWidth = 1024f;
    private float StandardHeight = 614f;

    private float CurrentWidth;
    private float CurrentHeight;

    public static float ScaX;
    public static float ScaY;
    public static float Size;
    public GameObject BackBround;
    public ArrayList FitItems = new ArrayList();

    void Awake()
    {
        CurrentWidth = Screen.width;
        CurrentHeight = Screen.height;

        ScaX = CurrentWidth / StandradWidth;
        ScaY = CurrentHeight / StandardHeight;
        // For example, a 1280 by 614 screen gives ScaX 1.25, ScaY 1 and Size 1.25, while a 1024 by
        // 768 screen gives a Size of about 0.8.
        Size = ScaX / ScaY;

        AddItemToList();
        FidSize();
    }
    void OnDestroy()
    {
        ClearAll ();
        Resources.UnloadUnusedAssets ();
    }
    private void ClearAll()
    {
        BackBround = null;
        for (int i = 0; i < FitItems.Count; i++)
        {
            FitItems[i] = null;
        }
        FitItems = null;
    }
    void AddItemToList()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            if (transform.GetChild(i).transform.name != "BackBround")
            {
                FitItems.Add(transform.GetChild(i).gameObject);
            }
        }
    }
    public void FidSize()
    {
        if (BackBround != null)
        {
            BackBround.transform.localScale = new Vector3(BackBround.transform.localScale.x*Size, BackBround.transform.localScale.y, transform.localScale.z);
            BackBround.transform.localPosition = new Vector3(BackBround.transform.localPosition.x * Size, BackBround.transform.localPosition.y, BackBround.transform.localPosition.z);
        }
        if (FitItems.Count > 0)
        {
            foreach (GameObject go in FitItems)
            {
                // Uniform scaling happens only when the screen is relatively taller than the
                // reference, where Size is below 1, so children can shrink but never grow.
                if (ScaX < ScaY)
                {
                    go.transform.localScale = Size * go.transform.localScale;
                }
                go.transform.localPosition = new Vector3(go.transform.localPosition.x * Size, go.transform.localPosition.y, go.transform.localPosition.z);
            }
        }
    }
}
