/*
 * A page-range button for the server list: Start attaches the click handler, and SetLabelContent
 * labels the button with the ten server numbers of its page.
 */
using UnityEngine;

public class AreaLimitControl : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        AddButton();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 点击按钮特效
    /// </summary>
    private void ClickButtonEffect(GameObject Button)
    {
        string name = Button.name;
        switch (name)
        {
            case "AreaName":
                {
                }
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// 设置区间显示
    /// </summary>
    /// <param name="_arealimit">Area limit.</param>
    public void SetLabelContent(int _arealimit)
    {
        UILabel t_label = this.GetComponentInChildren<UILabel>();
        // Page 0 shows 1-10, because the low end is page×10+1 and the high end is (page+1)×10.
        t_label.text = (_arealimit * 10 + 1).ToString() + "-" + (10 * (_arealimit + 1)).ToString();   //每页的区间是11-20  ，21-30 
    }

    /// <summary>
    /// 添加按钮
    /// </summary>
    void AddButton()
    {
        // GetComponentInChildren also checks this object itself, so the handler goes on the first
        // collider found here or below.
        if (GetComponentInChildren<BoxCollider>().gameObject != null)
        {
            UIEventListener.Get(this.GetComponentInChildren<BoxCollider>().gameObject).onClick = ClickButtonEffect;
        }
    }
}
