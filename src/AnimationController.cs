using UnityEngine;

/// <summary>
/// Plays an actor's animation clips by name (AniType) and tells how long they run: a clip's length at its speed,
/// or fitted into a given time.
/// </summary>
public class AnimationController : MonoBehaviour
{
    public Animation myAnimation;
    private AniType curAniType = AniType.None;

    void Awake()
    {
        myAnimation = GetComponent<Animation>();
        if (myAnimation == null)
        {
            myAnimation = gameObject.AddComponent<Animation>();
        }
    }

    public float PlayAni(AniType type, float speed = 1f)
    {
        curAniType = type;
        string clip = type.ToString();
        myAnimation.Play(clip);
        myAnimation[clip].speed = speed;
        return speed > 0 ? myAnimation.GetClip(clip).length / speed : 0;
    }

    /// <summary>
    /// Plays the clip at the speed that fits it into time seconds; returns that time.
    /// </summary>
    public float PlayAniInTime(AniType type, float time)
    {
        if (time <= 0)
        {
            return PlayAni(type);
        }
        PlayAni(type, myAnimation.GetClip(type.ToString()).length / time);
        return time;
    }

    public void ChangeCurAniSpeed(float speed)
    {
        myAnimation[curAniType.ToString()].speed = speed;
    }

    public AniType GetCurAniType()
    {
        return curAniType;
    }
}
