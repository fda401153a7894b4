/*
 * Holds an area ID with two lists: the area's GameServerVO entries, and records pairing a server
 * with a level, icon and name. Both constructors create empty lists, so neither list starts null.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameServerArea {
    public List<GameServerVO> gameServers;
    public List<GameServerEverLogedVO> gameServersEverLogined;
    /// <summary>
    /// 区域ID
    /// </summary>
    public int areaID;

    public GameServerArea()
    {
        gameServers = new List<GameServerVO>();
        gameServersEverLogined = new List<GameServerEverLogedVO>();
    }

    public GameServerArea(int id)
    {
        areaID = id;
        gameServers = new List<GameServerVO>();
        gameServersEverLogined = new List<GameServerEverLogedVO>();
    }
}
