/*
 * Pairs a GameServerVO with a level, head icon and name.
 */
using UnityEngine;

public class GameServerEverLogedVO {
    public GameServerVO serverVOInfo;
    public int level;
    public int headIcon;
    public string name;
}
