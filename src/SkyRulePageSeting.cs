/*
 * Builds a rule page: Start reads two labels under commonPath, prefixes each text with two spaces
 * and passes it through GameBehaviour.ToSBC, then hooks the Return button, whose click plays a
 * sound, moves activityObject to its local origin and destroys this page.
 */
using UnityEngine;

public class SkyRulePageSeting : MonoBehaviour {
    public GameObject activityObject;
    private UILabel fuc;
    private UILabel Rule;
    string commonPath = "SkyRulePanel/FramePanel/Frame/";
    string fuctxt = string.Empty;
    string ruletxt = string.Empty;
    void Start () {	
        // GameObject.Find only sees active objects, so both labels and the Return button must be
        // active when Start runs.
        fuc = GameObject.Find(commonPath + "FucInfor/Label").GetComponent<UILabel>();
        Rule = GameObject.Find(commonPath + "RuleInfor/Label").GetComponent<UILabel>();
        fuctxt = "  " + fuc.text;
        ruletxt = "  " + Rule.text;
        fuc.text = GameBehaviour.ToSBC(fuctxt);
        Rule.text = GameBehaviour.ToSBC(ruletxt);
        UIEventListener.Get(GameObject.Find(commonPath + "Return")).onClick = BtnEventControl;    
    }

    void OnDestroy()
    {
        ClearAll();     
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        this.activityObject = null;
        this.fuc = null;
        this.Rule = null;
    }

    private void BtnEventControl(GameObject btn)
    {
        GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        // activityObject must be assigned before the Return click, since it is used here without a
        // null check.
        activityObject.transform.localPosition = Vector3.zero;
        Destroy(this.gameObject);
    }
}
