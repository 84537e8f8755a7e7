/// <summary>
/// Observer that IHeroPartyModel can register, with one callback to refresh the hero UI.
/// </summary>
public interface IHeroPartyObserve
{
    void UpdataHeroUI();
}
