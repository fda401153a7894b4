using UnityEngine;

/// <summary>
/// The scenes the game loads, built in code (a scene is not a file here): the start scene is one object
/// carrying Main.
/// </summary>
public static class Scenes
{
    public const string START = "start";

    public static void Build(string level)
    {
        if (level == START)
        {
            new GameObject("Main").AddComponent<Main>();
        }
        else
        {
            Debug.Log("scene " + level + " has nothing to build");
        }
    }
}
