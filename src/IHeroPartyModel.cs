/*
 * Model contract for the hero party screen that keeps four kinds of observer, each with its own
 * register and unregister overloads, and fills caller-owned values through ref parameters.
 */
using GameData;
using System.Collections.Generic;

public interface IHeroPartyModel
{
    void Init();
    void RegisterObserver(IHeroPartyObserve o);
    void UnRegisterObserver(IHeroPartyObserve o);
    void RegisterObserver(IHeroLuckObserver o);
    void UnRegisterObserver(IHeroLuckObserver o);
    void RegisterObserver(IHeroStorageObserver o);
    void UnRegisterObserver(IHeroStorageObserver o);
    void RegisterObserver(IHeroListObserver o);
    void UnRegisterObserver(IHeroListObserver o);
    void SetHeroGroupList(int group);
    /// <summary>
    /// The Load methods take ref arguments that the implementation writes into; callers pass a list
    /// or an int to be filled or replaced.
    /// </summary>
    void LoadHeroGroupList(ref List<UIHeroPartyData> list);
    void LoadAllHeroList(ref List<UIHeroPartyData> list);
    void LoadAddHeroList(ref List<UIHeroPartyData> list);
    void LoadAddHeroBattleCount(ref int value);
    void LoadAddHeroLuck(ref List<PBLuckProperty> list);
    void InitOneKeyHero();
    bool isHasFrontHero();
}
