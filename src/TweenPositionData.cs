using UnityEngine;

/// <summary>
/// A step that moves its target to a local position over its duration.
/// </summary>
public class TweenPositionData : TweenData
{
    private Vector3 position;

    public TweenPositionData(GameObject target, float duration, Vector3 position) : base(target, duration)
    {
        this.position = position;
    }

    public override void OnStart()
    {
        TweenPosition.Begin(target, duration, position);
    }
}
