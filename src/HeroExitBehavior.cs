/// <summary>
/// 把英雄从阵容中下阵
/// </summary>
public class HeroExitBehavior : IHeroItemBehavior
{
    private UIHeroPartyData data;

    public HeroExitBehavior(UIHeroPartyData data)
    {
        this.data = data;
    }

    /// <summary>
    /// Works on the shared UIHeroPartyModel singleton, so the change lives in the model, not in
    /// this object.
    /// </summary>
    public void Execute()
    {
        UIHeroPartyModel.Instance.ExitAddHeroList(data);
    }
}
