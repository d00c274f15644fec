/*
 * Turns an embedded resource stream into its bytes. The first byte holds flags: bit 1 means the
 * rest is DES-encrypted, and bit 2 means it is deflate-compressed. When both are set, decryption
 * runs first. With flags 3 and a 105-byte stream, 104 bytes are read; the first 16 are taken as IV
 * and key, the other 88 are decrypted, and the result is inflated.
 */
using System;

namespace AyaNovaOL
{
    internal class ResourceDecompressor
    {
        internal static byte[] Decompress(System.IO.Stream stream)
        {
            byte[] ret;
            int flags = stream.ReadByte();
            // Sized from the stream's full length, so the stream is expected to start at position
            // 0.
            ret = new byte[stream.Length - 1];
            stream.Read(ret, 0, ret.Length);

            //Decrypt if flag set
            if ((flags & 1) != 0)
            {
                System.Security.Cryptography.DESCryptoServiceProvider cryptoProvider = new System.Security.Cryptography.DESCryptoServiceProvider();
                byte[] initvec = new byte[8];
                Buffer.BlockCopy(ret, 0, initvec, 0, 8);
                cryptoProvider.IV = initvec;
                byte[] encryptionkey = new byte[8];
                Buffer.BlockCopy(ret, 8, encryptionkey, 0, 8);

                // If the eight stored key bytes are all zero, the assembly's public key token is
                // used as the key instead.
                bool predefined = true;
                foreach (byte b in encryptionkey)
                {
                    if (b != 0)
                    {
                        predefined = false;
                        break;
                    }
                }
                if (predefined)
                    encryptionkey = System.Reflection.Assembly.GetExecutingAssembly().GetName().GetPublicKeyToken();

                cryptoProvider.Key = encryptionkey;
                // Skips the 16 header bytes and decrypts the remainder in one call.
                ret = cryptoProvider.CreateDecryptor().TransformFinalBlock(ret, 16, ret.Length - 16);
            }

            //decompress if flag set
            if ((flags & 2) != 0)
            {
                try
                {
                    System.IO.MemoryStream ms = new System.IO.MemoryStream(ret);
                    System.IO.Compression.DeflateStream def = new System.IO.Compression.DeflateStream(ms, System.IO.Compression.CompressionMode.Decompress);

                    // Pump our decompression from one stream into another
                    var ooms = new System.IO.MemoryStream((int)ms.Length * 2);
                    // Inflates in 1000-byte chunks until a read returns 0. The output buffer
                    // starts at twice the input size and grows as needed.
                    int inbytes = 1000;
                    byte[] buffer = new byte[inbytes];
                    int outbytes;
                    do
                    {
                        // Read the input data
                        outbytes = def.Read(buffer, 0, inbytes);

                        // Write the output, if there is any to write
                        if (outbytes > 0)
                        {
                            ooms.Write(buffer, 0, outbytes);
                        }

                        // Continue until a read returns nothing; a read may stop short of the end
                    } while (outbytes > 0);
                    // If inflating throws, the exception is swallowed and the bytes from before
                    // this step are returned, because ret is replaced only here.
                    ret = ooms.ToArray();
                }
                catch (System.Exception) { }
            }
            return ret;
        }
    }
}
