using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Spring.Comms.Utils
{
    public class CipherException : Exception
    {
        public CipherException()
        {
        }
    }

    public static class StringCipher
    {
        // Initialization vector or IV. This value is required to encrypt the first block of text
        private const string initVector = "IV_PLACEHOLDER_00000000000000000";
        // This constant is used to determine the keysize of the encryption algorithm in bits.
        // We are using 256 bits
        private const int keysize = 256;

        //encrypt
        public static string Encrypt(string encryptingText, string passPhrase)
        {
            // Convert strings into byte arrays.
            // Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8 
            // encoding.
            byte[] initVectorBytes = Encoding.UTF8.GetBytes(initVector);
            byte[] textBytes = Encoding.UTF8.GetBytes(encryptingText);
            byte[] passwordBytes = Encoding.UTF8.GetBytes(passPhrase);

            string salt = "SALT_PLACEHOLDER";

            byte[] saltBytes = Encoding.UTF8.GetBytes(salt);

            Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(passwordBytes, saltBytes, 4096);
            byte[] keyBytes = password.GetBytes(keysize / 8);

            Rijndael symmetricKey = new Rijndael256();
            symmetricKey.BlockSize = keysize;
            symmetricKey.KeySize = keysize;
            symmetricKey.Mode = CipherMode.CBC;
            symmetricKey.Padding = PaddingMode.PKCS7;

            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

            // Start encrypting.
            cryptoStream.Write(textBytes, 0, textBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memory stream into a byte array.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();

            cryptoStream.Close();
            // Convert encrypted data into a base64 encoded garbled version.
            return Convert.ToBase64String(cipherTextBytes);
        }

        public static string Decrypt(string cipherText, string passPhrase)
        {
            // Convert strings defining encryption key characteristics into byte
            // arrays. Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8
            // encoding.
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);

            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            byte[] passwordBytes = Encoding.UTF8.GetBytes(passPhrase);

            string salt = "SALT_PLACEHOLDER";

            byte[] saltBytes = Encoding.UTF8.GetBytes(salt);
            Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(passwordBytes, saltBytes, 4096);
            byte[] keyBytes = password.GetBytes(keysize / 8);

            Rijndael symmetricKey = new Rijndael256();
            symmetricKey.Padding = PaddingMode.PKCS7;
            symmetricKey.Mode = CipherMode.CBC;
            symmetricKey.BlockSize = keysize;

            // Generate decryptor from the existing key bytes and initialization vector.
            // Key size will be defined based on the number of the key bytes.
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

            // Define memory stream which will be used to hold encrypted data.
            var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

            // Since at this point we don't know what the size of decrypted data
            // will be, allocate the buffer long enough to hold ciphertext;
            // plaintext is never longer than ciphertext.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];

            // Start decrypting.
            int decryptedByteCount = cryptoStream.ReadAtLeast(plainTextBytes, plainTextBytes.Length, false);

            // Close both streams.
            memoryStream.Close();
            cryptoStream.Close();

            // Convert decrypted data into a string.
            // Let us assume that the original plaintext string was UTF8-encoded.
            string plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

            //I was having issues with whitespace... this fixed it!!
            plainText = plainText.Replace("\0", "");
            return plainText;
        }


        #region hashed implementation
        private static byte[] initVectorBytes = Encoding.UTF8.GetBytes(initVector);
        private static byte[] plainSalt = Encoding.UTF8.GetBytes("SALT_PLACEHOLDER");

        public static Rijndael GetRijndael(String inCommunicationKey, ref byte[] inPassword)
        {
            byte[] CommKeyBytes = Encoding.UTF8.GetBytes(inCommunicationKey);
            Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(CommKeyBytes, plainSalt, 4096);
            inPassword = password.GetBytes(keysize / 8);

            Rijndael symmetricKey = new Rijndael256();
            symmetricKey.Padding = PaddingMode.PKCS7;
            symmetricKey.Mode = CipherMode.CBC;
            symmetricKey.BlockSize = keysize;
            symmetricKey.KeySize = keysize;

            return symmetricKey;
        }

        //encrypt
        public static string Encrypt(string encryptingText, Rijndael inRijn, ref byte[] inPassword)
        {


            ICryptoTransform encryptor = inRijn.CreateEncryptor(inPassword, initVectorBytes);

            // Convert strings into byte arrays.
            // Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8 
            // encoding.

            byte[] textBytes = Encoding.UTF8.GetBytes(encryptingText);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream();

            // Define cryptographic stream (always use Write mode for encryption).
            var cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);

            // Start encrypting.
            cryptoStream.Write(textBytes, 0, textBytes.Length);

            // Finish encrypting.
            cryptoStream.FlushFinalBlock();

            // Convert our encrypted data from a memory stream into a byte array.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Close both streams.
            memoryStream.Close();

            cryptoStream.Close();
            // Convert encrypted data into a base64 encoded garbled version.
            return Convert.ToBase64String(cipherTextBytes);
        }

        public static string Decrypt(string cipherText, Rijndael inRijn, ref byte[] inPassword)
        {
            // Generate decryptor from the existing key bytes and initialization vector.
            // Key size will be defined based on the number of the key bytes.

            String plainText = "";

            try
            {
                ICryptoTransform decryptor = inRijn.CreateDecryptor(inPassword, initVectorBytes);
                // Convert strings defining encryption key characteristics into byte
                // arrays. Let us assume that strings only contain ASCII codes.
                // If strings include Unicode characters, use Unicode, UTF7, or UTF8
                // encoding.
                byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

                // Define memory stream which will be used to hold encrypted data.
                MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

                // Define memory stream which will be used to hold encrypted data.
                var cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

                // Since at this point we don't know what the size of decrypted data
                // will be, allocate the buffer long enough to hold ciphertext;
                // plaintext is never longer than ciphertext.
                byte[] plainTextBytes = new byte[cipherTextBytes.Length];

                // Start decrypting.
                int decryptedByteCount = cryptoStream.ReadAtLeast(plainTextBytes, plainTextBytes.Length, false);

                // Close both streams.
                memoryStream.Close();
                cryptoStream.Close();

                // Convert decrypted data into a string.
                // Let us assume that the original plaintext string was UTF8-encoded.
                plainText = Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);

                //I was having issues with whitespace... this fixed it!!
                plainText = plainText.Replace("\0", "");
            }
            catch (Exception e)
            {
                throw e;
            }

            return plainText;
        }

        #endregion
    }
}
