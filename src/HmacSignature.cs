/*
 * Computes HMAC-SHA256 of a message keyed by a client secret, both read as UTF-8, and renders it
 * as lowercase hex or as Base64. Each validation method recomputes the signature in its own format
 * and compares it with SignatureHelper.SecureCompare. The two formats never match each other, so a
 * signature must be checked by the method for the format it was made in.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Microsoft.VisualBasic;
using System.Runtime;
using static System.Net.Mime.MediaTypeNames;

namespace FendaNex.Seguridad
{
    /// <summary>
    /// Se debe utilizar el HmacSignature para abstraer la lógica del hash
    /// </summary>
    public class HmacSignature
    {
        public static string GenerateSignature(string clientSecret, string message)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] keyBytes = encoding.GetBytes(clientSecret);
            byte[] messageBytes = encoding.GetBytes(message);

            string signatureHex;
            
            using (var hmacsha256 = new HMACSHA256(keyBytes))
            {
                byte[] hashBytes = hmacsha256.ComputeHash(messageBytes);
                // BitConverter gives uppercase byte pairs joined by dashes; removing the dashes
                // and lowering the case yields 64 hex characters. The comparison is
                // case-sensitive, so an uppercase signature fails.
                signatureHex = BitConverter.ToString(hashBytes).Replace("-", "").ToLower();
            }
            return signatureHex;
        }

        public static bool IsSignatureValid(string clientSecret, string message, string receivedSignature)
        {
            if (string.IsNullOrEmpty(receivedSignature) || string.IsNullOrEmpty(message))
            {
                return false;
            }

            string generatedSignature = GenerateSignature(clientSecret, message);

            return SignatureHelper.SecureCompare(generatedSignature, receivedSignature);
        }

        public static string GenerateSignatureBase64(string clientSecret, string message)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            byte[] keyBytes = encoding.GetBytes(clientSecret);
            byte[] messageBytes = encoding.GetBytes(message);
            string signatureBase64;

            using (var hmacsha256 = new HMACSHA256(keyBytes))
            {
                byte[] hashBytes = hmacsha256.ComputeHash(messageBytes);
                // The 32 hash bytes become 44 Base64 characters ending in one '='.
                signatureBase64 = Convert.ToBase64String(hashBytes);
            }
            return signatureBase64;
        }


        public static bool IsSignatureValidBase64(string clientSecret, string message, string receivedSignature)
        {
            // Unlike the hex check, an empty message is not rejected here and is signed like any
            // other; a null secret or message throws in GetBytes.
            if (string.IsNullOrEmpty(receivedSignature))
            {
                return false;
            }

            string generatedSignature = GenerateSignatureBase64(clientSecret, message);

            return SignatureHelper.SecureCompare(generatedSignature, receivedSignature);
        }
    }
}
