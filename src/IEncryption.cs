using UnityEngine;

/// <summary>
/// Password-based string encryption. TryDecrypt reports success through its return value, not by
/// throwing.
/// </summary>
public interface IEncryption
{
    /// <summary>
    /// Encrypt plainText with password.
    /// </summary>
    string Encrypt(string plainText, string password);

    /// <summary>
    /// Decrypt cipherText with password. out variable plainText
    /// </summary>
    bool TryDecrypt(string cipherText, string password, out string plainText);
}
