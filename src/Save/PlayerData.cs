/*
 * Saved player progress. A new instance starts with four empty int lists, FirstEnterGame true and
 * both time strings null.
 */
using System.Collections.Generic;

/// <summary>
/// 玩家基本信息
/// </summary>
public class PlayerData
{
    public List<int> MissionSNumList = new List<int>();//关卡星数
    public List<int> SkillLevelList = new List<int>();//技能等级
    public List<int> SkillPool = new List<int>();//技能池
    public List<int> WeaponLevelList = new List<int>();//武器等级
    public bool FirstEnterGame = true;
    public string LastGainTime;
    public string LastDailyGainTime;
}
