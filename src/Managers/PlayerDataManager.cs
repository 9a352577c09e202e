/*
 * Returns the first entry of MyGame.m_playerData, logging an error and returning null when that
 * entry is null.
 */
using UnityEngine;

public class PlayerDataManager
{
    /// <summary>
    /// 获取玩家基本信息
    /// </summary>
    /// <returns></returns>
    public static PlayerData GetPlayerInfo()
    {
        PlayerData playerData = MyGame.m_playerData[0];
        if (playerData == null)
        {
            Debug.LogError(" 人物数据获取出错 ");
            return null;
        }

        return playerData;
    }
}
