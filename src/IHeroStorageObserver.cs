/// <summary>
/// Observer that IHeroPartyModel can register, with one callback to refresh the storage UI.
/// </summary>
public interface IHeroStorageObserver
{
    void UpdataStorageUI();
}
