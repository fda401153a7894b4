/// <summary>
/// A lightning bullet that jumps from target to target: each jump strikes from the target it last struck.
/// </summary>
public class AttackLightningChainAI : AttackAIBase
{
    private int jumpIndex;

    /// <summary>
    /// Starts the index-th jump, from the actor last struck (from the shooter when null) to the target.
    /// </summary>
    public void InitLightningChain(int index, ActorAIBase from)
    {
        jumpIndex = index;
        FlyTo((from != null ? from : shooter).transform.position, target);
    }

    protected override void Jump(ActorAIBase next)
    {
        ActorAIBase struck = target;
        target = next;
        InitLightningChain(jumpIndex + 1, struck);
    }
}
