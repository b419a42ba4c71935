/// <summary>
/// Matchmaking Mode defines how clients fill rooms when matchmaking.
/// </summary>
public enum MatchmakingMode : byte
{
    /// <summary>Fills up one room after the other.</summary>
    FillRoom = 0,

    /// <summary>Distributes players across available rooms sequentially but takes filter into account. Without filter, rooms get players evenly distributed.</summary>
    SerialMatching = 1,

    /// <summary>Joins a (fully) random room. Expected properties must match.</summary>
    RandomMatching = 2,
}
