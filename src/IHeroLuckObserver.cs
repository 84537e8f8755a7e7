/// <summary>
/// Observer that IHeroPartyModel can register, with one callback to refresh the luck UI.
/// </summary>
public interface IHeroLuckObserver
{
    void UpdataLuckUI();
}
