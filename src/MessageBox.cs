/*
 * A modal prompt with one centre button or a left and right pair, each running an optional
 * callback and then closing the box. Awake looks up the label under each button and picks a layer
 * for the box. If a camera renders the Player layer, the box goes on that layer and the camera
 * gets an event component. Otherwise the layer depends on the loaded scene.
 */
using UnityEngine;
using Object = UnityEngine.Object;

public class MessageBox : GameBehaviour
{
    [SerializeField]
    UILabel txtTitle;
    [SerializeField]
    UILabel txtContent;
    [SerializeField]
    GameObject btnLeft;
    [SerializeField]
    GameObject btnRight;
    [SerializeField]
    GameObject btnCenter;


    UILabel txtLeftBtn;

    UILabel txtCenterBtn;

    UILabel txtRightBtn;

    void Awake()
    {
        // Each button's label is expected as its first child; a button with no children throws
        // here.
        txtLeftBtn = btnLeft.transform.GetChild(0).GetComponent<UILabel>();
        txtCenterBtn = btnCenter.transform.GetChild(0).GetComponent<UILabel>();
        txtRightBtn = btnRight.transform.GetChild(0).GetComponent<UILabel>();
        Camera camera = NGUITools.FindCameraForLayer(LayerMask.NameToLayer("Player"));
        if (camera != null)
        {
            // The layer is set on the object found by the name MessageBox(Clone), and
            // NGUITools.SetLayer also applies it to that object's children.
            NGUITools.SetLayer(GameObject.Find("MessageBox(Clone)"), LayerMask.NameToLayer("Player"));
            UICamera uiCamera = camera.gameObject.AddComponent<UICamera>();
            uiCamera.eventReceiverMask = uiCamera != null ? 1 << LayerMask.NameToLayer("Player") : 1 << LayerMask.NameToLayer("NGUI");
        }
        else if (Application.loadedLevelName == "BattleScene")
        {
            NGUITools.SetLayer(GameObject.Find("MessageBox(Clone)"), LayerMask.NameToLayer("NGUI"));
        }
        else
        {
            NGUITools.SetLayer(GameObject.Find("MessageBox(Clone)"), LayerMask.NameToLayer("TopUILayer"));
        }
    }
    /// <summary>
    /// Every string must be non-null because Trim is called on each. The side buttons are hidden,
    /// so only the centre button responds.
    /// </summary>
    public void Show(string strTitle, string btn, string msg, System.Action callback)
    {
        txtTitle.text = strTitle.Trim();
        txtCenterBtn.text = btn.Trim();
        txtContent.text = msg.Trim();
        UIEventListener.Get(btnCenter).onClick = (go) =>
        {
            if (callback != null)
            {
                callback();
            }
            // The callback runs before the box is removed. DestroyImmediate finds the box through
            // the clicked button's parents, so the box is gone once the click returns.
            DestroyImmediate(NGUITools.FindInParents<MessageBox>(go).gameObject);
        };
        btnLeft.SetActive(false);
        btnRight.SetActive(false);
    }

    /// <summary>
    /// Same rules as the single-button form: all strings must be non-null, and here the centre
    /// button is hidden.
    /// </summary>
    public void Show(string title, string btnL, string btnR, string msg, System.Action leftCallback, System.Action rightCallback)
    {
        txtTitle.text = title.Trim();
        txtContent.text = msg.Trim();
        txtLeftBtn.text = btnL.Trim();
        txtRightBtn.text = btnR.Trim();
        UIEventListener.Get(btnLeft).onClick = (go) =>
        {
            if (leftCallback != null)
            {
                leftCallback();
            }
            DestroyImmediate(NGUITools.FindInParents<MessageBox>(go).gameObject);
        };
        UIEventListener.Get(btnRight).onClick = (go) =>
        {
            if (rightCallback != null)
            {
                rightCallback();
            }
            DestroyImmediate(NGUITools.FindInParents<MessageBox>(go).gameObject);
        };
        btnCenter.SetActive(false);
    }
    /// <summary>
    /// 警告框2
    /// </summary>
    public void ShowWarnTwo(string title, string btnL, string btnR, string msg, System.Action leftCallback, System.Action rightCallback)
    {
        Show(title, btnL, btnR, msg, leftCallback, rightCallback);
    }

    /// <summary>
    /// 在聊天界面返回时会调用
    /// </summary>
    public void ResumePlay()
    {
        EndLoad();
        // EndLoad runs first, then the network handler's behaviour reference is cleared.
        GameManager.Instance.NetworkHandle._gameBehaviour = null;
    }
}
