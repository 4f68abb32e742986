/*
 * Encrypts a string with an RSA public key that is given as Base64 modulus and exponent, and
 * returns the ciphertext as raw bytes or as Base64 text.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Spring.Comms.Utils
{
    public class AssymHelper
    {
        public static byte[] EncryptHashKeyWithAssym(string asymMod, string asymExpo, string CSPK)
        {
            RSACryptoServiceProvider cipher = new RSACryptoServiceProvider();
            RSAParameters parameters = new RSAParameters();

            parameters.Modulus = Convert.FromBase64String(asymMod);

            // A decoded modulus of exactly 65 bytes loses its first byte and becomes 64 bytes; a
            // modulus of any other length is used as decoded.
            if (parameters.Modulus.Length == 65)
            {
                byte[] CorrectedMod = new byte[64];
                Array.Copy(parameters.Modulus, 1, CorrectedMod, 0, 64);
                parameters.Modulus = CorrectedMod;
            }

            parameters.Exponent = Convert.FromBase64String(asymExpo);
            cipher.ImportParameters(parameters);

            byte[] encryptMe = UTF8Encoding.UTF8.GetBytes(CSPK);
            // Passing true selects OAEP padding rather than PKCS#1 v1.5.
            byte[] encrypted = cipher.Encrypt(encryptMe, true);

            CSPK = Convert.ToBase64String(encrypted);

            return encrypted;
        }

        /// <summary>
        /// Encrypts the same way as EncryptHashKeyWithAssym and Base64-encodes the resulting bytes.
        /// </summary>
        public static string EncryptHashKeyWithAssymWithString(string asymMod, string asymExpo, string CSPK)
        {
            CSPK = Convert.ToBase64String(EncryptHashKeyWithAssym(asymMod, asymExpo, CSPK));
            return CSPK;
        }
    }
}
