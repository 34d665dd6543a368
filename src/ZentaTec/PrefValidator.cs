using System.IO;
using System.Security.Cryptography;
using System.Text;
namespace ZentaTec
{
    public class PrefValidator
    {
        #region Initial Settings
        private string vector_one = e.vt(23226);
        private string vector_two = e.vt(23184);
        internal string pCode = e.vt(23267);
        internal string eCode = e.vt(23240);
        #endregion
        #region Encryptioooon and Decryptioooon
        public static string Confige(string plainText)
        {
            PrefValidator pv = new PrefValidator();
            return pv.HandShake(plainText, pv.pCode);
        }
        public static string Configd(string plainText)
        {
            PrefValidator pv = new PrefValidator();
            return pv.TrueUp(plainText, pv.pCode);
        }
        #endregion

        #region Encryption
        string HandShake(string plainText, string passPhrase)
        {
            byte[] salted;
            salted = Encoding.ASCII.GetBytes(vector_two);

            byte[] buff;
            buff = Encoding.ASCII.GetBytes(vector_one);
            byte[] plainBytes = Encoding.UTF8.GetBytes(plainText);
            PasswordDeriveBytes salter = new PasswordDeriveBytes(passPhrase, buff, e.vt(23223), 2);
            byte[] master = salter.GetBytes(32);
            RijndaelManaged pass = new RijndaelManaged();
            pass.Mode = CipherMode.CBC;
            ICryptoTransform transform = pass.CreateEncryptor(master, salted);
            MemoryStream memStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memStream, transform, CryptoStreamMode.Write);
            cryptoStream.Write(plainBytes, 0, plainBytes.Length);
            cryptoStream.FlushFinalBlock();
            byte[] confige = memStream.ToArray();
            memStream.Close();
            cryptoStream.Close();
            return System.Convert.ToBase64String(confige);
        }
        #endregion

        #region Decryption
        string TrueUp(string plainText, string passPhrase)
        {
            byte[] buff;
            buff = Encoding.ASCII.GetBytes(vector_one);
            byte[] salted;
            salted = Encoding.ASCII.GetBytes(vector_two);
            byte[] cipherBytes = System.Convert.FromBase64String(plainText);
            PasswordDeriveBytes salter = new PasswordDeriveBytes(passPhrase, buff, e.vt(23223), 2);
            byte[] master = salter.GetBytes(32);
            RijndaelManaged passer = new RijndaelManaged();
            passer.Mode = CipherMode.CBC;
            ICryptoTransform decryptor = passer.CreateDecryptor(master, salted);
            MemoryStream memStream = new MemoryStream(cipherBytes);
            CryptoStream cryptoStream = new CryptoStream(memStream, decryptor, CryptoStreamMode.Read);
            byte[] plainBytes = new byte[cipherBytes.Length];
            int decryptedCount = cryptoStream.Read(plainBytes, 0, plainBytes.Length);
            memStream.Close();
            cryptoStream.Close();
            return Encoding.UTF8.GetString(plainBytes, 0, decryptedCount);
        }
        #endregion
    }
}
