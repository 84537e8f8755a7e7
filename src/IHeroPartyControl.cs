/*
 * Controller contract for the hero party screen: Init receives the view and model, and button and
 * drop events are passed in as GameObjects.
 */
using UnityEngine;

public interface IHeroPartyControl
{
    void Init(UIHeroPartyView v, IHeroPartyModel m);
    void SetBoxColliderActive(string _page, bool _isActive);
    void OnButtonCallback(GameObject go);
    void OnDropEvent(GameObject go, GameObject draggedObject);
}
