/// <summary>
/// 布阵界面放下英雄时执行的操作
/// </summary>
public interface IHeroItemBehavior
{
    void Execute();
}
