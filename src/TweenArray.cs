using System.Collections;
using UnityEngine;

/// <summary>
/// Plays tween steps (TweenData) one after another: the first after a delay, each next one when the one before
/// it has run its duration. Beginning again on the same object drops the steps not played yet.
/// </summary>
public class TweenArray : MonoBehaviour
{
    public static TweenArray Begin(GameObject go, float delay, TweenData[] datas)
    {
        TweenArray array = go.GetComponent<TweenArray>();
        if (array == null)
        {
            array = go.AddComponent<TweenArray>();
        }
        array.StopAllCoroutines();
        array.StartCoroutine(array.Play(delay, datas));
        return array;
    }

    private IEnumerator Play(float delay, TweenData[] datas)
    {
        yield return new WaitForSeconds(delay);
        foreach (TweenData data in datas)
        {
            data.OnStart();
            if (data.duration > 0)
            {
                yield return new WaitForSeconds(data.duration);
            }
            data.OnEnd();
        }
    }
}
