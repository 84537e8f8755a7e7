/*
 * Keeps the static state for guides that unlock game systems and for the new-player guide.
 * PlayOpenStruct holds whether a guide is open, the unlock data and the next index.
 * PlayerOpenFucHelp keeps one current struct plus static references to the guide objects it
 * creates. InitLocalStaticValue drops all of these references without destroying the objects.
 * HandleNewLeadEnd closes the new-player guide once: it advances its step, destroys its parent
 * object, clears its references and reports the end to the profiler.
 */
using UnityEngine;
using GameData;

public struct PlayOpenStruct
{
    /// <summary>
    /// 是否开始引导
    /// </summary>
    public bool isOpenGuid;


    /// <summary>
    /// 存储玩家开启的系统
    /// </summary>
    public PBPlayOpenProperty openProperty;


    /// <summary>
    /// 下个系统开启将对应的在列表中的Index
    /// </summary>
    public int nextindex;
}


/// <summary>
/// 放置玩家解锁系统引导的帮助脚本
/// </summary>
public class PlayerOpenFucHelp : MonoBehaviour
{
    /// <summary>
    /// 当前开启得引导结构
    /// </summary>
    public static PlayOpenStruct CurrentOpenGuidStruct;

    public static GameObject openGuidBtn = null;

    public static GameObject openTxt = null;

    public static GameObject openCirtle = null;

    public static GameObject newCopyBtn = null;

    public static GameObject newLeadBtn = null;

    public static GameObject newLeadTxt = null;

    public static GameObject newLeadFather = null;

    public static GameObject copyHeroItem = null;

    public static GameObject parentCopyObject = null;
    /// <summary>
    /// 界面刷新初始化数据
    /// </summary>
    public static void InitLocalStaticValue()
    {
        // Resets all three struct fields to defaults, leaving openProperty null. initData gives it
        // a new instance.
        CurrentOpenGuidStruct = new PlayOpenStruct();
        openGuidBtn = null;
        openTxt = null;
        openCirtle = null;
        newCopyBtn = null;
        newLeadBtn = null;
        newLeadTxt = null;
        newLeadFather = null;
        copyHeroItem = null;
        parentCopyObject = null;
    }

    /// <summary>
    /// 初始化数据
    /// </summary>
    public static void initData()
    {
        CurrentOpenGuidStruct.openProperty = new PBPlayOpenProperty();
        CurrentOpenGuidStruct.isOpenGuid = false;
        CurrentOpenGuidStruct.nextindex = 0;
    }


    /// <summary>
    /// 通用解锁系统的引导
    /// </summary>
    /// <param name="parent">赋予哪个父对象底下</param>
    /// <param name="btnPos">手势引导的位置</param>
    /// <param name="txtPos">文描位置</param>
    /// <param name="circlePos">圈圈位置</param>
    /// <param name="txt">引导文描内容</param>
    public static void CreatOpenGuidObject(GameObject parent, Vector3 btnPos, Vector3 txtPos ,Vector3 circlePos,string txt)
    {
        // Each call creates three new objects and overwrites the static references, so earlier
        // ones stay in the scene but are no longer tracked here.
        openGuidBtn = Instantiate(Resources.Load("Prefabs/NewlbeLead/leadBtn") as GameObject) as GameObject;
        openTxt = Instantiate(Resources.Load("Prefabs/NewlbeLead/newlbeTxt") as GameObject) as GameObject;
        openCirtle = Instantiate(Resources.Load("Prefabs/NewlbeLead/t_xinshouyindao_01") as GameObject) as GameObject;
        // Local position and a unit scale are set after parenting, so the given positions are
        // relative to parent.
        openGuidBtn.transform.parent = parent.transform;
        openGuidBtn.transform.localPosition = btnPos;
        openGuidBtn.transform.localScale = Vector3.one;
        openTxt.transform.parent = parent.transform;
        openTxt.transform.localPosition = txtPos;
        openTxt.transform.localScale = Vector3.one;
        openTxt.transform.FindChild("Label").GetComponent<UILabel>().text = txt;
        openCirtle.transform.parent = parent.transform;
        openCirtle.transform.localPosition = circlePos;
        openCirtle.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 引导结束
    /// </summary>
    public static void HandleNewLeadEnd()
    {
        // Runs only while the guide flag is non-zero and sets it to 0, so a repeated call does
        // nothing.
        if (GameManager.Instance.NewlbeLeadStruct.isNewlbeLead != 0)
        {
            // Needs newleaedObject and newLeadFather to be set; a null in either throws here.
            GetExcelLocalStruct.newleaedObject.SetActive(true);
            GameManager.Instance.NewlbeLeadStruct.currentID++;
            GameManager.Instance.NewlbeLeadStruct.isNewlbeLead = 0;
            if (newLeadFather.transform.parent.gameObject != null)
            {
                // Destroys newLeadFather's parent, not newLeadFather itself, so the whole guide
                // group goes with it.
                DestroyImmediate(newLeadFather.transform.parent.gameObject);
            }
            GetExcelLocalStruct.isnewleadRestart = false;
            GetExcelLocalStruct.uidString = string.Empty;
            GetExcelLocalStruct.newleaedObject = null;
            newCopyBtn = null;
            newLeadBtn = null;
            newLeadTxt = null;
            newLeadFather = null;
            GetExcelLocalStruct.isNewLeadFirstFinish = true;
            //当第一关被点击，返回首页。则认为是新手引导第28步，K成功。
            ChannelManager.Instance.profilerTool.FinishStoryLevel(ProfilerTools.NewHandStoryLevel.Story28);
            //新手指引结束
            ChannelManager.Instance.profilerTool.EventObserve(ProfilerTools.EventName.NewHandEnd);
        }     
    }
}
