/*
 * Values run 0 to 4 in declaration order, so reordering them changes how stored numbers map.
 */
namespace BattleSystem
{
    /// <summary>
    /// 技能目标类型(对应技能表TargetType)
    /// </summary>
    public enum TargetType
    {
        Single,     //当前目标(治疗为自己)
        Range,      //当前目标周围TargetRange内的单位
        All,        //全体
        MinHP,      //血量比例最少的单位
        Random      //随机一个单位
    }
}
