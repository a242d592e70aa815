/*
 * Command-line front end that picks an encoder from the first argument, encodes the message, and
 * prints the string that Encode returns, followed by a notice when the length flag is set.
 */
using System;
using Net.PelriNex;
using PelriNex.BarcodeFonts2D;

namespace Encode
{
    /// <summary>
    /// qr MESSAGE ECL MASK | microqr MESSAGE VERSION ECL MASK | com MESSAGE ECL MASK
    /// </summary>
    internal static class Program
    {
        private static void Main(string[] args)
        {
            // Any first argument other than com or microqr, qr included, takes the full QR path;
            // too few arguments throw IndexOutOfRangeException.
            if (args[0] == "com")
            {
                QRCodeCOMLibraryInterface com = new QRCodeCOMLibrary();
                Console.WriteLine(com.Encode_QRCode(args[1], args[2], int.Parse(args[3])));
            }
            else if (args[0] == "microqr")
            {
                // Only the first character of the level argument is passed, cast to sbyte.
                using (MicroQR microQR = new MicroQR(args[1], int.Parse(args[2]), (sbyte)args[3][0], int.Parse(args[4])))
                {
                    Console.WriteLine(microQR.Encode());
                    if (microQR.LengthExceeded() == 1)
                        Console.WriteLine("LengthExceeded: 1");
                }
            }
            else
            {
                using (QR qr = new QR(args[1], args[2], int.Parse(args[3])))
                {
                    Console.WriteLine(qr.Encode());
                    if (qr.LengthExceeded() == 1)
                        Console.WriteLine("LengthExceeded: 1");
                }
            }
        }
    }
}
