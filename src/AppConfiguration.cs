/*
 * Holds one IConfiguration shared by the whole process; it stays null until some caller assigns
 * it.
 */
using System.Security.Cryptography;
using Microsoft.Extensions.Configuration;
using Microsoft.VisualBasic;

namespace FendaNex.Seguridad
{
    public static class AppConfiguration
    {
        public static IConfiguration Configuration { get; set; }
    }
}
