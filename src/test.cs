/*
 * Scratch MonoBehaviour: testSpine loads a prefab under this transform, destroys it after 3 s and
 * asks Unity to unload unused assets. handleButtonEvent toggles the _scale tween for a GameObject
 * named "button".
 */
using UnityEngine;
using System.Collections;

public class test : MonoBehaviour
{
    [SerializeField]
    GameObject _button;

    [SerializeField]
    TweenScale _scale;

    void Start()
    {
    }

    IEnumerator testSpine()
    {
		GameObject obj = GameTool.Tool.LoadPrefab("Prefabs/BattleScene/Actor/p1001",transform);
        yield return new WaitForSeconds(3f);
        Destroy(obj);
        obj = null;
        Resources.UnloadUnusedAssets();
    }


    void handleButtonEvent(GameObject obj)
    {
        switch (obj.name)
        {



            case "button":
                {
                    // Turning the tween on also schedules test11 for 0.1 s later to turn it off. A
                    // second click before then disables it at once, and the pending test11 still
                    // sets it false.
                    if (!_scale.enabled)
                    {
                        _scale.enabled = true;
                        Invoke("test11", 0.1f);
                    }
                    else
                        _scale.enabled = false;
                }
                break;
            default:
                break;
        }
    }


    void test11()
    {
        _scale.enabled = false;
    }
}
