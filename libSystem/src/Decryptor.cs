using System;
using System.Security.Cryptography;
using System.IO;

namespace libSystem
{
    /// <summary>
    /// Encapsulates de decryption capability.
    /// </summary>
    public class Decryptor
    {    
        /// <summary>
        /// With the one-argument constructor, IV stays null and is passed to DecryptTransformer
        /// that way.
        /// </summary>
        private EncryptionAlgorithm AlgoritmID;
        private byte[] IV;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="algID"><see cref="EncryptionAlgorithm"/>Encryption Algorithm</param>
        public Decryptor (EncryptionAlgorithm algID)
        {                    
            AlgoritmID = algID;
        }
        
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="algID"><see cref="EncryptionAlgorithm"/>Encryption Algorithm</param>
        /// <param name="iv">IV byte array</param>                
        public Decryptor (EncryptionAlgorithm algID, byte[] iv)
        {                    
            AlgoritmID = algID;
            IV = iv;            
        }

        /// <summary>
        /// Decrypts a given string using the given <c>key</c>.
        /// </summary>
        /// <param name="MainString">Encrypted string to be Decrypted.</param>
        /// <param name="key">Security Key to be used for the Decryption.</param>
        public string Decrypt (string MainString,string key)
        {
            //declare data containers            
            DecryptTransformer transformer = new DecryptTransformer(AlgoritmID,IV);
            transformer.SetSecurityKey(key); 

            // Input must be Base64. Outer whitespace is trimmed, and anything else invalid throws
            // FormatException.
            byte[] finalData = Convert.FromBase64String(MainString.Trim());

            //Create the MemoryStream from the data above.
            MemoryStream memStream = new MemoryStream(finalData);
            CryptoStream cryptoStream = new CryptoStream(memStream,
                                                transformer.GetCryptoTransform(),
                                                CryptoStreamMode.Read);

            //Create a stream reader to gain access 
            //to the unencrypted values in memory
            StreamReader sr = new StreamReader(cryptoStream);

            // Only the first line of the plaintext is returned, decoded as UTF-8 by default. An
            // empty plaintext gives null.
            string decryptStr = sr.ReadLine();            

            //Clean up            
            sr.Close();
            cryptoStream.Close();
            memStream.Close();

            return decryptStr;
        }
    }
}
