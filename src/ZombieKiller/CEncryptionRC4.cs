/*
 * Implements the RC4 stream cipher: the key scrambles a 256-byte permutation, and each data byte
 * is then XORed with the next keystream byte. XOR undoes itself, so encrypt and decrypt take the
 * same path. The string overloads wrap that path in UTF-16 bytes and Base64 text.
 */
using System.Linq;
using System.Text;
using System;

namespace ZombieKiller
{

    public static class CEncryptionRC4
    {
        public static string Encrypt(string data, string key)
        {
            Encoding encoding = Encoding.Unicode;
            return Convert.ToBase64String(Encrypt(encoding.GetBytes(key), encoding.GetBytes(data)));
        }

        public static string Decrypt(string data, string key)
        {
            Encoding encoding = Encoding.Unicode;
            return encoding.GetString(Encrypt(encoding.GetBytes(key), Convert.FromBase64String(data)));
        }

        public static byte[] Encrypt(byte[] key, byte[] data)
        {
            return EncryptOutput(key, data).ToArray();
        }

        public static byte[] Decrypt(byte[] key, byte[] data)
        {
            return EncryptOutput(key, data).ToArray();
        }

        private static byte[] EncryptInitalize(byte[] key)
        {
            byte[] s = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();

            // Key schedule: starting from the identity permutation 0..255, each slot is swapped
            // with a position driven by the cycling key bytes. The key must be non-empty, because
            // its length is the divisor.
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + key[i % key.Length] + s[i]) & 255;

                Swap(s, i, j);
            }

            return s;
        }

        private static System.Collections.Generic.IEnumerable<byte> EncryptOutput(byte[] key, System.Collections.Generic.IEnumerable<byte> data)
        {
            byte[] s = EncryptInitalize(key);
            int i = 0;
            int j = 0;

            // The lambda captures i, j and s, so the keystream advances once per byte, in order.
            // The result is lazy, and ToArray in the callers runs it once.
            return data.Select(b =>
            {
                i = (i + 1) & 255;
                j = (j + s[i]) & 255;

                Swap(s, i, j);

                return (byte)(b ^ s[(s[i] + s[j]) & 255]);
            });


        }

        private static void Swap(byte[] s, int i, int j)
        {
            byte c = s[i];

            s[i] = s[j];
            s[j] = c;
        }
    }
}
