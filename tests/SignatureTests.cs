/*
 * Pins HmacSignature and EvvitroSignatureHelper output to fixed values and checks their verifiers.
 * It also covers the time-window rules of the subsidiary checks and SecureCompare on equal, longer
 * and one-character-different strings.
 */
using System;
using FendaNex.Seguridad;
using Xunit;

namespace FendaNex.Seguridad.Tests
{
    public class SignatureTests
    {
        private const string Message = "The quick brown fox jumps over the lazy dog";

        [Fact]
        public void HmacSignatureGivesTheKnownHexAndBase64()
        {
            // Both expected strings encode the same 32-byte digest, so the two methods differ only
            // in encoding.
            Assert.Equal("f7bc83f430538424b13298e6aa6fb143ef4d59a14946175997479dbc2d1a3cd8", HmacSignature.GenerateSignature("key", Message));
            Assert.Equal("97yD9DBThCSxMpjmqm+xQ+9NWaFJRhdZl0edvC0aPNg=", HmacSignature.GenerateSignatureBase64("key", Message));
        }

        [Fact]
        public void HmacChecksAcceptOnlyTheirOwnSignature()
        {
            string hex = HmacSignature.GenerateSignature("key", Message);
            string base64 = HmacSignature.GenerateSignatureBase64("key", Message);

            Assert.True(HmacSignature.IsSignatureValid("key", Message, hex));
            Assert.False(HmacSignature.IsSignatureValid("key", Message + ".", hex));
            Assert.False(HmacSignature.IsSignatureValid("key", Message, ""));
            Assert.True(HmacSignature.IsSignatureValidBase64("key", Message, base64));
            Assert.False(HmacSignature.IsSignatureValidBase64("key", Message + ".", base64));
            Assert.False(HmacSignature.IsSignatureValidBase64("key", Message, ""));
        }

        [Fact]
        public void SubsidiarySignatureGivesTheKnownValue()
        {
            Assert.Equal("+Do0q1tZzNqtwrB+zShPd7hsoiFU4DAfHoXtI+H6c6k=", EvvitroSignatureHelper.GenerateSignature("7", "pago", "1700000000", "s3cret"));
        }

        [Fact]
        public void SubsidiaryChecksKeepTheTimeWindowOnlyWhenAsked()
        {
            string now = DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
            string old = DateTimeOffset.UtcNow.AddMinutes(-6).ToUnixTimeSeconds().ToString();
            string ahead = DateTimeOffset.UtcNow.AddMinutes(3).ToUnixTimeSeconds().ToString();
            // Timed always signs the message pago and signs the subsidiary id and timestamp as
            // given, so changing the checked message produces a signature mismatch.
            bool Timed(string subsidiaryId, string message, string timestamp) => EvvitroSignatureHelper.IsSignatureValidBase64(
                subsidiaryId, message, timestamp, EvvitroSignatureHelper.GenerateSignature(subsidiaryId, "pago", timestamp, "s3cret"), "s3cret");

            Assert.True(Timed("7", "pago", now));
            // Timestamps 6 minutes old or 3 minutes ahead are expected outside the window. A value
            // that is not a number, or one far beyond the current time, must be rejected too.
            Assert.False(Timed("7", "pago", old));
            Assert.False(Timed("7", "pago", ahead));
            Assert.False(Timed("7", "pago", "ayer"));
            Assert.False(Timed("7", "pago", "99999999999999"));
            Assert.False(Timed("7", "pagos", now));
            // The signature matches the empty id here, so the test expects the empty id itself to
            // be refused.
            Assert.False(Timed("", "pago", now));
            // Without the time window, the 6-minute-old timestamp that failed above is accepted.
            Assert.True(EvvitroSignatureHelper.IsSignatureValidBase64WithOutTimeStamp(
                "7", "pago", old, EvvitroSignatureHelper.GenerateSignature("7", "pago", old, "s3cret"), "s3cret"));
        }

        [Fact]
        public void SecureCompareNeedsTheSameCharacters()
        {
            Assert.True(SignatureHelper.SecureCompare("abc123", "abc123"));
            Assert.False(SignatureHelper.SecureCompare("abc123", "abc1234"));
            Assert.False(SignatureHelper.SecureCompare("abc123", "abc124"));
        }
    }
}
