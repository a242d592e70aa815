/*
 * Test helper that draws an Encode result as a PGM image and runs the external ZXingReader on it,
 * so tests compare decoded text, format and level instead of module strings.
 */
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Tests
{
    /// <summary>
    /// What ZXingReader read: the text, QRCode or MicroQRCode, and the EC level; Text is null when nothing was read.
    /// </summary>
    internal record Symbol(string Text, string Format, string Level);

    internal static class Reader
    {
        /// <summary>
        /// Draws the Encode() string as a PGM image, 4 pixels per module with a 4-module quiet zone, and reads it back with ZXingReader.
        /// </summary>
        public static Symbol Read(string symbol)
        {
            string[] rows = symbol.Split("\r\n");
            // Eight extra modules cover a 4-module quiet zone on each side, times 4 pixels; a
            // 21-module row gives (21 + 8) * 4 = 116 pixels.
            int width = (rows[0].Length + 8) * 4;
            int height = (rows.Length + 8) * 4;
            // Binary PGM header: magic P5, then width and height, then maximum gray 255, followed
            // by one byte per pixel.
            byte[] header = Encoding.ASCII.GetBytes("P5\n" + width + " " + height + "\n255\n");
            byte[] image = new byte[header.Length + width * height];
            header.CopyTo(image, 0);
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Pixels 0..15 map to rows -4..-1, and those past the symbol fail the bounds
                    // checks, so the quiet zone stays white; only '1' is drawn dark.
                    int row = y / 4 - 4;
                    int column = x / 4 - 4;
                    bool dark = row >= 0 && row < rows.Length && column >= 0 && column < rows[row].Length && rows[row][column] == '1';
                    image[header.Length + y * width + x] = dark ? (byte)0 : (byte)255;
                }
            }
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pgm");
            File.WriteAllBytes(file, image);
            ProcessStartInfo start = new ProcessStartInfo("ZXingReader", new[] { "-format", "QRCode,MicroQRCode", "-ispure", file });
            start.RedirectStandardOutput = true;
            start.StandardOutputEncoding = Encoding.UTF8;
            string output;
            using (Process process = Process.Start(start))
            {
                // Standard output is read to the end before waiting, so the child cannot stall on
                // a full pipe.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
            File.Delete(file);
            string text = null, format = null, level = null;
            foreach (string line in output.Split('\n'))
            {
                // Text is cut between the first and last quote, which keeps any carriage return
                // left by the '\n' split out of it; Format and Level are trimmed instead.
                if (line.StartsWith("Text:"))
                    text = line.Substring(line.IndexOf('"') + 1, line.LastIndexOf('"') - line.IndexOf('"') - 1);
                else if (line.StartsWith("Format:"))
                    format = line.Substring(7).Trim();
                else if (line.StartsWith("EC Level:"))
                    level = line.Substring(9).Trim();
            }
            return new Symbol(text, format, level);
        }
    }
}
