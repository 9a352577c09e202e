/*
 * Reads the text asset Json/WaveData through Resources.Load and deserializes it with Json.NET into
 * a LevelData.
 */
using Class;
using Newtonsoft.Json;
using UnityEngine;

public class Help
{
    /// <summary>
    /// 读取波段数据 Json 并转成对象
    /// </summary>
    public static LevelData GetWaveDataJsonToObject()
    {
        TextAsset json = Resources.Load<TextAsset>("Json/WaveData");
        return JsonConvert.DeserializeObject<LevelData>(json.text);
    }
}
