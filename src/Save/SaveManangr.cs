/// <summary>
/// 存档
/// </summary>
public class SaveManangr
{
    /// <summary>
    /// One shared instance; PlayerInfo starts as a new PlayerData.
    /// </summary>
    public static SaveManangr Get { get; } = new SaveManangr();

    public PlayerData PlayerInfo = new PlayerData();//玩家信息
}
