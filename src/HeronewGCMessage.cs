/// <summary>
/// Reply handlers of the hero group: the role's heroes.
/// </summary>
public class HeronewGCMessage : GCMessage
{
    public override void GetObservers()
    {
        Register(NetMessageType.GC_HeroDetailedList_Show, HeroDataCenter.SetHeroList);
    }
}
