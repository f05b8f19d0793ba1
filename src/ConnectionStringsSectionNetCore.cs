/*
 * Wraps a list of named connection strings; reads and writes go straight through to that list.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using Microsoft.VisualBasic;

namespace FendaNex.Seguridad
{
    public class ConnectionStringsSectionNetCore
    {
        private List<ConnectionStringSettingsNetCore> _ConnectionStrings;

        public ConnectionStringsSectionNetCore()
        {
            // Starting with an empty list keeps ConnectionStrings non-null, but the public setter
            // accepts any list, null included, and replaces the list rather than merging.
            this.ConnectionStrings = new List<ConnectionStringSettingsNetCore>();
        }

        public List<ConnectionStringSettingsNetCore> ConnectionStrings
        {
            get { return _ConnectionStrings; }
            set { _ConnectionStrings = value; }
        }
    }
}
