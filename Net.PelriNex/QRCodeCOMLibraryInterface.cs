using System.Runtime.InteropServices;

namespace Net.PelriNex
{
    /// <summary>
    /// The interface when using this as a Com libary
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("4C09E101-4668-4A2A-8CA5-9058D6BD5308")]
    public interface QRCodeCOMLibraryInterface
    {
        /// <param name="csInputMessage">The message to encode</param>
        /// <param name="ecl">The error correction level</param>
        /// <param name="mask">Which mask to use</param>
        /// <returns>The encoded message</returns>
        [DispId(1)]
        string Encode_QRCode(string csInputMessage, string ecl, int mask);
    }
}
