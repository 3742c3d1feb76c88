using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace RemessaQUADAVIK
{
    internal class GeneralEncrypter
    {
        #region [ATTRIBUTES]

        /// <summary>
        /// Initial Vector for encrypt/decrypt password in AppSetting
        /// </summary>
        private const string INIT_VECTOR = "IV_PLACEHOLDER16";
        /// <summary>
        /// Algorithm hash
        /// </summary>
        private const string HASH_ALGORITHM = "SHA1";
        /// <summary>
        /// KEY size
        /// </summary>
        private const int KEY_SIZE = 256;
        /// <summary>
        /// Number of iterations to encrypt/decrypt a string
        /// </summary>
        private const int NUM_ITERATIONS = 2;
        /// <summary>
        /// Frase secreta para criptografia
        /// </summary>
        private const string PASS_PHRASE = "PASSPHRASE_PLACEHOLDER";
        /// <summary>
        /// Salt value for encrypt a AppSetting password
        /// </summary>
        private const string SALT_VALUE = "SALT_PLACEHOLDER";

        #endregion [ATTRIBUTES]

        #region [PUBLIC]

        /// <summary>
        /// Generic Encrypt
        /// </summary>
        /// <param name="plainText" cref="string">O texto que será criptografado</param>
        /// <returns name="string">Texto criptografado</returns>
        public static string Encrypt(string plainText)
        {
            // Convert strings into byte arrays.
            // Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8 
            // encoding.
            byte[] initialVectorBytes = Encoding.UTF8.GetBytes(INIT_VECTOR);
            byte[] saltValueBytes = Encoding.UTF8.GetBytes(SALT_VALUE);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // First, we must create a password, from which the key will be 
            // derived. This password will be generated from the specified 
            // passphrase and salt value. The password will be created using
            // the specified hash algorithm. Password creation can be done in
            // several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(PASS_PHRASE, saltValueBytes, HASH_ALGORITHM, NUM_ITERATIONS);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(KEY_SIZE / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate encryptor from the existing key bytes and initialization 
            // vector. Key size will be defined based on the number of the key 
            // bytes.
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initialVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // Define cryptographic stream (always use Write mode for encryption).
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    // Start encrypting.
                    cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

                    // Finish encrypting.
                    cryptoStream.FlushFinalBlock();

                    // Convert our encrypted data from a memory stream into a byte array.
                    byte[] cipherTextBytes = memoryStream.ToArray();

                    // Convert encrypted data into a base64-encoded string.
                    string cipherText = Convert.ToBase64String(cipherTextBytes);

                    // Return encrypted string.
                    return cipherText;
                }
            }
        }

        /// <summary>
        /// Generic Decrypt
        /// </summary>
        /// <param name="cipherText" cref="string">O texto que será DEScriptografado</param>
        /// <returns name="string">Texto DEScriptografado</returns>
        public static string Decrypt(string cipherText)
        {
            // Convert strings defining encryption key characteristics into byte
            // arrays. Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8
            // encoding.
            byte[] initialVectorBytes = Encoding.UTF8.GetBytes(INIT_VECTOR);
            byte[] saltValueBytes = Encoding.UTF8.GetBytes(SALT_VALUE);

            // Convert our ciphertext into a byte array.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            // First, we must create a password, from which the key will be
            // derived. This password will be generated from the specified
            // passphrase and salt value. The password will be created using
            // the specified hash algorithm. Password creation can be done in
            // several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(PASS_PHRASE, saltValueBytes, HASH_ALGORITHM, NUM_ITERATIONS);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(KEY_SIZE / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate decryptor from the existing key bytes and initialization
            // vector. Key size will be defined based on the number of the key
            // bytes.
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initialVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
            {
                // Define cryptographic stream (always use Read mode for decryption).
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                {
                    // Since at this point we don't know what the size of decrypted data
                    // will be, allocate the buffer long enough to hold ciphertext;
                    // plaintext is never longer than ciphertext.
                    byte[] plainTextBytes = new byte[cipherTextBytes.Length];

                    // Start decrypting. A read may return fewer bytes than asked, so it reads until
                    // the end.
                    int decryptedByteCount = 0, read;
                    while ((read = cryptoStream.Read(plainTextBytes, decryptedByteCount, plainTextBytes.Length - decryptedByteCount)) > 0)
                        decryptedByteCount += read;

                    // Convert decrypted data into a string. 
                    // Let us assume that the original plaintext string was UTF8-encoded.
                    string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

                    // Return decrypted string.   
                    return plainText;
                }
            }
        }
        #endregion [PUBLIC]
    }
}
