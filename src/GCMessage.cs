using System.Collections.Generic;

/// <summary>
/// Base of the reply handler groups: GetObservers puts a parser for each message ID of the group into
/// dicMessageMethod, which NetService calls for each message of a reply. A null entry marks an ID that is known
/// and ignored. Registering an ID again replaces the entry.
/// </summary>
public abstract class GCMessage
{
    public delegate void Handler(MsgReader reader);

    public static Dictionary<short, Handler> dicMessageMethod = new Dictionary<short, Handler>();

    public abstract void GetObservers();

    protected static void Register(short messageID, Handler handler)
    {
        dicMessageMethod[messageID] = handler;
    }
}
