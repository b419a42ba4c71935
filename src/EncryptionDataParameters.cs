/// <summary>
/// Values must stay distinct, since each names a different parameter.
/// </summary>
public static class EncryptionDataParameters
{
    public const byte Mode = 0; // used for Operations and Responses
    public const byte Secret1 = 1; // used for Operations and Responses
    public const byte Secret2 = 2; // used for Operations and Responses
}
