/// <summary>
/// No explicit values: MasterServer is 0, GameServer 1, NameServer 2.
/// </summary>
public enum ServerConnection
{
    /// <summary>A connection to the Master Server, the initial server to connect to.</summary>
    MasterServer,
    /// <summary>A connection to a Game Server.</summary>
    GameServer,
    /// <summary>A connection to the Name Server.</summary>
    NameServer
}
