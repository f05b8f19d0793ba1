/*
 * Loads a JSON settings file into the shared AppConfiguration holder and round-trips every bound
 * connection string through Cryptography. It then signs the given message with
 * EvvitroSignatureHelper, checks that signature with and without the time window, and prints a
 * plain HMAC hex signature of the message.
 */
using System;
using System.IO;
using FendaNex.Seguridad;
using Microsoft.Extensions.Configuration;

namespace FendaNex.Seguridad.Example
{
    public static class Program
    {
        // dotnet run --project example -- <settings.json> <subsidiaryId> <message> <clientSecret>
        public static int Main(string[] args)
        {
            // Exactly four arguments are needed; any other count prints the usage line and exits
            // with code 2.
            if (args.Length != 4)
            {
                Console.Error.WriteLine("usage: example <settings.json> <subsidiaryId> <message> <clientSecret>");
                return 2;
            }

            // GetFullPath resolves a relative settings path against the current directory. The
            // static configuration must be set before the Get call below binds from it.
            AppConfiguration.Configuration = new ConfigurationBuilder().AddJsonFile(Path.GetFullPath(args[0])).Build();
            var section = AppConfiguration.Configuration.Get<ConnectionStringsSectionNetCore>();
            foreach (var connection in section.ConnectionStrings)
            {
                string encrypted = Cryptography.Encrypt(connection.ConnectionString);
                Console.WriteLine($"{connection.Name}: {encrypted} -> {Cryptography.Decrypt(encrypted)}");
            }

            string subsidiaryId = args[1], message = args[2], clientSecret = args[3];
            // Unix seconds as text, taken just now, so the timed check below sees a fresh
            // timestamp.
            string timestamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            string signature = EvvitroSignatureHelper.GenerateSignature(subsidiaryId, message, timestamp, clientSecret);
            Console.WriteLine($"signature of {subsidiaryId}|{message}|{timestamp}: {signature}");
            Console.WriteLine($"valid with time window: {EvvitroSignatureHelper.IsSignatureValidBase64(subsidiaryId, message, timestamp, signature, clientSecret)}");
            Console.WriteLine($"valid without timestamp: {EvvitroSignatureHelper.IsSignatureValidBase64WithOutTimeStamp(subsidiaryId, message, timestamp, signature, clientSecret)}");
            // Keyed by clientSecret over the message alone, without the subsidiary id or
            // timestamp.
            Console.WriteLine($"HMAC-SHA256 hex of message: {HmacSignature.GenerateSignature(clientSecret, message)}");
            return 0;
        }
    }
}
