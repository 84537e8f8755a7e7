/*
 * Wires clicks on an optional lead box object to a handler that branches on the clicked object's
 * name.
 */
using UnityEngine;

public class TouchEvent : MonoBehaviour
{
    #region Serialize Fields
    [SerializeField]
    GameObject
        _leadBox;
    #endregion // Serialize Fields

    #region Private Fields
    System.Action
        _action;
    #endregion // Private Fields

    #region Private Methods
    void Start()
    {
    }

    void Init()
    {
        // Assigning onClick replaces any handler the listener already holds.
        if (_leadBox != null)
            UIEventListener.Get(_leadBox).onClick = this.handleButtonEvent;
    }

    void handleButtonEvent(GameObject obj)
    {
        // Matching is by GameObject name, so renaming the object changes which case runs.
        switch (obj.name)
        {
        case "LeadBox":
            break;
        }
    }
    #endregion // Private Methods
}
