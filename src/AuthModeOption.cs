/// <summary>
/// Values are explicit, so reordering the members does not change their numbers.
/// </summary>
public enum AuthModeOption
{
    /// <summary>Authentication is handled in the operations.</summary>
    Auth = 0,
    /// <summary>Authentication is provided via OpAuthenticate (like Photon Cloud does).</summary>
    AuthOnce = 1,
    /// <summary>Like AuthOnce but uses a secure, websocket connection.</summary>
    AuthOnceWss = 2,
}
