/// <summary>
/// Reply handlers of the Equip group; none of its replies is read by the client.
/// </summary>
public class EquipGCMessage : GCMessage
{
    public override void GetObservers()
    {
    }
}
