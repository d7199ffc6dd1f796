/*
 * XORs UTF-8 bytes with a repeating key and wraps the result in Base64. Since XOR undoes itself,
 * one private Encode serves both directions. All four public methods return null for null or empty
 * input.
 */
using System;
using System.Text;

/// <summary>
/// XOR obfuscation of UTF8 strings with a key, stored as Base64.
/// </summary>
public class B64X
{
    /// <summary>
    /// A new random 16-byte key is made each time the type initializes. Text from Encode decodes
    /// with Decode only while that same Key is in place.
    /// </summary>
    public static byte[] Key = Guid.NewGuid().ToByteArray();
    public static string Encode(string value)
    {
        return string.IsNullOrEmpty(value)
            ? null
            : Convert.ToBase64String(Encode(Encoding.UTF8.GetBytes(value), Key));
    }

    public static string Decode(string value)
    {
        return string.IsNullOrEmpty(value)
            ? null
            : Encoding.UTF8.GetString(Encode(Convert.FromBase64String(value), Key));
    }

    public static string Encrypt(string value, string key)
    {
        return string.IsNullOrEmpty(value)
            ? null
            : Convert.ToBase64String(Encode(Encoding.UTF8.GetBytes(value), Encoding.UTF8.GetBytes(key)));
    }

    public static string Decrypt(string value, string key)
    {
        return string.IsNullOrEmpty(value)
            ? null
            : Encoding.UTF8.GetString(Encode(Convert.FromBase64String(value), Encoding.UTF8.GetBytes(key)));
    }

    /// <summary>
    /// Changes the array in place and returns it. The key index wraps, so with a 16-byte key, byte
    /// 16 is XORed with key[0] again.
    /// </summary>
    private static byte[] Encode(byte[] bytes, byte[] key)
    {
        for (int i = 0, k = 0; i < bytes.Length; i++)
        {
            bytes[i] ^= key[k];
            if (++k == key.Length) k = 0;
        }
        return bytes;
    }
}
