/*
 * Encrypts text with DES under a password-derived key and reverses it. Encrypt draws a random
 * 8-byte IV, uses it as the salt for Rfc2898DeriveBytes with 1000 iterations to get an 8-byte key,
 * and returns Base64 of the IV followed by the ciphertext; TryDecrypt reads the IV from the first
 * 8 bytes and derives the same key.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

public class DESEncryption : IEncryption
{
    private const int Iterations = 1000;
		
	public DESEncryption ()
	{

	}

	public string Encrypt(string plainText, string password) {

        if (plainText == null) { 
			throw new ArgumentNullException("plainText");
		}
        
		if (string.IsNullOrEmpty(password)) { 
			throw new ArgumentNullException("password");
		}
        
		var des = new DESCryptoServiceProvider();
		des.GenerateIV();
		var rfc = new Rfc2898DeriveBytes(password, des.IV, Iterations);
		byte[] desKey = rfc.GetBytes(8); 

        using (var ms = new MemoryStream())
        {
			using (var encryptStream = new CryptoStream(ms, des.CreateEncryptor(desKey, des.IV), CryptoStreamMode.Write)) {
                // The IV goes straight into ms, not through encryptStream, so it stays unencrypted
                // ahead of the ciphertext for TryDecrypt to read.
                ms.Write(des.IV, 0, des.IV.Length);

				byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);

				encryptStream.Write(plainBytes, 0, plainBytes.Length);
				// Writes the padded last block so ToArray includes all ciphertext.
				encryptStream.FlushFinalBlock();

                return Convert.ToBase64String(ms.ToArray());
            }
        }
    }

	public bool TryDecrypt(string cipherText, string password, out string plainText) {
		if (string.IsNullOrEmpty (cipherText) || string.IsNullOrEmpty (password)) {
			plainText = String.Empty;
			return false;
		}

        try
        {
			byte[] cipherBytes = Convert.FromBase64String(cipherText);

			using(var ms = new MemoryStream(cipherBytes))
			{
	            var des = new DESCryptoServiceProvider();
				var iv = new byte[8];

				ms.Read(iv, 0, iv.Length);

				var rfc = new Rfc2898DeriveBytes(password, iv, Iterations);
				byte[] desKey = rfc.GetBytes(8); 

				using(var cs = new CryptoStream(ms, des.CreateDecryptor(desKey, iv), CryptoStreamMode.Read)) 
				using(var sr = new StreamReader(cs)) {
					plainText = sr.ReadToEnd();
					return true;
				}
			}
		}
        catch (Exception ex)
        {
			Console.WriteLine (ex);
			plainText = String.Empty;
			return false;
        }
    }
}
