/*
 * Moves this object toward a target each frame, ramping its speed up over the first second. Once
 * within 440 units it spawns a star effect a single time; once within 10 units it flags the sky
 * page and destroys itself, then the effect a second later. InitObject(obj, path, skyPage) must
 * run before the first Update, because Update reads target on every frame.
 */
using UnityEngine;
using GameData;
using JalbeRex.Interface;

public class FlyEffectControl : MonoBehaviour ,IComponent
{
    public GameObject target;
    public string commonNumShow;

    private SkyPageSeting mySkyPage;
    private float t;
    private bool ishasStarEffect;
    private bool ishasfly;
    private GameObject stareffct;

    private float speed = 500f;

    void Start()
    {

    }

    public void InitObject()
    {
        Debug.LogError("Don't use it,use InitObject(GameObject target,string path");
    }
    void OnDestroy()
    {
        ClearAll();
        Resources.UnloadUnusedAssets();
    }
    private void ClearAll()
    {
        target = null;
        mySkyPage = null;
        stareffct = null;
    }
    public void InitObject(GameObject obj, string path, SkyPageSeting skyPage)
    {
        target = obj;
        commonNumShow = path;
        mySkyPage = skyPage;
    }
    public void RemoveObject()
    {

    }
    // Update is called once per frame
    void Update()
    {
        t += Time.deltaTime;
        // Mathf.Lerp clamps t to 0..1, so speed rises from 30 to 500 over the first second and
        // then stays at 500. For example, at t = 0.5 the speed is 265.
        speed = Mathf.Lerp(30, 500, t);
        Vector3 dir = (target.transform.localPosition - this.transform.localPosition).normalized;
        this.transform.localPosition += dir * speed * Time.deltaTime;

        if (Vector3.Distance(target.transform.localPosition, this.transform.localPosition) < 440)
        {
            // The flag keeps the effect from being created again on later frames spent inside the
            // 440 radius.
            if (!ishasStarEffect)
            {
                ishasStarEffect = true;
                stareffct= Instantiate(Resources.Load("Common/ui_2/t_dietu_17_02") as GameObject) as GameObject;
                // The parent is looked up by name, built from the path passed to InitObject
                // followed by a fixed suffix.
                stareffct.transform.parent = GameObject.Find(commonNumShow + "num/back1").transform;
                stareffct.transform.localPosition = Vector3.zero;
                stareffct.transform.localScale = Vector3.one;
                ChangeObjectAndChildLayer(stareffct, LayerMask.NameToLayer("Effect"));

            }



            // This check sits inside the 440 branch, so arrival can only happen after the star
            // effect exists. ishasfly stops a second pass, because Destroy takes effect only at
            // the end of the frame.
            if (Vector3.Distance(target.transform.localPosition, this.transform.localPosition) < 10 && !ishasfly)
            {
                mySkyPage.ispickedAfter = true;
                ishasfly = true;
                Destroy(this.gameObject);
                // The star effect stays for one second after this object is removed.
                Destroy(stareffct, 1f);
                
            }

        }
    }

    /// <summary>
    /// Sets the layer on the object and then recursively on every descendant, so the whole effect
    /// hierarchy renders on one layer.
    /// </summary>
    private void ChangeObjectAndChildLayer(GameObject parent, int layer)
    {
        parent.layer = layer;
        for (int i = 0; i < parent.transform.childCount; i++)
        {
            parent.transform.GetChild(i).gameObject.layer = layer;
            if (parent.transform.GetChild(i).childCount > 0)
            {
                ChangeObjectAndChildLayer(parent.transform.GetChild(i).gameObject, layer);
            }
        }
    }

    private void Setpos()
    {
        t += Time.deltaTime;
        this.transform.localPosition = Vector3.Lerp(this.transform.localPosition, target.transform.localPosition, t);
    }
}
