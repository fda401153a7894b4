using System;

/// <summary>
/// The constant table (one row, id 1): numbers the game tunes without a new client.
/// </summary>
[Serializable]
public class constantTemplateVO
{
    public int id;
    public int hornloginrequesttime;
    public int hornrequesttime;
    public int sendmsgtimeGap;
    public int notificationavoidbegintime;
    public int notificationavoidendtime;
}
