/*
 * Runs the on-screen panel of the timed attack phase. It shows the countdown and the running
 * damage total, briefly pulses a scale tween and a flash effect, and spawns short-lived particle
 * prefabs for the start, continuous and end stages. Start sets render orders and hides the flash,
 * and Init places the panel. The owner then calls the Update, StartFlash and Add/Remove effect
 * methods. Invoke callbacks undo each pulse after 0.1 seconds, and all effects except the
 * continuous one destroy themselves on a timer.
 */
using UnityEngine;

public class ATKPanelControl : MonoBehaviour {

	[SerializeField]private UILabel _timeLabel;

	[SerializeField]private UILabel _damageLabel;

    [SerializeField]private GameObject _hitsFlashEffect;
    [SerializeField]private GameObject _hitsBgEffect;

    [SerializeField]private TweenScale _tweenScale;

    [SerializeField]private GameObject _hitContainer;

    private PathologicalGames.SpawnPool _pool;
    	// Use this for initialization
    void Start()
    {
        // The labels get the highest level used here, 10000, above the background effect (3000),
        // the flash (4000) and the spawned effects (4500).
        if (_damageLabel != null)
        {
            //设置层级
            GameTool.Tool.SetRendererLevel(10000, _damageLabel.gameObject);
        }
        if (_timeLabel != null)
        {
            GameTool.Tool.SetRendererLevel(10000, _timeLabel.gameObject);
        }
        if (_hitsBgEffect != null)
        {
            GameTool.Tool.SetRendererLevel(3000, _hitsBgEffect.gameObject);
        }

        if (_hitsFlashEffect != null)
        {
            GameTool.Tool.SetRendererLevel(4000, _hitsFlashEffect.gameObject);
            // The flash starts hidden, and StartFlash shows it only for a moment.
            _hitsFlashEffect.SetActive(false);
        }

        // The tween stays disabled between pulses and is switched on only by StartFlash.
        _tweenScale.enabled = false;

        // The pool is taken only when the battle pool is registered; otherwise _pool stays null.
        if (PathologicalGames.PoolManager.Pools.ContainsKey(BattleSystem.BattleManager.PoolName))
        {
            _pool = PathologicalGames.PoolManager.Pools[BattleSystem.BattleManager.PoolName];
        }
    }
    public void Init(float scale, Vector3 pos)
    {

        this.transform.localScale = new Vector3(scale, scale, 1);
        // x and y come from pos, but z is always forced to -100.
        this.transform.localPosition = new Vector3(pos.x, pos.y, -100);
    }
    void OnDestroy()
    {
        // References are dropped and unused assets are unloaded when the panel is destroyed, which
        // happens at the end of each attack phase.
        ClearAll();
        Resources.UnloadUnusedAssets();
    }

    private void ClearAll()
    {
        _timeLabel = null;
        _damageLabel = null;
        _hitsFlashEffect = null;
        _hitsBgEffect = null;
        _tweenScale = null;
        _hitContainer = null;
        _pool = null;
    }

    public void UpdateDamageLabel(uint value)
    {
        if (_damageLabel != null)
        {
            // Each digit gets an "r" prefix before display, so 315 becomes "r3r1r5".
            _damageLabel.text = transformFont_Color(value.ToString(), "r");
        }
    }

    public void UpdateTimeLabel(uint value)
    {
        if (_timeLabel != null)
        {
            _timeLabel.text = value.ToString();
        }
    }

    public static string transformFont_Color(string msg, string insertStr)
    {
        string retStr = msg;
        // Walking from the last character back to the first means each insert leaves the indices
        // still to visit unchanged. For "12" and "r", i=1 gives "1r2" and i=0 gives "r1r2". An
        // empty msg is returned unchanged.
        for (int i = retStr.Length-1; i>=0; i--)
        {
            retStr = retStr.Insert(i, insertStr);
        }
        return retStr;
    }

    public Vector3 getMoveFontPostion()
    {
        return new Vector3(350, 138, 0);
    }

    public GameObject HitsFlashEffect
    {
        get
        {
            return _hitsFlashEffect;
        }
    }

    public void StartFlash(float distance)
    {
        // A pulse that is already running ignores new calls, and delayScale switches the tween off
        // after 0.1 seconds, so calls closer together than that merge into one pulse.
        if (_tweenScale != null && _tweenScale.enabled == false)
        {
            _tweenScale.enabled = true;
            Invoke("delayScale", 0.1f);
        }

        // The flash uses the same 0.1 second gate, and delayDosomething hides it again.
        if (_hitsFlashEffect != null && _hitsFlashEffect.activeSelf == false)
        {
            _hitsFlashEffect.SetActive(true);
            Invoke("delayDosomething", 0.1f);
        }
    }


    private void delayScale()
    {
        _tweenScale.enabled = false;
    }
    private void delayDosomething()
    {
        if (_hitsFlashEffect != null && _hitsFlashEffect.activeSelf == true)
        {
            _hitsFlashEffect.SetActive(false);
        }
    }


    public void AddStartEffect(float scale)
    {
        GameObject effect2 = GameTool.Tool.LoadPrefab("Common/JinGu/01_01_01",this.transform);
        effect2.transform.localPosition = new Vector3(scale, scale, 1);
        effect2.transform.localScale = new Vector3(1.2f,1,1);
        GameTool.Tool.SetRendererLevel(4500, effect2);
        // The start effect removes itself after 0.8 seconds, the end effect after 1 second and the
        // scattered end effects after 2 seconds.
        Destroy(effect2, 0.8f);
    }

    public void AddEndEffect(float scale)
    {
        GameObject effect = GameTool.Tool.LoadPrefab("Common/JinGu/01_01_03", this.transform);
        effect.transform.localPosition = new Vector3(scale, scale, 1);
        GameTool.Tool.SetRendererLevel(4500, effect);
        Destroy(effect, 1.0f);
        addEndEffect_2();
    }

    private void addEndEffect_2()
    {
        // Integer Random.Range excludes its upper bound, so order is 1, 2 or 3, which picks a
        // layout of three, four or five extra effects.
        int order=UnityEngine.Random.Range(1, 4);
        switch(order)
        {
            case 1:
                Vector3[] vecArray=new Vector3[]{   new Vector3(-86,124,0),
                                                new Vector3(-318,-91,0),
                                                new Vector3(293,-53,0)};
                createEndEffect2_withPosition(vecArray);
                break;
            case 2:
                Vector3[] vecArray2 = new Vector3[]{   new Vector3(-272,126,0),
                                                new Vector3(-206,-133,0),
                                                new Vector3(95,-2,0),
                                                new Vector3(335,-2,0)};
                createEndEffect2_withPosition(vecArray2);
                break;
            case 3:
                Vector3[] vecArray3 = new Vector3[]{   new Vector3(-150,122,0),
                                                new Vector3(144,31,0),
                                                new Vector3(327,-34,0),
                                                new Vector3(98,-101,0),
                                                new Vector3(-262,-78,0)};
                createEndEffect2_withPosition(vecArray3);
                break;
        }
    }

    private void createEndEffect2_withPosition(Vector3[] vecArray)
    {
        // Each position gets its own prefab instance, and each instance is destroyed after 2
        // seconds.
        for (int i = 0; i < vecArray.Length;i++)
        {
            GameObject effect = GameTool.Tool.LoadPrefab("Common/JinGu/06", this.transform);
            effect.transform.localPosition = vecArray[i];

            GameTool.Tool.SetRendererLevel(4500, effect);
            Destroy(effect, 2.0f);
        }
    }


    public void AddContinueEffect(float scale)
    {
        GameObject effect2 = GameTool.Tool.LoadPrefab("Common/JinGu/01_01_02", this.transform);
        // Unlike the other effects, this one has no destroy timer and stays until
        // RemoveContinueEffect.
        effect2.transform.localPosition = new Vector3(0, 0, 1);
        effect2.transform.localScale = new Vector3(1.5f, 1, 1);
        GameTool.Tool.SetRendererLevel(4500, effect2);
    }

    public void RemoveContinueEffect()
    {
        // The lookup uses the instantiated clone name across the whole scene, so only the first
        // active match is destroyed; if several were added, the rest remain.
        GameObject effect2 = GameObject.Find("01_01_02(Clone)");
        if (effect2 != null)
        {
            GameObject.Destroy(effect2);
        }
    }
}
