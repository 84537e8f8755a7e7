using UnityEngine;
using GameData;
using System.Collections.Generic;

namespace BattleSystem
{
    public class ActorBaseProperty
    {
        public int level;
        public int actorID;    //角色ID
        public int atkRange;    //攻击范围 脚底为1
        /// <summary>
        /// Current HP, while maxHP holds the starting value.
        /// </summary>
        public int hp;   //血量
        public int maxHP;   //原始血量
        public int mp;    //魔法值
        public float moveSpeed;    //移动速度 单位：每秒移动微米数
        public float atkSpeed;   //攻击速度/s   没秒可攻击的次数
        public float phydee;    //物理伤害抵挡
        public float magdee;    //魔法伤害抵挡
        public float physicalAtk;    //人物物理攻击伤害（所占百分比 -- 加samll伤害部分）
        public float magicAtk;    //人物魔法攻击伤害（所占百分比-- 加samll伤害部分）
        public float crit;    //暴击
        public float miss;  //闪避
        public float himt;   //命中
        public float ung;   //无视闪避
        public float phyResist;   //物理抗性
        public float magResist;   //魔法抗性
        public float phyImmune;   //物理无视
        public float magImmune;   //魔法无视
        public float lifeRecover;   //生命回复
        public float phypie;   //技能物理伤害穿透
        public float magpie;   //技能魔法伤害穿透
        public float hpSteal;   //吸血
        public float mpSteal;   //吸蓝
        public float phyHurt;   //物理伤害附加
        public float magHurt;   //魔法伤害附加

        //额外伤害
        public float extraReal;

        /// <summary>
        /// Icon lookups use this value as a child name under heroIconParent.
        /// </summary>
        public int actorPosition;  //角色 排列位置 1-5布阵，0-5目标

        public float againLife;//重生

        public Camp camp;

        public int fsmID;
        public int skill1;
        public int skill2;
        public int skill3;
        public int skill4;

        public List<PBSkillItem> skillList;

        public string actorName;
        public string modeName;

        public bool isAvatar;// 是否被克隆(变形)

        /// <summary>
        /// This currently counts the number of skill attack rounds.
        /// </summary>
        public int msgValue; //消息中显示的数据（目前用来记录技能攻击轮数）

        public int AddMp_once;  //每回合增加魔法值
        public int AddMP_die;  //死亡后增加魔法值
        public int AddMP_hurt;  //受伤后增加魔法值

        public int shield;  //护盾值

        /// <summary>
        /// Quality also picks the monster's spawn effect; the value is a shorthand percentage from
        /// 0 to 10.
        /// </summary>
        public int quality; //品质，也代表了怪物出生特效显示的对应数值（为百分比，这里简写，如0-10）
    }

}
