/*
 * Supplies encrypt and decrypt transforms for Rijndael, so callers can use the standard
 * SymmetricAlgorithm surface, such as CryptoStream, with a block size the runtime does not offer.
 * Each transform builds a BouncyCastle CBC cipher with PKCS7 padding from the block size, key and
 * IV given at creation. Bytes pass through ProcessBytes, and the final call adds padding when
 * encrypting or strips it when decrypting.
 */
using System.Security.Cryptography;
using Org.BouncyCastle.Crypto;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Modes;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;

namespace Spring.Comms.Utils
{
    // Rijndael with the block size it is given (256 bits here), CBC with PKCS7, through BouncyCastle:
    // the runtime's own RijndaelManaged only allows a 128-bit block.
    public class Rijndael256 : Rijndael
    {
        public override ICryptoTransform CreateEncryptor(byte[] rgbKey, byte[] rgbIV)
        {
            // BlockSize is read here, so changing it later affects only transforms made
            // afterwards.
            return new Transform(true, BlockSize, rgbKey, rgbIV);
        }

        public override ICryptoTransform CreateDecryptor(byte[] rgbKey, byte[] rgbIV)
        {
            return new Transform(false, BlockSize, rgbKey, rgbIV);
        }

        public override void GenerateIV()
        {
            // The IV is one block long, e.g. 32 bytes for a 256-bit block.
            IVValue = RandomNumberGenerator.GetBytes(BlockSize / 8);
        }

        public override void GenerateKey()
        {
            // The key length follows KeySize, e.g. 32 bytes for a 256-bit key.
            KeyValue = RandomNumberGenerator.GetBytes(KeySize / 8);
        }

        private class Transform : ICryptoTransform
        {
            private IBufferedCipher mCipher;

            public Transform(bool inEncrypt, int inBlockSize, byte[] inKey, byte[] inIV)
            {
                mCipher = new PaddedBufferedBlockCipher(new CbcBlockCipher(new RijndaelEngine(inBlockSize)), new Pkcs7Padding());
                mCipher.Init(inEncrypt, new ParametersWithIV(new KeyParameter(inKey), inIV));
            }

            public int InputBlockSize => mCipher.GetBlockSize();
            public int OutputBlockSize => mCipher.GetBlockSize();
            public bool CanTransformMultipleBlocks => true;
            /// <summary>
            /// Reported as not reusable, so callers create a new transform for each message.
            /// </summary>
            public bool CanReuseTransform => false;

            public int TransformBlock(byte[] inputBuffer, int inputOffset, int inputCount, byte[] outputBuffer, int outputOffset)
            {
                return mCipher.ProcessBytes(inputBuffer, inputOffset, inputCount, outputBuffer, outputOffset);
            }

            public byte[] TransformFinalBlock(byte[] inputBuffer, int inputOffset, int inputCount)
            {
                return mCipher.DoFinal(inputBuffer, inputOffset, inputCount);
            }

            public void Dispose()
            {
            }
        }
    }
}
