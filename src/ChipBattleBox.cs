/*
 * Drives a modal dialog that shows a title and message with either one center button or a left and
 * right pair. Clicking a button runs that button's optional callback and then immediately destroys
 * the whole dialog. Widgets are cached in Awake from absolute hierarchy paths, so Show must be
 * called after Awake.
 */
using UnityEngine;
using System;

public class ChipBattleBox : MonoBehaviour
{
	/// <summary>
	/// These absolute paths require the box to exist under the name ChipBattleBox(Clone) when Awake
	/// runs.
	/// </summary>
	private string title_path = "ChipBattleBox(Clone)/FramePanel/Frame/Title";
	private string content_path = "ChipBattleBox(Clone)/FramePanel/Frame/Content";
	private string left_btn_path = "ChipBattleBox(Clone)/FramePanel/Frame/btn_left";
	private string right_btn_path = "ChipBattleBox(Clone)/FramePanel/Frame/btn_right";
	private string center_btn_path = "ChipBattleBox(Clone)/FramePanel/Frame/btn_center";
    private UILabel txtTitle;
    private UILabel txtContent;
    public GameObject btnLeft;
    private GameObject btnRight;
    public GameObject btnCenter;

    public bool isWinResult = false;
    void Awake()
    {
		CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
        InitDefault();
    }

    /// <summary>
    /// 初始化控件
    /// </summary>
    void InitDefault()
    {
        txtTitle = GameObject.Find(title_path).GetComponent<UILabel>();
        txtContent = GameObject.Find(content_path).GetComponent<UILabel>();
        btnLeft = GameObject.Find(left_btn_path);
        btnRight = GameObject.Find(right_btn_path);
        btnCenter = GameObject.Find(center_btn_path);
    }

    /// <summary>
    /// 显示弹出框
    /// </summary>
    public void Show(string strTitle, string msg, Action callback)
    {
        this.txtTitle.text = strTitle.Trim();
        this.txtContent.text = msg.Trim();
        UIEventListener.Get(this.btnCenter).onClick = (go) =>
        {
            if (callback != null)
            {
                callback();
            }
            // Destroys the clicked button's nearest ChipBattleBox ancestor right away rather than
            // at the end of the frame, after the callback has run.
            DestroyImmediate(NGUITools.FindInParents<ChipBattleBox>(go).gameObject);

        };

        // The one-button form hides the side buttons, and the two-button form hides the center
        // button.
        this.btnLeft.SetActive(false);
        this.btnRight.SetActive(false);
    }

    /// <summary>
    /// 显示弹出框
    /// </summary>
    public void Show(string title, string msg, Action leftCallback, Action rightCallback)
    {
        this.txtTitle.text = title.Trim();
        this.txtContent.text = msg.Trim();
        // With no rob attempts left, the right button's UIButton component is disabled; its click
        // listener is still assigned below.
        if (GameManager.Instance.ChipPageInfo.curRobCount <= 0)
        {
            btnRight.GetComponent<UIButton>().enabled = false;
        }
        UIEventListener.Get(this.btnLeft).onClick = (go) =>
        {
            if (leftCallback != null)
            {
                leftCallback();
            }
			DestroyImmediate(NGUITools.FindInParents<ChipBattleBox>(go).gameObject);

        };
        UIEventListener.Get(this.btnRight).onClick = (go) =>
        {
            if (rightCallback != null)
            {
                rightCallback();
            }
			DestroyImmediate(NGUITools.FindInParents<ChipBattleBox>(go).gameObject);

        };
        this.btnCenter.SetActive(false);
    }

    /// <summary>
    /// 双选框
    /// </summary>
    public void ShowWarnTwo(string title, string btnL, string btnR, string msg, Action leftCallback, Action rightCallback)
    {
        // Delegates to the two-button Show with the same title, message and callbacks.
        this.Show(title, msg, leftCallback, rightCallback);
    }
}	
