/*
 * Shows a version string on the UILabel attached to this GameObject, reachable through mInstance
 * once Awake has run.
 */
using UnityEngine;

/// <summary>
/// 版本号
/// </summary>
public class VersionUI : MonoBehaviour
{
    public static VersionUI mInstance;

    UILabel txtVersion;

    void Awake()
    {
        mInstance = this;
        txtVersion = gameObject.GetComponent<UILabel>();
    }

    public void UpdataVersion(string vers)
    {
        txtVersion.text = vers;
        Debug.Log("版本号:" + vers);
    }
}
