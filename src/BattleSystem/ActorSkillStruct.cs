using GameData;

namespace BattleSystem
{
    /// <summary>
    /// 角色携带的技能: 技能表数据, 等级, 以及按等级算出的效果值
    /// </summary>
    public struct ActorSkillStruct
    {
        public int ItemID;

        public int Level;

        public int LimitLevel;

        public PBSkillItem skillItem;

        //效果值
        public int k3;

        //最大生命百分比效果
        public float k6;

        //当前生命百分比效果
        public float k7;

        //已损失生命百分比效果
        public float k8;
    }
}
