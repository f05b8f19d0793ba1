/*
 * Round-trip tests for Cryptography.Encrypt and Decrypt, including one where plus signs in the
 * cipher text arrive as spaces.
 */
using FendaNex.Seguridad;
using Xunit;

namespace FendaNex.Seguridad.Tests
{
    public class CryptographyTests
    {
        [Theory]
        [InlineData("hola mundo")]
        [InlineData("Señal de acción: ñandú, corazón, pingüino")]
        [InlineData("Server=db;Database=ventas;User Id=app;Password=clave larga con varios bloques de DES;")]
        public void DecryptReadsBackWhatEncryptWrote(string text)
        {
            string encrypted = Cryptography.Encrypt(text);

            Assert.NotEqual(text, encrypted);
            Assert.Equal(text, Cryptography.Decrypt(encrypted));
        }

        [Fact]
        public void DecryptTakesSpacesInPlaceOfPlusSigns()
        {
            const string text = "hola";
            string encrypted = Cryptography.Encrypt(text);
            // This guards the next check, because without a plus sign the replacement would change
            // nothing and prove nothing.
            Assert.Contains("+", encrypted);

            Assert.Equal(text, Cryptography.Decrypt(encrypted.Replace("+", " ")));
        }
    }
}
