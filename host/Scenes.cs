using UnityEngine;

/// <summary>
/// The scenes the game loads, built in code (a scene is not a file here): the start scene is one object
/// carrying Main; the battle scene is the level root (LevelInfo) with the marks of the entered wave's map; the
/// mass PvP scene is the level root with the two sides' paths; the main city is its model stage.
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
        else if (level == Main.BATTLE_SCENE)
        {
            BuildMap(StaticDataCenter.GetBattleNormalTemplate(Main.waveID).mapID);
        }
        else if (level == Main.MASS_PVP_SCENE)
        {
            GameObject root = new GameObject("Level");
            root.AddComponent<LevelInfo>();
            Path(root, LevelManagerMassPVP.LEFT_PATH, new Vector3(0, 0, 0), new Vector3(0, 0, 2000));
            Path(root, LevelManagerMassPVP.RIGHT_PATH, new Vector3(0, 0, 2000), new Vector3(0, 0, 0));
        }
        else if (level == Main.CITY_SCENE)
        {
            BuildModelStage();
        }
        else
        {
            Debug.Log("scene " + level + " has nothing to build");
        }
    }

    /// <summary>
    /// Map 1: one path straight up to the end point with a tower beside its middle. Map 2: two paths that meet
    /// at the end point, a tower beside each.
    /// </summary>
    static void BuildMap(string mapID)
    {
        GameObject root = new GameObject("Level");
        root.AddComponent<LevelInfo>();
        if (mapID == "2")
        {
            Path(root, 1, new Vector3(-300, 0, 0), new Vector3(-300, 0, 1000), new Vector3(0, 0, 2000));
            Path(root, 2, new Vector3(300, 0, 0), new Vector3(300, 0, 1000), new Vector3(0, 0, 2000));
            Mark<TowerMark>(root, "Tower1", new Vector3(-100, 0, 1000), 0).id = -1;
            Mark<TowerMark>(root, "Tower2", new Vector3(100, 0, 1000), 0).id = -2;
        }
        else
        {
            Path(root, 1, new Vector3(0, 0, 0), new Vector3(0, 0, 2000));
            Mark<TowerMark>(root, "Tower1", new Vector3(200, 0, 1000), 0).id = -1;
        }
        Mark<EndPointMark>(root, "EndPointMark", new Vector3(0, 0, 2000), 180).id = 9001;
    }

    static void Path(GameObject root, int id, params Vector3[] points)
    {
        PathMark path = Mark<PathMark>(root, "Path" + id, Vector3.zero, 0);
        path.id = id;
        path.roadPoints = new Transform[points.Length];
        for (int i = 0; i < points.Length; i++)
        {
            path.roadPoints[i] = new GameObject("Point" + i).transform;
            path.roadPoints[i].SetParent(path.transform, false);
            path.roadPoints[i].position = points[i];
        }
    }

    static T Mark<T>(GameObject root, string name, Vector3 position, float angle) where T : Component
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(root.transform, false);
        go.transform.position = position;
        go.transform.rotation = Quaternion.AngleAxis(angle, Vector3.up);
        return go.AddComponent<T>();
    }

    /// <summary>
    /// The city's model stage behind the screens (DisplayModelManager): the shown model's root with its slot and
    /// the three competition slots, the background and the two effects.
    /// </summary>
    static void BuildModelStage()
    {
        DisplayModelManager stage = new GameObject("DisplayModelManager").AddComponent<DisplayModelManager>();
        stage.showModelRoot = Child(stage.gameObject, "showModelRoot");
        stage.showModelCtrl = Child(stage.showModelRoot, "showModelCtrl").AddComponent<DisplayModelController>();
        stage.competitionHeroModelArray = new DisplayModelController[3];
        for (int i = 0; i < 3; i++)
        {
            stage.competitionHeroModelArray[i] = Child(stage.showModelRoot, "competitionHero" + i).AddComponent<DisplayModelController>();
        }
        stage.bgRender = Child(stage.gameObject, "bgRender").AddComponent<MeshRenderer>();
        stage.heroLevelUpEffect = Child(stage.gameObject, "heroLevelUpEffect").AddComponent<UIParticleEffect>();
        stage.heroAroundEffect = Child(stage.gameObject, "heroAroundEffect").AddComponent<UIParticleEffect>();
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform, false);
        return child;
    }
}
