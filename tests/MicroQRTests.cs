/*
 * Encodes Micro QR symbols and reads them back through Reader, checking symbol height, decoded
 * text, forced masks, overflow and both Verify modes.
 */
using PelriNex.BarcodeFonts2D;
using Xunit;

namespace Tests
{
    public class MicroQRTests
    {
        /// <summary>
        /// Rows counts the CRLF-separated lines of the output; the version 1 case at level H is
        /// expected to come back as a 21-row QRCode, not MicroQRCode.
        /// </summary>
        [Theory]
        [InlineData("12345", 0, 'L', 11, "MicroQRCode")]
        [InlineData("0123456789", 0, 'L', 13, "MicroQRCode")]
        [InlineData("HELLO WORLD", 0, 'M', 15, "MicroQRCode")]
        [InlineData("Hello, world!", 0, 'M', 17, "MicroQRCode")]
        [InlineData("123456789012345678901", 0, 'Q', 17, "MicroQRCode")]
        [InlineData("12345", 43, 'L', 15, "MicroQRCode")]
        [InlineData("123", 1, 'H', 21, "QRCode")]
        [InlineData("caf\u00E9", 0, 'L', 15, "MicroQRCode")]
        public void MessageReadsBackInItsSize(string message, int version, char ecl, int rows, string format)
        {
            string symbol = new MicroQR(message, version, (sbyte)ecl, 8).Encode();
            Assert.Equal(rows, symbol.Split("\r\n").Length);
            Assert.Equal(new Symbol(message, format, ecl.ToString()), Reader.Read(symbol));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void ForcedMaskReadsBack(int mask)
        {
            Assert.Equal(new Symbol("12345678", "MicroQRCode", "M"), Reader.Read(new MicroQR("12345678", 0, (sbyte)'M', mask).Encode()));
        }

        [Fact]
        public void KanjiThenTextReadsBack()
        {
            // The two leading chars form one double-byte pair that must read back as a single
            // character ahead of the text.
            Assert.Equal(new Symbol("亜AB12", "MicroQRCode", "L"), Reader.Read(new MicroQR("\u0088\u009FAB12", 0, (sbyte)'L', 8).Encode()));
        }

        /// <summary>
        /// Each case must overflow, with 36 digits and automatic choice or with the given digit
        /// counts at versions 41 and 43; Encode then returns an empty string and LengthExceeded
        /// returns 1.
        /// </summary>
        [Theory]
        [InlineData(36, 0)]
        [InlineData(15, 41)]
        [InlineData(24, 43)]
        public void TooLongGivesEmptyString(int digits, int version)
        {
            MicroQR microQR = new MicroQR(new string('1', digits), version, (sbyte)'L', 8);
            Assert.Equal("", microQR.Encode());
            Assert.Equal(1, microQR.LengthExceeded());
        }

        [Fact]
        public void StrictVerifyRefusesCharacter()
        {
            Assert.Equal(4, Assert.Throws<BarcodeException>(() => new MicroQR("1", 0, (sbyte)'L', 8).Verify("AB\u0141C", 1)).GetErrorCode());
        }

        [Fact]
        public void LenientVerifyCuts()
        {
            // Unlike QR, which keeps up to 7089 characters, the lenient result here is expected to
            // stop at 35.
            Assert.Equal(new string('1', 35), new MicroQR("1", 0, (sbyte)'L', 8).Verify(new string('1', 40), 0));
        }
    }
}
