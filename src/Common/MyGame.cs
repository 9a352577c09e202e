/// <summary>
/// Holds the player data array; slot 0 is the save's PlayerInfo, captured when MyGame is first
/// used.
/// </summary>
public class MyGame
{
    public static PlayerData[] m_playerData = new PlayerData[] { SaveManangr.Get.PlayerInfo };//第一个是存档里的玩家
}
