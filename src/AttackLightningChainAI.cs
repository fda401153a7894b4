/// <summary>
/// A lightning bullet that jumps from target to target.
/// </summary>
public class AttackLightningChainAI : AttackAIBase
{
    public int jumpIndex;
    public ActorAIBase lastTarget;

    public void InitLightningChain(int index, ActorAIBase from)
    {
        jumpIndex = index;
        lastTarget = from;
        isRunning = true;
    }
}
