/*
 * Encrypts strings to Base64 text and decrypts them back, using Rijndael in CBC mode with zero
 * padding. The string overloads turn the key and IV into UTF-8 bytes and pass them to the
 * byte-array overloads. Encryption writes the text through a StreamWriter into a CryptoStream over
 * a MemoryStream and Base64-encodes the buffer. Decryption reverses these steps, strips the zero
 * padding, and logs and returns null on any failure.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SolvoTix
{
public static class CCrypt
{
    public static string GetCrypted(string str, string pKey, string pIv)
    {
        Encoding encoding = Encoding.UTF8;
        // The UTF-8 bytes are used as the key and IV directly, so their byte counts must already
        // be sizes Rijndael accepts: 16, 24 or 32 for the key, and 16 for the IV at the default
        // 128-bit block size.
        byte[] rijnKey = encoding.GetBytes(pKey);
        byte[] rijnIV = encoding.GetBytes(pIv);
        return GetCrypted(str, rijnKey, rijnIV);
    }
 
    public static string GetCrypted(string str, byte[] rijnKey, byte[] rijnIV)
    {
        string base64String;
        // Zero padding fills the last block with zero bytes instead of marking its length, which
        // is why GetDecrypted trims trailing '\0' characters.
        RijndaelManaged managed = new RijndaelManaged
        {
            Mode = CipherMode.CBC,
            Padding = PaddingMode.Zeros
        };
        using (MemoryStream memoryStream = new MemoryStream())
        {
            using (ICryptoTransform transform = managed.CreateEncryptor(rijnKey, rijnIV))
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Write))
                {
                    using (StreamWriter writer = new StreamWriter(cryptoStream))
                    {
                        writer.Write(str);
                        // Closing the writer flushes the text through the crypto stream, so the
                        // final padded block is in the MemoryStream before ToArray reads it.
                        writer.Close();
                    }
                    cryptoStream.Close();
                }
            }
            // ToArray still returns the buffer after the MemoryStream has been closed by the
            // nested streams.
            base64String = Convert.ToBase64String(memoryStream.ToArray());
            memoryStream.Close();
        }
        managed.Clear();
        managed = null;
        return base64String;
    }
 
    public static string GetDecrypted(string data, string pKey, string pIv)
    {
        Encoding encoding = Encoding.UTF8;
        byte[] rijnKey = encoding.GetBytes(pKey);
        byte[] rijnIV = encoding.GetBytes(pIv);
        return GetDecrypted(data, rijnKey, rijnIV);
    }
 
    public static string GetDecrypted(string data, byte[] rijnKey, byte[] rijnIV)
    {
        try
        {
            string str;
            RijndaelManaged managed = new RijndaelManaged
            {
                Mode = CipherMode.CBC,
                Padding = PaddingMode.Zeros
            };
            // Input that is not valid Base64 throws here, and the catch below turns that into a
            // null result.
            byte[] buffer = Convert.FromBase64String(data);
            ICryptoTransform transform = managed.CreateDecryptor(rijnKey, rijnIV);
            using (MemoryStream memoryStream = new MemoryStream(buffer))
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, transform, CryptoStreamMode.Read))
                {
                    using (StreamReader reader = new StreamReader(cryptoStream))
                    {
                        str = reader.ReadToEnd();
                        reader.Close();
                    }
                    cryptoStream.Close();
                }
                memoryStream.Close();
            }
            transform = null;
            buffer = null;
            managed = null;
            // Removes the zero-padding characters. Any '\0' characters that really ended the
            // plaintext are removed as well.
            return str.TrimEnd(new char[] { '\0' });
        }
        catch (Exception exception)
        {
            // Every failure, including a wrong key or IV size, returns null, so callers must check
            // for null.
            CDebug.LogError("CCrypt.GetDecrypted ERROR\n" + exception.Message);
            return null;
        }
    }
}
}
