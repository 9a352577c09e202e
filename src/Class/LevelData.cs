namespace Class
{
    /// <summary>
    /// 波段数据
    /// </summary>
    public class LevelData
    {
    }
}
