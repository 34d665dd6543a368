using System;
using System.IO;
using System.Security.Cryptography;

namespace Calnoza.Utils
{
  // AES over whole streams: each 16-byte block is ciphered on its own, the last one padded with
  // zeros, so decrypted data may carry trailing zero bytes.
  public class Aes
  {
    public enum KeySize
    {
      Key256 = 32,
    }

    private readonly byte[] _Key;

    public Aes(KeySize keySize, byte[] key)
    {
      if (key == null || key.Length != (int)keySize)
      {
        throw new ArgumentException("The key must be " + (int)keySize + " bytes long");
      }
      _Key = (byte[])key.Clone();
    }

    public void CipherStream(Stream input, Stream output)
    {
      Transform(input, output, true);
    }

    public void InvCipherStream(Stream input, Stream output)
    {
      Transform(input, output, false);
    }

    private void Transform(Stream input, Stream output, bool encrypt)
    {
      using (RijndaelManaged rijndael = new RijndaelManaged())
      {
        rijndael.BlockSize = 128;
        rijndael.Mode = CipherMode.ECB;
        rijndael.Padding = PaddingMode.Zeros;
        rijndael.Key = _Key;
        using (ICryptoTransform transform = encrypt ? rijndael.CreateEncryptor() : rijndael.CreateDecryptor())
        {
          CryptoStream crypto = new CryptoStream(output, transform, CryptoStreamMode.Write);
          input.CopyTo(crypto);
          crypto.FlushFinalBlock();
        }
      }
    }
  }
}
