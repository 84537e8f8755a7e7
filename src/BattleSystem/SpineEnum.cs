/*
 * Holds fixed string names for Spine bones, animation clips and actor states, each value equal to
 * its field name, so other battle code can refer to them through these fields instead of typing
 * literals.
 */
using UnityEngine;
using BattleSystem;
using XTool;

namespace BattleSystem
{
public struct SpineBoneName
{
    public static string send_01 = "send_01";
    public static string send_02 = "send_02";
    public static string send_03 = "send_03";
    public static string send_04 = "send_04";

}

public struct SpineAnimation
{
    public static string atk = "atk";
    public static string die = "die";
    public static string hurt = "hurt";
    public static string run = "run";
    public static string skill = "skill";
    public static string stand = "stand";
    public static string walk = "walk";
    public static string win = "win";
    public static string xskill = "xskill";
    public static string zskill = "zskill";
}

/// <summary>
/// These fields are static and not readonly, so an assignment anywhere would change the name every
/// caller sees.
/// </summary>
public struct ActorState
{
    public static string DieState = "DieState";
    public static string StandState = "StandState";
    public static string WalkState = "WalkState";
    public static string RunState = "RunState";
    public static string WinState = "WinState";
    public static string HurtState = "HurtState";
    public static string AttackState = "AttackState";
    public static string SkillState = "SkillState";
    public static string NoRevoltState = "NoRevoltState";
}
}
