/*
 * Encrypts text with a symmetric transform taken from an EncryptEngine built from an algorithm id
 * and a key, and returns the ciphertext as Base64. After each Encrypt call, the public IV field
 * holds the engine's Vector, so callers read it from there once encryption is done.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace libSystem
{
    /// <summary>
    /// Summary description for Encryptor.
    /// </summary>
    public class Encryptor
    {
        EncryptEngine engin;

        /// <summary>
        /// The IV used for encrypting the text.
        /// </summary>
        public byte[] IV;

        //================================================================================
        /// <summary>
        /// Encryptor Constructor
        /// </summary>
        //================================================================================
        public Encryptor(EncryptionAlgorithm algID, string key)
        {
            engin = new EncryptEngine(algID, key);
        }

        #region Properties

        //-------------------------------------------------------------------------
		/// <summary>
		/// Gets and sets the encrypteEngine.
		/// </summary>
		//-------------------------------------------------------------------------
        public EncryptEngine EncryptEngine
        {
            get { return engin; }
            // Replacing the engine only affects later Encrypt calls; IV keeps the value from the
            // last encryption until the next one.
            set { engin = value; }
        }

        #endregion Properties
		
        #region functions

        //-------------------------------------------------------------------------
		/// <summary>
		/// Encrypts a specified string.
		/// </summary>
		/// <param name="MainString">The string to encrypt.</param>
		/// <returns>Returns the encrypted string.</returns>
		//-------------------------------------------------------------------------
        public string Encrypt(string MainString)
        {
            MemoryStream ms = new MemoryStream();
            CryptoStream encStream = new CryptoStream(ms, engin.GetCryptTransform(), CryptoStreamMode.Write);
            StreamWriter sw = new StreamWriter(encStream);
            // WriteLine adds a line terminator to the plaintext, so decrypting the result gives
            // the text followed by a newline.
            sw.WriteLine(MainString);
            // Closing the writer flushes the final cipher block. The bytes are read afterwards
            // with ToArray, which still works on a closed MemoryStream.
            sw.Close();
            encStream.Close();
            IV = engin.Vector;
            byte[] buffer = ms.ToArray();
            ms.Close();
            return Convert.ToBase64String(buffer);
        }

        #endregion functions        
    }
}
