/// <summary>
/// 仅用于测试技能 行为类
/// </summary>
using UnityEngine;

/// <summary>
/// Empty marker component for skill testing.
/// </summary>
public class TestSkill_Behaviour : MonoBehaviour
{
}
