using System;

/// <summary>
/// A phone notification: its type (1 stamina, 2 every day, 4 sign-in), the sign-in step it belongs to
/// (checkinnum, 0 for none), the delay in ms or, for the daily and sign-in rows, the time of day in ms (parameter),
/// the localisation keys of title and text, and whether it repeats (round).
/// </summary>
[Serializable]
public class notificationTemplateVO
{
    public int Id;
    public int type;
    public int checkinnum;
    public long parameter;
    public string titleid;
    public string contentid;
    public int round;
    public string title;
    public string content;
}
