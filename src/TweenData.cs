using UnityEngine;

/// <summary>
/// One step of a TweenArray on a target object: it starts, runs for its duration, then ends.
/// </summary>
public abstract class TweenData
{
    public GameObject target;
    public float duration;

    protected TweenData(GameObject target, float duration)
    {
        this.target = target;
        this.duration = duration;
    }

    public virtual void OnStart()
    {
    }

    public virtual void OnEnd()
    {
    }
}
