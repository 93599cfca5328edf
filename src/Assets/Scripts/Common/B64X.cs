/*
 * Converts strings to Base64 text by XOR-ing their UTF-8 bytes with a repeating key, and back
 * again. Because XOR undoes itself, Decode and Decrypt reuse the private Encode, and text only
 * round-trips when both directions use the same key.
 */
using System;
using System.Text;

namespace Assets.Scripts.Common
{
    public static class B64X
    {
        /// <summary>
        /// Sixteen random bytes made once per run, so Encode output decodes with this Key only in
        /// that run unless Key is replaced.
        /// </summary>
        public static byte[] Key = Guid.NewGuid().ToByteArray();

        public static string Encode(string value)
        {
            return Convert.ToBase64String(Encode(Encoding.UTF8.GetBytes(value), Key));
        }

        public static string Decode(string value)
        {
            return Encoding.UTF8.GetString(Encode(Convert.FromBase64String(value), Key));
        }

        public static string Encrypt(this string value, string key)
        {
            return Convert.ToBase64String(Encode(Encoding.UTF8.GetBytes(value), Encoding.UTF8.GetBytes(key)));
        }

        public static string Decrypt(this string value, string key)
        {
            return Encoding.UTF8.GetString(Encode(Convert.FromBase64String(value), Encoding.UTF8.GetBytes(key)));
        }

        /// <summary>
        /// Overwrites bytes in place and cycles the key: with a 3-byte key, byte 3 uses key[0]
        /// again. Example: 0x41 ^ 0x0F gives 0x4E, and a second XOR restores 0x41.
        /// </summary>
        private static byte[] Encode(byte[] bytes, byte[] key)
        {
            var k = 0;
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] ^= key[k];
                k++;
                if (k == key.Length)
                    k = 0;
            }
            return bytes;
        }
    }
}
