/*
 * Compares two strings by folding the XOR of each character pair into one value, so when lengths
 * match every position is visited instead of stopping at the first difference.
 */
using System.Security.Cryptography;
using Microsoft.VisualBasic;
using System.Runtime;
using static System.Net.Mime.MediaTypeNames;

namespace FendaNex.Seguridad
{
    /// <summary>
    /// Se debe utilizar el SignatureHelper para aportar seguridad a la generación de la firma
    /// </summary>
    public class SignatureHelper
    {
        public static bool SecureCompare(string a, string b)
        {
            // Unequal lengths return false at once; a null argument throws here.
            if (a.Length != b.Length)
            {
                return false;
            }

            int result = 0;
            for (int i = 0; i < a.Length; i++)
            {
                result |= a[i] ^ b[i];
            }

            return result == 0;
        }
    }



}
