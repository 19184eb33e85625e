/*
 * Checks SecurePlayerPrefs against the PlayerPrefs it writes through: a value set under a key is
 * stored encrypted under the uppercase hex MD5 of that key, never under the key itself, and reads
 * back only with the same password. A wrong password or a missing key gives an empty string or the
 * default.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SecurePlayerPrefsTests
{
    public SecurePlayerPrefsTests()
    {
        // Every test gets a fresh prefs file through PLAYER_PREFS; the variable is process-wide,
        // which is why test parallelization is disabled for the assembly.
        Environment.SetEnvironmentVariable("PLAYER_PREFS", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
    }

    static string Md5(string key)
    {
        return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(key)));
    }

    [Fact]
    public void StoresEncryptedUnderTheKeysMd5AndReadsItBackWithThePassword()
    {
        SecurePlayerPrefs.SetString("HighScore", "12345", "pass");
        PlayerPrefs.Save();

        string stored = PlayerPrefs.GetString(Md5("HighScore"));
        Assert.False(PlayerPrefs.HasKey("HighScore"));
        Assert.NotEqual("", stored);
        Assert.DoesNotContain("12345", stored);
        Assert.Equal("12345", SecurePlayerPrefs.GetString("HighScore", "pass"));
        // The three-argument overload takes a default before the password; with the key present
        // the default is not used.
        Assert.Equal("12345", SecurePlayerPrefs.GetString("HighScore", "none", "pass"));
    }

    [Fact]
    public void AWrongPasswordOrAMissingKeyGivesEmptyOrTheDefault()
    {
        // "12345" encrypted with the password "pass" by DESEncryption.
        PlayerPrefs.SetString(Md5("HighScore"), CipherOfPass);

        Assert.Equal("12345", SecurePlayerPrefs.GetString("HighScore", "pass"));
        Assert.Equal("", SecurePlayerPrefs.GetString("HighScore", "wrong"));
        Assert.Equal("", SecurePlayerPrefs.GetString("Missing", "pass"));
        // A missing key gives an empty string, or the default when one is passed.
        Assert.Equal("none", SecurePlayerPrefs.GetString("Missing", "none", "pass"));
        Assert.False(SecurePlayerPrefs.HasKey("Missing"));
    }

    const string CipherOfPass = "Ju7zvEDMKIIK67iIYLHx6A==";
}
