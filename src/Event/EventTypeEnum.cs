/// <summary>
/// Event keys for EventCenter: revive callback, double reward, HP skill.
/// </summary>
public enum EventTypeEnum
{
    CallBackRevive,
    BalanceDoubleReward,
    HPSkill,
}
