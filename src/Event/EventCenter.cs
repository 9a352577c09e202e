/*
 * Routes events through one static table from EventTypeEnum to a combined delegate. AddListener
 * chains a callback onto that event's entry, and Broadcast runs the entry only when its delegate
 * type matches the call's shape.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 事件中心：广播给监听该类型的回调
/// </summary>
public class EventCenter
{
    private static Dictionary<EventTypeEnum, Delegate> m_EventTable = new Dictionary<EventTypeEnum, Delegate>();

    #region 添加监听
    public static void AddListener(EventTypeEnum eventType, Action callBack)
    {
        Add(eventType, callBack);
    }

    public static void AddListener<T>(EventTypeEnum eventType, Action<T> callBack)
    {
        Add(eventType, callBack);
    }

    private static void Add(EventTypeEnum eventType, Delegate callBack)
    {
        m_EventTable.TryGetValue(eventType, out Delegate d);
        // With no entry, d is null and Combine returns callBack alone. Adding an Action and an
        // Action<T> under one key makes Combine throw.
        m_EventTable[eventType] = Delegate.Combine(d, callBack);
    }
    #endregion

    #region 广播
    public static void Broadcast(EventTypeEnum eventType)
    {
        m_EventTable.TryGetValue(eventType, out Delegate d);
        (d as Action)?.Invoke();
    }

    public static void Broadcast<T>(EventTypeEnum eventType, T arg)
    {
        m_EventTable.TryGetValue(eventType, out Delegate d);
        (d as Action<T>)?.Invoke(arg);
    }
    #endregion
}
