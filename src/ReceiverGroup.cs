/// <summary>
/// Three receiver choices: the others, everyone, or the master client alone.
/// </summary>
public enum ReceiverGroup : byte
{
    Others = 0,
    All = 1,
    MasterClient = 2,
}
