using UnityEngine;

/// <summary>
/// The root of a level's map: the path, tower, end-point, NPC and scene-object marks are under it, and enemies
/// go under its enemyRoot.
/// </summary>
public class LevelInfo : MonoBehaviour
{
    private static LevelInfo instance;

    public Transform enemyRoot;

    public static LevelInfo GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        if (enemyRoot == null)
        {
            enemyRoot = new GameObject("EnemyRoot").transform;
            enemyRoot.SetParent(transform, false);
        }
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }
}
