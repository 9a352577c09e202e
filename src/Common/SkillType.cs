/// <summary>
/// Declares SkillType, an enum type with no named members.
/// </summary>
public enum SkillType
{
}
