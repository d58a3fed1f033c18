using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GALRANIA.Common
{
  /// <summary>
  /// Writes settings values one after the other, with no names: Deserializer must read them back
  /// in the same order and with the matching methods. Every value goes to the stream at once, so
  /// nothing is lost when the writer is never disposed; disposing leaves the stream open.
  /// Format: int as 4 bytes little-endian, bool as 1 byte, string as its UTF-8 length (7-bit
  /// encoded) and bytes, Guid as 16 bytes, lists and dictionaries as a count and their items,
  /// password as a length and the encrypted bytes.
  /// </summary>
  public class Serializer : IDisposable
  {
    private readonly BinaryWriter m_Writer;

    public Serializer(Stream output)
    {
      m_Writer = new BinaryWriter(output, new UTF8Encoding(false), true);
    }

    public void Write(int value)
    {
      m_Writer.Write(value);
    }

    /// <summary>
    /// A null string is written, and read back, as an empty one.
    /// </summary>
    public void Write(string value)
    {
      m_Writer.Write(value ?? string.Empty);
    }

    public void Write(bool value)
    {
      m_Writer.Write(value);
    }

    public void Write(Guid value)
    {
      m_Writer.Write(value.ToByteArray());
    }

    public void Write(List<string> values)
    {
      m_Writer.Write(values.Count);
      foreach (string value in values)
      {
        Write(value);
      }
    }

    public void Write(ICollection<KeyValuePair<Guid, byte[]>> values)
    {
      m_Writer.Write(values.Count);
      foreach (KeyValuePair<Guid, byte[]> value in values)
      {
        Write(value.Key);
        m_Writer.Write(value.Value.Length);
        m_Writer.Write(value.Value);
      }
    }

    public void WritePath(string value)
    {
      Write(value);
    }

    /// <summary>
    /// The password is encrypted (AES, a new random IV each time), so it never shows as plain
    /// text in saved settings. An empty password is written as length 0.
    /// </summary>
    public void WritePassword(string value)
    {
      if (string.IsNullOrEmpty(value))
      {
        m_Writer.Write(0);
        return;
      }
      using (Aes aes = PasswordCipher())
      {
        aes.GenerateIV();
        byte[] plain = Encoding.UTF8.GetBytes(value);
        byte[] cipher;
        using (ICryptoTransform encryptor = aes.CreateEncryptor())
        {
          cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);
        }
        m_Writer.Write(aes.IV.Length + cipher.Length);
        m_Writer.Write(aes.IV);
        m_Writer.Write(cipher);
      }
    }

    /// <summary>
    /// The cipher of the settings passwords; its key is fixed, so any station reads the settings
    /// another one saved.
    /// </summary>
    internal static Aes PasswordCipher()
    {
      Aes aes = Aes.Create();
      using (SHA256 sha = SHA256.Create())
      {
        aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes("GALRANIA.Common settings password"));
      }
      aes.Mode = CipherMode.CBC;
      aes.Padding = PaddingMode.PKCS7;
      return aes;
    }

    public void Dispose()
    {
      m_Writer.Dispose();
    }
  }
}
