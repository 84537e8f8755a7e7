/// <summary>
/// 把英雄放到坑位 slot 上阵（坑位上已有英雄时交换或替换）
/// </summary>
public class HeroAddBehavior : IHeroItemBehavior
{
    private UIHeroPartyData data;
    private int slot;

    /// <summary>
    /// Only stores the party entry and the slot. Nothing changes until Execute hands both to
    /// UIHeroPartyModel.Instance.IncreaseAddHeroList.
    /// </summary>
    public HeroAddBehavior(UIHeroPartyData data, int slot)
    {
        this.data = data;
        this.slot = slot;
    }

    public void Execute()
    {
        UIHeroPartyModel.Instance.IncreaseAddHeroList(data, slot);
    }
}
