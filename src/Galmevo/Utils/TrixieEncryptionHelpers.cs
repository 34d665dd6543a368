using System;
using System.Security.Cryptography;
using System.Text;

namespace Galmevo.Utils
{
    public class TrixieEncryptionHelpers
    {
        private static byte[] salt1 = Encoding.ASCII.GetBytes(e.vt(23386));
        private static byte[] salt2 = Encoding.ASCII.GetBytes(e.vt(23371));

        public static string EncryptString(string ClearText)
        {
            // generate our byte array from string
            byte[] ClearBytes = Encoding.UTF8.GetBytes(ClearText);
            SymmetricAlgorithm algo = SymmetricAlgorithm.Create();

            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            CryptoStream crypto = new CryptoStream(stream, algo.CreateEncryptor(salt1, salt2),
                                                    CryptoStreamMode.Write);
            crypto.Write(ClearBytes, 0, ClearBytes.Length);
            crypto.Close();

            return Convert.ToBase64String(stream.ToArray());
        }

        public static string DecryptString(string EncryptedText)
        {
            byte[] EncryptedBytes = Convert.FromBase64String(EncryptedText);

            SymmetricAlgorithm algo = SymmetricAlgorithm.Create();

            System.IO.MemoryStream stream = new System.IO.MemoryStream();

            CryptoStream crypto = new CryptoStream(stream, algo.CreateDecryptor(salt1, salt2),
                                                    CryptoStreamMode.Write);
            crypto.Write(EncryptedBytes, 0, EncryptedBytes.Length);
            crypto.Close();

            return Encoding.UTF8.GetString(stream.ToArray());
        }

        public static string UserName
        {
            get
            {
                return EncryptString(System.Environment.UserName);
            }
        }
    }
}
