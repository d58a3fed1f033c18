using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GALRANIA.Common
{
  /// <summary>
  /// Reads back what Serializer wrote, value by value in the same order. The constructor reads
  /// nothing; a read past the end of the stream throws EndOfStreamException, so an empty stream
  /// lets each reader fall back to its defaults. Disposing leaves the stream open.
  /// </summary>
  public class Deserializer : IDisposable
  {
    private readonly BinaryReader m_Reader;

    public Deserializer(Stream input)
    {
      m_Reader = new BinaryReader(input, new UTF8Encoding(false), true);
    }

    public int ReadInt32()
    {
      return m_Reader.ReadInt32();
    }

    public string ReadString()
    {
      return m_Reader.ReadString();
    }

    public bool ReadBoolean()
    {
      return m_Reader.ReadBoolean();
    }

    public Guid ReadGuid()
    {
      return new Guid(ReadBytes(16));
    }

    public string ReadPath()
    {
      return ReadString();
    }

    public List<string> ReadListString()
    {
      int count = ReadInt32();
      List<string> values = new List<string>();
      for (int i = 0; i < count; i++)
      {
        values.Add(ReadString());
      }
      return values;
    }

    public IDictionary<Guid, byte[]> ReadDicoGuidByteArray()
    {
      int count = ReadInt32();
      IDictionary<Guid, byte[]> values = new Dictionary<Guid, byte[]>();
      for (int i = 0; i < count; i++)
      {
        Guid key = ReadGuid();
        values[key] = ReadBytes(ReadInt32());
      }
      return values;
    }

    public string ReadPassword()
    {
      byte[] data = ReadBytes(ReadInt32());
      if (0 == data.Length)
      {
        return string.Empty;
      }
      using (Aes aes = Serializer.PasswordCipher())
      {
        int ivLength = aes.BlockSize / 8;
        byte[] iv = new byte[ivLength];
        Array.Copy(data, iv, ivLength);
        aes.IV = iv;
        using (ICryptoTransform decryptor = aes.CreateDecryptor())
        {
          return Encoding.UTF8.GetString(
            decryptor.TransformFinalBlock(data, ivLength, data.Length - ivLength));
        }
      }
    }

    /// <summary>
    /// BinaryReader.ReadBytes returns fewer bytes at the end of the stream; this throws instead.
    /// </summary>
    private byte[] ReadBytes(int count)
    {
      if (0 > count)
      {
        throw new InvalidDataException("Deserialization: negative length.");
      }
      byte[] bytes = m_Reader.ReadBytes(count);
      if (bytes.Length != count)
      {
        throw new EndOfStreamException();
      }
      return bytes;
    }

    public void Dispose()
    {
      m_Reader.Dispose();
    }
  }
}
