/*
 * Encrypts and decrypts strings, byte arrays and files with Rijndael using two separate schemes.
 * sEncrypt and sDecrypt use the Encryptor and Decryptor helpers and carry the IV inside the
 * result, after an "aRs" separator. The Encrypt and Decrypt overloads instead derive both a
 * 32-byte key and a 16-byte IV from the password and the shared salt with PasswordDeriveBytes, so
 * the same password always gives the same key and IV. The string and byte-array password overloads
 * all end in the pair that takes an explicit key and IV, and the file overloads stream through a
 * CryptoStream in 4096-byte chunks. Data can only be read back by the decrypt method of the scheme
 * that wrote it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace libSystem
{
    public class CEncDec
    {
        /// <summary>
        /// Shared by every password overload, so data written with one salt cannot be read back
        /// once it is changed.
        /// </summary>
        private static readonly byte[] m_abSalt = Encoding.ASCII.GetBytes("SALT_PLACEHOLDER");

        #region .NET Encrypt/Decrypt methods

        #region Encapsulate CLR encryption functions
        /// <summary>
        /// The result is laid out as ciphertext, then "aRs", then the base64 IV, and sDecrypt
        /// splits it by that order.
        /// </summary>
        public static string sEncrypt(string a_sClearText, string a_sKey)
        {
            Encryptor encryptor = new Encryptor(EncryptionAlgorithm.Rijndael, a_sKey);

            string sEncryptedText = encryptor.Encrypt(a_sClearText);

            string sIV = Convert.ToBase64String(encryptor.IV);

            return sEncryptedText + "aRs" + sIV;
        }

        public static string sDecrypt(string a_sEncryptedText, string a_sKey)
        {
            // The IV is the fixed-length tail after the "aRs" separator; the base64 text before it
            // may hold "aRs" too.
            int iIVLength = Convert.ToBase64String(Rijndael.Create().IV).Length;
            // A default Rijndael IV is 16 bytes, which is 24 base64 characters, so for an
            // 80-character input the IV is the last 24 characters and the ciphertext is the first
            // 80 - 24 - 3 = 53. Any input shorter than 27 characters makes Substring throw.
            string sEncryptedText = a_sEncryptedText.Substring(0, a_sEncryptedText.Length - iIVLength - 3);
            string sIV = a_sEncryptedText.Substring(a_sEncryptedText.Length - iIVLength);

            byte[] abIV = Convert.FromBase64String(sIV);

            Decryptor decryptor = new Decryptor(EncryptionAlgorithm.Rijndael, abIV);

            string sClearText = decryptor.Decrypt(sEncryptedText, a_sKey);

            return sClearText;
        }

        #region .NET Encrypt/Decrypt Direct Functions
        public static byte[] Encrypt(byte[] clearData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();

            Rijndael alg = Rijndael.Create();
            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(clearData, 0, clearData.Length);
            // Closing the CryptoStream writes the final padded block into the memory stream;
            // calling ToArray before this would miss it.
            cs.Close();
            byte[] encryptedData = ms.ToArray();
            return encryptedData;
        }
        public static string Encrypt(string clearText, string Password)
        {
            // Text is encoded as UTF-16, so Decrypt(string, string) must decode it with
            // Encoding.Unicode to get the same characters back.
            byte[] clearBytes = System.Text.Encoding.Unicode.GetBytes(clearText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, m_abSalt);
            // The first 32 bytes from the derivation become the key and the next 16 become the IV.
            // The decrypt overloads must request them in the same order, or the key and IV will
            // not match.
            byte[] encryptedData = Encrypt(clearBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return Convert.ToBase64String(encryptedData);
        }
        public static byte[] Encrypt(byte[] clearData, string Password)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, m_abSalt);
            return Encrypt(clearData, pdb.GetBytes(32), pdb.GetBytes(16));
        }
        public static void Encrypt(string fileIn, string fileOut, string Password)
        {
            FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, m_abSalt);
            Rijndael alg = Rijndael.Create();
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);
            CryptoStream cs = new CryptoStream(fsOut, alg.CreateEncryptor(), CryptoStreamMode.Write);
            int bufferLen = 4096;
            byte[] buffer = new byte[bufferLen];
            int bytesRead;
            do
            {
                // The loop stops when Read returns 0. That last pass writes zero bytes, which
                // changes nothing.
                bytesRead = fsIn.Read(buffer, 0, bufferLen);
                cs.Write(buffer, 0, bytesRead);
            } while (bytesRead != 0);

            // Closing the CryptoStream flushes the final block and also closes fsOut beneath it.
            cs.Close();
            fsIn.Close();

        }//Encrypt

        public static byte[] Decrypt(byte[] cipherData, byte[] Key, byte[] IV)
        {
            MemoryStream ms = new MemoryStream();
            Rijndael alg = Rijndael.Create();

            alg.Key = Key;
            alg.IV = IV;
            CryptoStream cs = new CryptoStream(ms, alg.CreateDecryptor(), CryptoStreamMode.Write);
            cs.Write(cipherData, 0, cipherData.Length);
            // If the password or the data does not match, the padding check in this Close can
            // throw a CryptographicException.
            cs.Close();
            byte[] decryptedData = ms.ToArray();
            return decryptedData;
        }
        public static string Decrypt(string cipherText, string Password)
        {
            // The input must be the base64 text produced by Encrypt(string, string).
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, m_abSalt);
            byte[] decryptedData = Decrypt(cipherBytes, pdb.GetBytes(32), pdb.GetBytes(16));
            return System.Text.Encoding.Unicode.GetString(decryptedData);
        }
        public static byte[] Decrypt(byte[] cipherData, string Password)
        {
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, m_abSalt);
            return Decrypt(cipherData, pdb.GetBytes(32), pdb.GetBytes(16));
        }
        /// <summary>
        /// Mirrors the file Encrypt, including the key and IV derivation order, so a file encrypted
        /// there is restored here.
        /// </summary>
        public static void Decrypt(string fileIn, string fileOut, string Password)
        {
            FileStream fsIn = new FileStream(fileIn, FileMode.Open, FileAccess.Read);
            FileStream fsOut = new FileStream(fileOut, FileMode.Create, FileAccess.Write);
            PasswordDeriveBytes pdb = new PasswordDeriveBytes(Password, m_abSalt);
            Rijndael alg = Rijndael.Create();
            alg.Key = pdb.GetBytes(32);
            alg.IV = pdb.GetBytes(16);
            CryptoStream cs = new CryptoStream(fsOut, alg.CreateDecryptor(), CryptoStreamMode.Write);
            int bufferLen = 4096;
            byte[] buffer = new byte[bufferLen];
            int bytesRead;
            do
            {
                bytesRead = fsIn.Read(buffer, 0, bufferLen);
                cs.Write(buffer, 0, bytesRead);
            }
            while (bytesRead != 0);
            cs.Close();
            fsIn.Close();
        }//Decrypt
        #endregion
        #endregion
        #endregion
    }
}
