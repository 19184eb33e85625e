/*
 * Stores strings in Unity PlayerPrefs under the MD5 hash of the key, passing values through
 * DESEncryption with a caller-supplied password. SetString and GetString need the same password
 * for a value to read back. HasKey checks the hashed key, so callers keep using plain key names.
 */
using UnityEngine;
using System.Text;
using System.IO;
using System.Security.Cryptography;

public static class SecurePlayerPrefs
{
    public static void SetString(string key, string value, string password)
    {
        DESEncryption des = new DESEncryption();

        string md5Key = GenerateMD5(key);
        string encryptedValue = des.Encrypt(value, password);

        PlayerPrefs.SetString(md5Key, encryptedValue);
    }

    public static string GetString(string key, string password)
    {
        string md5Key = GenerateMD5(key);
        if (PlayerPrefs.HasKey(md5Key))
        {
            DESEncryption des = new DESEncryption();

            string encryptedValue = PlayerPrefs.GetString(md5Key);
            string decryptedValue;
            des.TryDecrypt(encryptedValue, password, out decryptedValue);
            return decryptedValue;
        }
        // A missing key yields an empty string, while the three-argument overload returns the
        // caller's default instead.
        return string.Empty;
    }

    public static string GetString(string key, string defaultValue, string password)
    {
        if (HasKey(key))
        {
            return GetString(key, password);
        }
        return defaultValue;
    }

    public static bool HasKey(string key)
    {
        string md5Key = GenerateMD5(key);
        bool hasKey = PlayerPrefs.HasKey(md5Key);
        return hasKey;
    }

    private static string GenerateMD5(string text)
    {
        MD5 md5 = MD5.Create();
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
        byte[] hash = md5.ComputeHash(bytes);
        StringBuilder stringBuilder = new StringBuilder();
        for (int i = 0; i < hash.Length; i++)
        {
            // Each of the 16 hash bytes becomes two uppercase hex digits, giving a 32-character
            // key.
            stringBuilder.Append(hash[i].ToString("X2"));
        }
        return stringBuilder.ToString();
    }
}
