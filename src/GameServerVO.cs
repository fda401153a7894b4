/*
 * Plain server data; its port is kept as a string, not an int.
 */
using UnityEngine;

public class GameServerVO  {
    public int serverID;
    public string serverName;
    public string url;
    public string port;
    public int serverState;
    public int serverWorking;

    public int showServerID; 


}
