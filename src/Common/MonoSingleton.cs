/*
 * The first read of Instance creates a GameObject named after T and adds a T to it, which runs its
 * Awake; later reads return that same component.
 */
using UnityEngine;

/// <summary>
/// 单例基类：第一次使用时创建挂着该组件的物体（Awake 会执行）
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoSingleton<T>, new()
{
    private static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject(typeof(T).Name).AddComponent<T>();
            }
            return instance;
        }
    }
}
