/*
 * Signs and checks a subsidiary's messages with Base64 HMAC-SHA256 over the text
 * subsidiaryId|message|timestamp. GenerateSignature and both validators build that text through
 * BuildStringToSign and hash it with HmacSignature.GenerateSignatureBase64, so signer and checker
 * must agree on it byte for byte. Both validators end in SignatureHelper.SecureCompare. Only
 * IsSignatureValidBase64 also limits how old or how far ahead the timestamp may be.
 */
using System;
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using System.Runtime;
using static System.Net.Mime.MediaTypeNames;

namespace FendaNex.Seguridad
{
    /// <summary>
    /// Se debe utilizar el EvvitroSignatureHelper para poder validar la firma de los inputs. Para validar sin TimeStamp, ver '[IsSignatureValidBase64WithOutTimeStamp]'.
    /// </summary>
    public class EvvitroSignatureHelper
    {
        /// <summary>
        ///  Genera la firma Base64 del mensaje, usando los campos esperados: subsidiaryId|message|timestamp
        /// </summary>
        public static string GenerateSignature(string subsidiaryId, string message, string timestamp, string clientSecret)
        {
            string stringToSign = BuildStringToSign(subsidiaryId, message, timestamp);
            return HmacSignature.GenerateSignatureBase64(clientSecret, stringToSign);
        }

        /// <summary>
        /// Valida la firma recibida desde un usuario externo
        /// </summary>
        public static bool IsSignatureValidBase64(string subsidiaryId, string message, string timestamp, string receivedSignature, string clientSecret)
        {
            // Validaciones básicas
            if (string.IsNullOrEmpty(message) ||
                string.IsNullOrEmpty(timestamp) ||
                string.IsNullOrEmpty(receivedSignature) ||
                string.IsNullOrEmpty(clientSecret) ||
                string.IsNullOrEmpty(subsidiaryId))
            {
                return false;
            }

            // === Validación de tiempo ===
            // 1. Parsear el timestamp (esperado como segundos UNIX)
            if (!long.TryParse(timestamp, out long parsedUnixTime) ||
                parsedUnixTime < DateTimeOffset.MinValue.ToUnixTimeSeconds() ||
                parsedUnixTime > DateTimeOffset.MaxValue.ToUnixTimeSeconds())
            {
                return false;
            }

            var receivedTime = DateTimeOffset.FromUnixTimeSeconds(parsedUnixTime);
            var now = DateTimeOffset.UtcNow;
            // A positive difference means the timestamp lies in the past. With now at 1000
            // seconds, 760 gives 4 minutes and passes, 600 gives about 6.7 minutes and fails, and
            // 1180 gives -3 minutes and fails.
            var timeDifference = now - receivedTime;

            // 2. Validar que no sea mayor a 5 minutos ni menor a -2 minutos
            if (timeDifference.TotalMinutes > 5 || timeDifference.TotalMinutes < -2)
            {
                return false; // Fuera de tolerancia temporal
            }

            // === Validación de firma ===
            string stringToSign = BuildStringToSign(subsidiaryId, message, timestamp);
            string generatedSignature = HmacSignature.GenerateSignatureBase64(clientSecret, stringToSign);

            return SignatureHelper.SecureCompare(generatedSignature, receivedSignature);
        }

        /// <summary>
        /// Same empty-input checks and the same signed text as IsSignatureValidBase64, minus the
        /// time window: the timestamp must still be non-empty and is still signed, but any age
        /// passes.
        /// </summary>
        public static bool IsSignatureValidBase64WithOutTimeStamp(string subsidiaryId, string message, string timestamp, string receivedSignature, string clientSecret)
        {
            if (string.IsNullOrEmpty(message) ||
                string.IsNullOrEmpty(timestamp) ||
                string.IsNullOrEmpty(receivedSignature) ||
                string.IsNullOrEmpty(clientSecret) ||
                string.IsNullOrEmpty(subsidiaryId))
            {
                return false;
            }
            string stringToSign = BuildStringToSign(subsidiaryId, message, timestamp);
            string generatedSignature = HmacSignature.GenerateSignatureBase64(clientSecret, stringToSign);
            return SignatureHelper.SecureCompare(generatedSignature, receivedSignature);
        }


        /// <summary>
        /// Construye la cadena exacta que se debe firmar: subsidiaryId|message|timestamp
        /// </summary>
        private static string BuildStringToSign(string subsidiaryId, string message, string timestamp)
        {
            // For example, subsidiaryId 42, message hola and timestamp 100 give 42|hola|100.
            return $"{subsidiaryId}|{message}|{timestamp}";
        }
    }

}
