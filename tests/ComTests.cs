/*
 * Checks the COM-style interface: a message at level H must read back unchanged, and an empty
 * level must give an empty string instead of an exception.
 */
using Net.PelriNex;
using Xunit;

namespace Tests
{
    public class ComTests
    {
        [Fact]
        public void EncodeQRCodeReadsBack()
        {
            QRCodeCOMLibraryInterface com = new QRCodeCOMLibrary();
            Assert.Equal(new Symbol("Hello, world!", "QRCode", "H"), Reader.Read(com.Encode_QRCode("Hello, world!", "H", 8)));
        }

        [Fact]
        public void EmptyEclGivesEmptyString()
        {
            QRCodeCOMLibraryInterface com = new QRCodeCOMLibrary();
            Assert.Equal("", com.Encode_QRCode("HELLO WORLD", "", 8));
        }
    }
}
