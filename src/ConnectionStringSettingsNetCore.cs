/*
 * Plain holder that pairs a connection string with its name; both properties read and write their
 * backing fields without checks, so either may be null.
 */
using System.Security.Cryptography;
using Microsoft.VisualBasic;

namespace FendaNex.Seguridad
{
    public class ConnectionStringSettingsNetCore
    {
        private string _Name;
        private string _ConnectionString;

        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public string ConnectionString
        {
            get { return _ConnectionString; }
            set { _ConnectionString = value; }
        }
    }
}
