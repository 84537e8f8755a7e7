/// <summary>
/// Observer that IHeroPartyModel can register, with one callback to refresh the hero list UI.
/// </summary>
public interface IHeroListObserver
{
    void UpdataHeroListUI();
}
