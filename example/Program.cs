// The start: plays Unity's part for the game scripts. It creates the managers (their Awake/OnEnable/Start run),
// points LogServerManager at the log server (LOG_SERVER_URL), then delivers each input line
// "Component Member [args…]" as a call of that member, or as a value for that public field.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Newtonsoft.Json;
using UnityEngine;

// Set first so every later send goes to the chosen server; this first Instance read also creates
// the manager.
LogServerManager.Instance.url = Environment.GetEnvironmentVariable("LOG_SERVER_URL") ?? "http://127.0.0.1:3636/event/";
Dictionary<string, object> components = new Dictionary<string, object>
{
    ["MediumManager"] = MediumManager.Instance,
    ["LogServerManager"] = LogServerManager.Instance,
    ["MopubAdManager"] = new GameObject("MopubAdManager").AddComponent<MopubAdManager>(),
    ["PlayerDataManager"] = typeof(PlayerDataManager),
};
const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length < 2 || !components.TryGetValue(words[0], out object target))
    {
        Console.WriteLine("no such component: " + line);
        continue;
    }
    // PlayerDataManager is registered as a Type, so its static members are called with a null
    // instance.
    Type type = target as Type ?? target.GetType();
    object instance = target is Type ? null : target;
    // Overloads are matched by argument count only, and an argument can't contain a space.
    MethodInfo method = Array.Find(type.GetMethods(flags), m => m.Name == words[1] && m.GetParameters().Length == words.Length - 2);
    FieldInfo field = type.GetField(words[1]);
    if (method != null)
    {
        ParameterInfo[] parameters = method.GetParameters();
        object[] values = new object[parameters.Length];
        for (int i = 0; i < values.Length; i++)
        {
            // A word that doesn't convert throws and ends the loop; "LogServerManager
            // LogMissionPassEvent 3 120" passes "3" and 120.
            values[i] = Convert.ChangeType(words[i + 2], parameters[i].ParameterType, CultureInfo.InvariantCulture);
        }
        object result = method.Invoke(instance, values);
        if (result != null)
        {
            Console.WriteLine(JsonConvert.SerializeObject(result));
        }
    }
    else if (field != null && words.Length == 3)
    {
        field.SetValue(instance, Convert.ChangeType(words[2], field.FieldType, CultureInfo.InvariantCulture));
    }
    else
    {
        Console.WriteLine("no such member: " + line);
    }
}
