public enum ChoiceType
{
    Predominant = 0,
    Probable = 1
}
public enum ConnectionState
{
    Disconnected = 0,
    Connecting = 1,
    Connected = 2,
    Disconnecting = 3,
    InitializingApplication = 4
}
public enum EncryptionMode
{
    /// <summary>Encrypt only operations payload. Default.</summary>
    PayloadEncryption = 0,
    /// <summary>Encrypts complete datagram (UDP only).</summary>
    DatagramEncryption = 10
}
public enum GizmoShape
{
    Cube = 0,
    Sphere = 1
}
/// <summary>
/// Low is 0, the value of an unset field of this type.
/// </summary>
public enum GraphicsSettings
{
    Low = 0,
    Medium = 1,
    High = 2
}
public enum ItemEffect
{
    Pulsing = 0,
    Fade = 1,
    None = 2
}
/// <summary>
/// None is 0, so an unset field checks no mouse axis.
/// </summary>
public enum MouseCodeEnum
{
    None = 0, //No Mouse axis checked
    ScrollWheel = 1, //Scroll axis to checked
    X = 2, // X axis to checked
    Y = 3 //Y axis to checked
}
public enum NormalBehaviour
{
    swim = 0,
    walk = 1
}
public enum OnSerializeRigidBody
{
    /// <summary>
    /// No explicit values: members are 0, 1, 2 in declaration order, so inserting one shifts the
    /// rest.
    /// </summary>
    OnlyVelocity, // Only the velocity is used.
    OnlyAngularVelocity, // Only the angular velocity is used.
    All, // velocity, angular velocity and rotation is used.
}
/// <summary>
/// Plain values, not flags: PositionAndRotation is 3, yet OnlyRotation | OnlyScale also gives 3.
/// </summary>
public enum OnSerializeTransform
{
    OnlyPosition = 0, // Only the position is used
    OnlyRotation = 1, // Only the rotation is used
    OnlyScale = 2, // Only the scale is used
    PositionAndRotation = 3, // Position and Rotation is used
    All = 4, // Position, Rotation and Scale is used
}
public enum OwnershipOption
{
    Fixed = 0, // Fixed: ownership is fixed. Instantiated with an owner, always owned by that owner.
    Takeover = 1, // Takeover: ownership can be taken away from the current owner
    Request = 2,
}
public enum ParticleEvent
{
    None = 0,
    Attack = 1,
    UI = 2
}
public enum PhotonLogLevel
{
    /// <summary>Show only errors. Minimal output. Note: Some might be "runtime errors" which you have to expect.</summary>
    ErrorsOnly = 0,
    /// <summary>Logs some of the workflow, when it comes to connecting and joining rooms. Recommended.</summary>
    Informational = 1,
    /// <summary>Every bit of information is logged. This can be useful when investigating more complex issues. Not recommended for live deployments.</summary>
    Full = 2
}
/// <summary>
/// GameAndActor equals 3; test single bits with (value &amp; Game) != 0 rather than equality.
/// </summary>
[System.Flags]
public enum PropertyTypeFlag : byte
{
    None = 0, // No Property handling.
    Game = 1, // Low Level Operations which change/set room properties will handle low level datagrams to sync variable.
    Actor = 2, // Low Level Operations which change/set actor properties will handle low level datagrams to sync variable.
    GameAndActor = Game | Actor
}
/// <summary>
/// Cash is 0 and therefore the default of an unset field.
/// </summary>
public enum RewardType
{
    Cash = 0,
    Gold = 1,
    Coins = 2,
    Grenades = 3,
    Flashbang = 4,
    Health = 5,
    Sniper = 6
}
public enum TargetEnum
{
    Height = 0,
    Distance = 1,
    PanX = 2,
    PanY = 3,
    Pivot = 4
}
public enum TweenType
{
    position = 0,
    rotation = 1,
    scale = 2,
}
public enum ViewSynchronization
{
    /// <summary>
    /// Off is 0, so an unset field disables synchronization.
    /// </summary>
    Off = 0,
    ReliableDeltaCompressed = 1, // Reliable if the state changed. Unreliable otherwise.
    Unreliable = 2, // Always send some 'newest state'.
    UnreliableOnChange = 3
}
