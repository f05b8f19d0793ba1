/*
 * Encrypts text to Base64 ciphertext and decrypts it back, using DES in CBC mode with PKCS7
 * padding. Encrypt turns the text into UTF-8 bytes, runs them through the cipher and encodes the
 * result as Base64, and Decrypt runs those steps in reverse. Each method builds its own cipher
 * with matching settings and shares no state, so any change to mode, padding, key or IV must be
 * made in both.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Net.NetworkInformation;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic;

namespace FendaNex.Seguridad
{
    public class PlaceholderClass
    {
    }

    public class Cryptography
    {
        public static string Encrypt(string decryptedData) {
            var cipher = new DESCryptoServiceProvider() {
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
                KeySize = 64
            };
            // 8-byte DES key and IV: Encrypt and Decrypt must use the same values.
            var Key = new byte[] { 104, 143, 52, 187, 118, 122, 253, 14 };
            var IV = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };
            var encrypter = cipher.CreateEncryptor(Key, IV);

            using (var encryptedStream = new MemoryStream()) {
                using (var cryptoStream = new CryptoStream(encryptedStream, encrypter, CryptoStreamMode.Write)) {
                    var plainBytes = Encoding.UTF8.GetBytes(decryptedData);

                    cryptoStream.Write(plainBytes, 0, plainBytes.Length);

                    // Closing the stream flushes the final padded block into encryptedStream;
                    // calling ToArray before this would lose that block.
                    cryptoStream.Close();
                }

                var bytes = encryptedStream.ToArray();

                encryptedStream.Close();

                // The output length is the UTF-8 byte count rounded up to a multiple of 8: five
                // bytes give 8 (12 Base64 characters), and eight bytes gain a full pad block to
                // make 16 (24 characters).
                return Convert.ToBase64String(bytes);
            }
        }

        public static string Decrypt(string encryptedData)
        {
            // FromBase64String skips whitespace, so a '+' that arrived as a space would be lost
            // without this swap; a null input throws here.
            encryptedData = encryptedData.Replace(" ", "+");
            var cipher = new DESCryptoServiceProvider()
            {
                Mode = CipherMode.CBC,
                Padding = PaddingMode.PKCS7,
                KeySize = 64
            };
            // 8-byte DES key and IV: Encrypt and Decrypt must use the same values.
            var Key = new byte[] { 104, 143, 52, 187, 118, 122, 253, 14 };
            var IV = new byte[] { 0, 0, 0, 0, 0, 0, 0, 0 };
            var decrypter = cipher.CreateDecryptor(Key, IV);

            using (var base64Stream = new MemoryStream(Convert.FromBase64String(encryptedData)))
            using (var cryptoStream = new CryptoStream(base64Stream, decrypter, CryptoStreamMode.Read)) {
                using (var streamReader = new StreamReader(cryptoStream)) {
                    return streamReader.ReadToEnd();
                }
            }
        }
    }
}
