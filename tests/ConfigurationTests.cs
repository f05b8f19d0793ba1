/*
 * Checks that ConnectionStringsSectionNetCore binds from an in-memory configuration held in the
 * static AppConfiguration holder.
 */
using System.Collections.Generic;
using FendaNex.Seguridad;
using Microsoft.Extensions.Configuration;
using Xunit;

namespace FendaNex.Seguridad.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void ConnectionStringsBindFromTheHeldConfiguration()
        {
            // The configuration binder turns numbered keys such as ConnectionStrings:0:Name into
            // list elements in index order.
            AppConfiguration.Configuration = new ConfigurationBuilder().AddInMemoryCollection(new Dictionary<string, string>
            {
                ["ConnectionStrings:0:Name"] = "Ventas",
                ["ConnectionStrings:0:ConnectionString"] = "Server=a;Database=ventas",
                ["ConnectionStrings:1:Name"] = "Seguridad",
                ["ConnectionStrings:1:ConnectionString"] = "Server=b;Database=seguridad",
            }).Build();

            var section = AppConfiguration.Configuration.Get<ConnectionStringsSectionNetCore>();

            // Assert.Collection fails if the list holds more or fewer than two entries, so it
            // checks both count and order.
            Assert.Collection(section.ConnectionStrings,
                c => { Assert.Equal("Ventas", c.Name); Assert.Equal("Server=a;Database=ventas", c.ConnectionString); },
                c => { Assert.Equal("Seguridad", c.Name); Assert.Equal("Server=b;Database=seguridad", c.ConnectionString); });
        }
    }
}
