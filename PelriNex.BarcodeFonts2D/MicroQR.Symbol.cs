using System;

namespace PelriNex.BarcodeFonts2D
{
    /// <summary>
    /// The symbol steps of MicroQR. Indexes 40 to 43 (M1 to M4) get the Micro QR rules here;
    /// indexes 0 to 39 are QR Code versions and go through QR's shared steps.
    /// </summary>
    public partial class MicroQR : IDisposable
    {
        /// <summary>
        /// Returns the n check codewords of one block, one char (0-255) each.
        /// </summary>
        private string ComputeCheckCodewords(string blockData, int n)
        {
            // One slot more than the register needs: DivideByGenerator's last step reads the slot
            // after the end.
            int[] register = new int[blockData.Length + n + 1];
            string check = "";
            for (int i = 0; i < blockData.Length; i++)
            {
                register[i] = blockData[i];
            }
            DivideByGenerator(register, blockData.Length, n);
            for (int i = 0; i < n; i++)
            {
                check += (char)register[blockData.Length + i];
            }
            return check;
        }

        /// <summary>
        /// A Micro QR symbol has one finder with its separator at the top left, timing along row 0
        /// and column 0, and its format area along row 8 and column 8.
        /// </summary>
        private void AddFunctionPatterns()
        {
            if (versionIndex < 40)
            {
                QR.DrawFunctionPatterns(matrix, matrixWidth, AlignmentPatterns[versionIndex], versionIndex >= 6);
                return;
            }
            QR.DrawFinder(matrix, matrixWidth, 0, 0);
            for (int i = 1; i < 9; i++)
            {
                QR.SetModule(matrix, matrixWidth, 8, i, 0);
                QR.SetModule(matrix, matrixWidth, i, 8, 0);
            }
            for (int i = 8; i < matrixWidth; i++)
            {
                QR.SetModule(matrix, matrixWidth, 0, i, (i + 1) % 2);
                QR.SetModule(matrix, matrixWidth, i, 0, (i + 1) % 2);
            }
        }

        /// <summary>
        /// In M1 and M3 the last data codeword holds 4 bits only, its high nibble.
        /// </summary>
        private void PlaceData()
        {
            QRSymbolAttributes symbol = versionTable[versionIndex][ecLevel];
            int half = (versionIndex == 40 || versionIndex == 42) ? symbol.TotalCodewords - symbol.RSCodewords - 1 : -1;
            QR.PlaceCodewords(matrix, matrixWidth, QR.Interleave(codewords, symbol.NumRSBlocks, symbol.RSTotalCodewordsPerBlock, symbol.RSDataCodewordsPerBlock), (versionIndex < 40) ? 6 : 0, half);
        }

        /// <summary>
        /// For M1 to M4 the mask among 0-3 with the highest score, where SUM1 and SUM2 count the
        /// dark modules of the right and bottom edges, timing left out: smaller × 16 + larger.
        /// </summary>
        private int SelectMask()
        {
            if (versionIndex < 40)
            {
                return QR.LowestPenaltyMask(matrix, workMatrix, matrixWidth);
            }
            int best = 0;
            int highest = -1;
            for (int mask = 0; mask < 4; mask++)
            {
                MaskMatrix(mask);
                int right = 0;
                int bottom = 0;
                for (int i = 1; i < matrixWidth; i++)
                {
                    right += workMatrix[i * matrixWidth + matrixWidth - 1] & 1;
                    bottom += workMatrix[(matrixWidth - 1) * matrixWidth + i] & 1;
                }
                int score = Math.Min(right, bottom) * 16 + Math.Max(right, bottom);
                if (score > highest)
                {
                    best = mask;
                    highest = score;
                }
            }
            return best;
        }

        /// <summary>
        /// Micro QR masks 0-3 are the QR patterns 1, 4, 6 and 7.
        /// </summary>
        private void MaskMatrix(int mask)
        {
            QR.ApplyMask(matrix, workMatrix, matrixWidth, (versionIndex < 40) ? mask : new int[] { 1, 4, 6, 7 }[mask]);
        }

        private void AddVersionInformation()
        {
            if (versionIndex >= 6)
            {
                QR.WriteVersion(matrix, matrixWidth, VersionInfo[versionIndex - 6]);
            }
        }

        /// <summary>
        /// Micro QR format index is (symbol number << 2) | mask, the symbol numbers being M1 0,
        /// M2-L 1, M2-M 2, M3-L 3, M3-M 4, M4-L 5, M4-M 6 and M4-Q 7; M4 at level H is taken as Q.
        /// </summary>
        private void AddFormatInformation()
        {
            if (versionIndex < 40)
            {
                QR.WriteFormat(matrix, matrixWidth, QRFormatInfo[((ecLevel ^ 1) << 3) | maskPattern]);
                return;
            }
            int symbolNumber = (versionIndex == 40) ? 0 : (versionIndex == 41) ? 1 + Math.Min(ecLevel, 1) : (versionIndex == 42) ? 3 + Math.Min(ecLevel, 1) : 5 + Math.Min(ecLevel, 2);
            string bits = MicroQRFormatInfo[(symbolNumber << 2) | maskPattern];
            for (int i = 0; i < 15; i++)
            {
                // Along row 8 from column 1, then up column 8 from row 7.
                if (i < 8)
                {
                    QR.SetModule(matrix, matrixWidth, 8, i + 1, bits[i] - '0');
                }
                else
                {
                    QR.SetModule(matrix, matrixWidth, 15 - i, 8, bits[i] - '0');
                }
            }
        }

        private void BuildOutput()
        {
            output = QR.ToText(matrix, matrixHeight, matrixWidth);
        }
    }
}
