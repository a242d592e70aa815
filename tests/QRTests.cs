/*
 * Round-trips full QR symbols through Reader for each kind of input and level, each forced mask
 * and the default constructor, then checks overflow and strict and lenient Verify.
 */
using System.Linq;
using PelriNex.BarcodeFonts2D;
using Xunit;

namespace Tests
{
    public class QRTests
    {
        [Theory]
        [InlineData("01234567890123456789", "L", "01234567890123456789")]
        [InlineData("HELLO WORLD $%*+-./:", "M", "HELLO WORLD $%*+-./:")]
        [InlineData("Hello, world!", "Q", "Hello, world!")]
        [InlineData("\u0093\u005F\u00E4\u00AA", "H", "点茗")]
        [InlineData("\u0088\u009FAB12", "L", "亜AB12")]
        [InlineData("caf\u00E9", "M", "café")]
        public void MessageReadsBack(string message, string ecl, string expected)
        {
            Assert.Equal(new Symbol(expected, "QRCode", ecl), Reader.Read(new QR(message, ecl, 8).Encode()));
        }

        [Fact]
        public void LongMessageReadsBack()
        {
            string message = string.Concat(Enumerable.Repeat("The quick brown fox jumps over the lazy dog 0123456789. ", 5));
            string symbol = new QR(message, "M", 8).Encode();
            // Five repeats of the sentence must push the version search to a symbol at least 45
            // rows high.
            Assert.True(symbol.Split("\r\n").Length >= 45);
            Assert.Equal(new Symbol(message, "QRCode", "M"), Reader.Read(symbol));
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        [InlineData(4)]
        [InlineData(5)]
        [InlineData(6)]
        [InlineData(7)]
        public void ForcedMaskReadsBack(int mask)
        {
            Assert.Equal(new Symbol("MASK 0123", "QRCode", "Q"), Reader.Read(new QR("MASK 0123", "Q", mask).Encode()));
        }

        [Fact]
        public void DefaultReadsBack()
        {
            Assert.Equal(new Symbol("12345678", "QRCode", "M"), Reader.Read(new QR().Encode()));
        }

        [Fact]
        public void TooLongGivesEmptyString()
        {
            // 7090 digits fit no version at level L, so Setup sets the flag and Encode returns an
            // empty string.
            QR qr = new QR(new string('1', 7090), "L", 8);
            Assert.Equal("", qr.Encode());
            Assert.Equal(1, qr.LengthExceeded());
        }

        [Fact]
        public void StrictVerifyRefusesCharacter()
        {
            Assert.Equal(4, Assert.Throws<BarcodeException>(() => new QR().Verify("AB\u0141C", 1)).GetErrorCode());
            Assert.Equal(4, Assert.Throws<BarcodeException>(() => new QR().Verify("\u0093\u005FA", 1)).GetErrorCode());
        }

        [Fact]
        public void LenientVerifyDropsAndCuts()
        {
            Assert.Equal("ABC", new QR().Verify("AB\u0141C", 0));
            // A is skipped as a non-lead char, the 0x93 pair is kept, and the final 0xE4 lead has
            // no follower and is dropped.
            Assert.Equal("\u0093\u005F", new QR().Verify("A\u0093\u005F\u00E4", 0));
            Assert.Equal(new string('1', 7089), new QR().Verify(new string('1', 8000), 0));
        }
    }
}
