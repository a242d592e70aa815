/*
 * Exposes QR encoding to COM clients: Encode_QRCode builds a QR from the message, error-correction
 * level and mask, then returns its encoded string.
 */
using System;
using System.Runtime.InteropServices;
using PelriNex.BarcodeFonts2D;
namespace Net.PelriNex
{

    #region COM Guid
    [GuidAttribute("5E206D5A-D9C2-45AA-BBFD-2E9B36AD437D")]  // Class

    #endregion

    [ComSourceInterfaces(typeof(QRCodeCOM_Events))]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("Net.PelriNex.QRCodeCOMLibrary")]
    [ComVisible(true)]
    public class QRCodeCOMLibrary : QRCodeCOMLibraryInterface
    {
        public string Encode_QRCode(string csInputMessage, string ecl, int mask)
        {
            string result = "";
            // Any exception from construction or encoding is caught, so COM callers receive an
            // empty string rather than an error.
            try
            {
                QR qr = new QR(csInputMessage, ecl, mask);
                result = qr.Encode();
            }
            catch (Exception)
            {
                result = "";
            }
            return result;

        }
    }
}
