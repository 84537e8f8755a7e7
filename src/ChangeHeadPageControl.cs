/*
 * Builds the avatar picker: Start lays the headId list out as rows of five from a row prefab and
 * wires the Return button. Closing by Return, or after a successful SET_ICON_REQ response,
 * refreshes ChangeNameAndHeadPageControl on "ChangeNameAndHeadPanel(Clone)" and turns that panel's
 * box colliders back on, which it turned off when opening this page.
 */
using UnityEngine;
using Common.Audio;
using lolprotocol;

public class ChangeHeadPageControl : GameBehaviour
{
    string scrollview_path = "ChangeHeadPage(Clone)/FramePanel/Frame/Scroll View";
    /// <summary>
    /// Avatar ids in display order; the 46 entries are shown five per row.
    /// </summary>
    int[] headId = new int[] {1001,1002,1003,1004,1005,1006,1007,1008,1009,1010,1011,1012,1013,1014,1015,1016,1017,1018,1019,1020,
                                  1021,         1022,1023,1024,1025,1026,1027,1028,1029,1030,1031,1032,1033,1034,1035,1036,1037,    1039,1040,1041,1042,1043,1044,1045,1046,1047};
  
    void Awake()
    {
        // String form of AddComponent, so Adapter is resolved by type name at run time.
        gameObject.AddComponent("Adapter");
        CommonFunctionControl.AddTweenScale(transform.FindChild("FramePanel").gameObject, CommonFunctionControl.SurfaceType.Middle_small_page);
    }
	void Start ()
    {
        SetScrollViewItem();
        UIEventListener.Get(GameObject.Find("ChangeHeadPage(Clone)/FramePanel/Frame/Return")).onClick = ClickButtonEffect;
	}

    void OnDestroy()
    {
        headId = null;
    }
    void ClickButtonEffect(GameObject Button)
    {
        string Name = Button.name;
		GameManager.Instance.AudioManager.PlaySoundEffect(Common.Audio.AudioName.dianji1);
        switch (Name)
        {
            case "Return":
                {
                    // Destroy is deferred to the end of the frame, so the refresh below still
                    // runs.
                    Destroy(gameObject); 
                    GameObject heroPage = GameObject.Find("ChangeNameAndHeadPanel(Clone)");
                    if(heroPage != null)
                    {
                        heroPage.GetComponent<ChangeNameAndHeadPageControl>().SetBaseMessage();
                        SetBoxColliderActive("ChangeNameAndHeadPanel(Clone)", true);
                    }
                    break;

                }
            default:
                {

                    break;
                }

        }

    }
    protected override void onMessageSuccessCallback(NET_MSG_NAME name, SCPackage packet)
    {
        switch (name)
        {
            //头像更换
            case NET_MSG_NAME.SET_ICON_REQ:
                Destroy(gameObject);
                GameObject heroPage = GameObject.Find("ChangeNameAndHeadPanel(Clone)");
                // updateInfo refreshes the profile fields and also switches the panel's colliders
                // back on.
                heroPage.GetComponent<ChangeNameAndHeadPageControl>().updateInfo();
                break;
            default:
                Debug.LogError("消息回调失败: 没有对应消息名");
                break;
        }
    }
    protected override void onMessageFailCallback(NET_MSG_NAME name)
    {



    }
   
   void SetScrollViewItem()
   {
        // 46 ids give Mathf.CeilToInt(9.2) = 10 rows, each 100 units below the last starting at y
        // = 60, so row 2 sits at y = -140.
        int rows = Mathf.CeilToInt(headId.Length / 5f);
        GameObject parent = GameObject.Find(scrollview_path);
        for (int i = 0; i < rows; i++)
        {
            // A fresh array per row; on the last row only ids[0] (1047) is filled and the other
            // four stay 0.
            int[] ids = new int[5];
            GameObject row = LoadPrefab("Prefabs/HeroPage/Row", parent.transform);
            row.transform.localPosition = new Vector3(0, -100 * i + 60, 0);
            for(int j = 5*i; j<5*(i+1) && j < headId.Length; j++)
            {
                ids[j-5*i] = headId[j];
            }
            row.GetComponent<CreatEveryRow>().CreatEveryHeadControl(ids);
        }
    }
}
