/// <summary>
/// Lobby types available. Depending on the lobby type some features can be limited. E.g. in AsyncRandomLobby you can't get a room list
/// </summary>
public enum LobbyType : byte
{
    /// <summary>
    /// This lobby is used unless another is defined by game or JoinRandom.
    /// </summary>
    Default = 0,

    /// <summary>The lobby allows filter-based matchmaking for rooms.</summary>
    SqlLobby = 2,

    /// <summary>No list of games is sent by server. Rooms can only be joined in "random" matchmaking because you don't have a roomlist.</summary>
    AsyncRandomLobby = 3,
}
