using UnityEngine;

public class Battle_Lead : MonoBehaviour
{

    GameObject _leadBox;
    GameObject _clickEffect;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

public class Lead : GameBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Base hooks for a tutorial step; each one does nothing unless a subclass overrides it.
    /// </summary>
    public virtual void Init() { }
    public virtual void TiggerEvent() { }
    public virtual void BeginLead() { }
    public virtual void EndLead() { }

}
