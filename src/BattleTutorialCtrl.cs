using UnityEngine;

/// <summary>
/// Holds the battle while a tutorial dialogue plays.
/// </summary>
public class BattleTutorialCtrl : MonoBehaviour
{
    private float speed = 1f;

    public void Pause()
    {
        speed = Time.timeScale;
        Time.timeScale = 0;
    }

    public void Resume()
    {
        Time.timeScale = speed;
    }
}
