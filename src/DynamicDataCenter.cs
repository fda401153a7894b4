using System.Collections.Generic;

/// <summary>
/// Data events between the reply handlers and the panels. A panel registers a callback with RequestData and
/// removes it with RemoveCallBack; a handler fires an event with Notify. For the types that describe current
/// state, RequestData also hands the newest data to the new callback at once.
/// </summary>
public static class DynamicDataCenter
{
    public delegate void Callback(params object[] paras);

    private static Dictionary<EmDataType, List<Callback>> callbacks = new Dictionary<EmDataType, List<Callback>>();
    private static Dictionary<EmDataType, object[]> latest = new Dictionary<EmDataType, object[]>();
    private static HashSet<EmDataType> stateTypes = new HashSet<EmDataType>
    {
        EmDataType.PLAYERINFO,
        EmDataType.MONTH_CARD_DATA,
        EmDataType.FIRST_RECHARGE_DATA,
        EmDataType.FIRST_RECHARGE_DOUBLE_DATA,
        EmDataType.ITEM_IN_SLOT,
        EmDataType.CLUB_PERSONAL_INFO,
    };

    public static void RequestData(EmDataType type, Callback callback)
    {
        List<Callback> list;
        if (!callbacks.TryGetValue(type, out list))
        {
            list = new List<Callback>();
            callbacks[type] = list;
        }
        list.Add(callback);

        object[] data;
        if (stateTypes.Contains(type) && latest.TryGetValue(type, out data))
        {
            callback(data);
        }
    }

    public static void RemoveCallBack(EmDataType type, Callback callback)
    {
        List<Callback> list;
        if (callbacks.TryGetValue(type, out list))
        {
            list.Remove(callback);
        }
    }

    public static void Notify(EmDataType type, params object[] paras)
    {
        latest[type] = paras;
        List<Callback> list;
        if (callbacks.TryGetValue(type, out list))
        {
            foreach (Callback callback in list.ToArray())
            {
                callback(paras);
            }
        }
    }
}
