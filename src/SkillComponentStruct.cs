/// <summary>
/// Skill component input that holds only the actor's level.
/// </summary>
public struct SkillComponentStruct
{
    public int ActorLevel;
}
