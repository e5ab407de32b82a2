/*
 * Turns a string into AES ciphertext and back. Both methods build a fresh Aes object from the
 * kulcs field as key and the kulcs2 field as IV. These private fields are set only by their
 * initializers, so bytes from titkosit on one titkoska instance decrypt with dekodol on any other.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;

namespace synoro.Account
{
    public class titkoska
    {
        byte[] kulcs = new byte[32];
        byte[] kulcs2 = new byte[16];
        /// <summary>
        /// The string is written through a StreamWriter, which uses UTF-8 by default, into a
        /// CryptoStream that uses Aes's default PKCS7 padding. The output is therefore a multiple
        /// of 16 bytes; a 5-character ASCII string gives 16 bytes.
        /// </summary>
        public byte[] titkosit(string plainText)
        {
            Aes My_aes = null;
            MemoryStream mstream = null;
            CryptoStream cstream = null;
            StreamWriter swriter = null;

            try
            {
                My_aes = Aes.Create();
                My_aes.Key = kulcs;
                My_aes.IV = kulcs2;

                ICryptoTransform encryptor = My_aes.CreateEncryptor(My_aes.Key, My_aes.IV);

                mstream = new MemoryStream();
                cstream = new CryptoStream(mstream, encryptor, CryptoStreamMode.Write);

                swriter = new StreamWriter(cstream);

                swriter.Write(plainText);
            }
            finally
            {
                // The close order matters. Closing the writer flushes its text into the crypto
                // stream, and closing the crypto stream writes the final padded block. Reading
                // mstream before these closes could miss that block.
                if (swriter != null) swriter.Close();
                if (cstream != null) cstream.Close();
                if (mstream != null) mstream.Close();

                // Clear releases the key material held by the Aes object.
                if (My_aes != null) My_aes.Clear();

            }

            // MemoryStream.ToArray still returns the buffered bytes after the stream is closed.
            return mstream.ToArray();
        }

        /// <summary>
        /// This reverses titkosit. If the bytes were not made with the same key and IV, removing
        /// the padding normally throws a CryptographicException; it propagates after the finally
        /// block closes the streams.
        /// </summary>
        public String dekodol(byte[] cipherText)
        {
            MemoryStream mstream = null;
            CryptoStream cstream = null;
            StreamReader sreader = null;
            Aes My_aes = null;
            String plaintext = null;


            try
            {
                My_aes = Aes.Create();

                My_aes.Key = kulcs;
                My_aes.IV = kulcs2;
                ICryptoTransform decriptor = My_aes.CreateDecryptor(My_aes.Key, My_aes.IV);

                mstream = new MemoryStream(cipherText);
                cstream = new CryptoStream(mstream, decriptor, CryptoStreamMode.Read);

                sreader = new StreamReader(cstream);

                // ReadToEnd pulls every decrypted block through the crypto stream and decodes the
                // text.
                plaintext = sreader.ReadToEnd();

            }
            finally
            {
                if (sreader != null)
                    sreader.Close();
                if (cstream != null)
                    cstream.Close();
                if (mstream != null)
                    mstream.Close();
                if (My_aes != null)
                    My_aes.Clear();
            }

            return plaintext;

        }
    }
}
