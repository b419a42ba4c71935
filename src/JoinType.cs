using UnityEngine;

/// <summary>
/// Options for how join operations can be handled by The Realtime server.
/// </summary>
public enum JoinMode : byte
{
    /// <summary>Regular join. The room must exist.</summary>
    Default = 0,

    /// <summary>Join the room, or create it if it's not existing.</summary>
    CreateIfNotExists = 1,

    /// <summary>Join a room if exists or rejoin if user was an active player with userID on this room.</summary>
    JoinOrRejoin = 2,

    /// <summary>A room rejoin - not for first join to room - expects the player to be an (inactive) member of the room already.</summary>
    RejoinOnly = 3,
}


/// <summary>
/// Types of join operations
/// </summary>
internal enum JoinType
{
    /// <summary>Regular join operation. Clients call CreateRoom or JoinRoom and enter a room where everyone can find them.</summary>
    CreateRoom = 0,
    /// <summary>
    /// The description above covers both CreateRoom and JoinRoom.
    /// </summary>
    JoinRoom = 1,

    /// <summary>Used when clients want to find a room to play. A room gets created if needed.</summary>
    JoinRandomRoom = 2,

    /// <summary>
    /// Explicit numbers keep each join type's value stable if members are reordered.
    /// </summary>
    JoinOrCreateRoom = 3,
}
