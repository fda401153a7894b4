using System;
using UnityEngine;

/// <summary>
/// A step that waits its duration, then calls its function.
/// </summary>
public class TweenFunctionData : TweenData
{
    private Action function;

    public TweenFunctionData(GameObject target, float duration, Action function) : base(target, duration)
    {
        this.function = function;
    }

    public override void OnEnd()
    {
        function();
    }
}
