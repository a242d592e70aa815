/*
 * Turns a message into a QR or Micro QR symbol in two phases that share instance fields. The
 * constructors run init_for_microQR() and then Initialize(), which maps the version and level
 * arguments and encodes the message. In automatic mode it picks the smallest Micro QR size that
 * fits. It then allocates the matrices, adds the function patterns, pads the data and appends
 * error-correction codewords block by block into codewords. Encode() depends on that state: it
 * places the data, masks it, adds version and format information and builds the output string.
 * Verify() separately checks or filters input text by its double-byte lead characters.
 */
using System;

namespace PelriNex.BarcodeFonts2D {
    public partial class MicroQR : IDisposable {
        private static short[] ALOG;
        private static short[] LOG;
        private static int[] Generator2;
        private static int[] Generator5;
        private static int[] Generator6;
        private static int[] Generator7;
        private static int[] Generator8;
        private static int[] Generator10;
        private static int[] Generator13;
        private static int[] Generator14;
        private static int[] Generator15;
        private static int[] Generator16;
        private static int[] Generator17;
        private static int[] Generator18;
        private static int[] Generator20;
        private static int[] Generator22;
        private static int[] Generator24;
        private static int[] Generator26;
        private static int[] Generator28;
        private static int[] Generator30;
        private static int[] Generator32;
        private static int[] Generator34;
        private static int[] Generator36;
        private static int[] Generator40;
        private static int[] Generator42;
        private static int[] Generator44;
        private static int[] Generator46;
        private static int[] Generator48;
        private static int[] Generator50;
        private static int[] Generator52;
        private static int[] Generator54;
        private static int[] Generator56;
        private static int[] Generator58;
        private static int[] Generator60;
        private static int[] Generator62;
        private static int[] Generator64;
        private static int[] Generator66;
        private static int[] Generator68;
        private static string[] QRFormatInfo;
        private static string[] MicroQRFormatInfo;
        private static int[] VersionInfo;
        private static int[][] AlignmentPatterns;
        /// <summary>
        /// Set to 1 by Initialize() when the data does not fit; Encode() then returns an empty
        /// string and LengthExceeded() reports 1.
        /// </summary>
        private int lengthExceeded;
        private int matrixHeight;
        private int matrixWidth;
        /// <summary>
        /// Becomes 1 once Initialize() has created matrix and workMatrix; FreeMatrices() checks it.
        /// </summary>
        private int matricesAllocated;
        private int[] matrix;
        private int[] workMatrix;
        /// <summary>
        /// Data codewords with their padding, followed by the check codewords of every block, one
        /// char per codeword.
        /// </summary>
        private string codewords;
        private string message;
        private QRSymbolAttributes[][] versionTable;
        /// <summary>
        /// Row of versionTable: the caller's version minus one, or -1 while automatic selection is
        /// still looking.
        /// </summary>
        private int versionIndex;
        /// <summary>
        /// Column of versionTable, 0 to 3, mapped from the caller's ecl argument in Initialize().
        /// </summary>
        private int ecLevel;
        private int m1Allowed;
        private int maskPattern;
        private int stateValue1;
        private int fieldModulus;
        private int[] generatorPolynomial;
        private int m1Supported;
        private int m2Supported;
        private static int Level0;
        private static int Level1;
        private static int Level2;
        private static int Level3;
        /// <summary>
        /// Per-size encodings of the message, filled by EncodeForMicroQR() and measured against
        /// each size's capacity during automatic selection.
        /// </summary>
        private string m1Data;
        private string m2Data;
        private string m3Data;
        private string m4Data;
        /// <summary>
        /// When 1, Initialize() rejects M1 (m1ExtraBits) or M3 (m3ExtraBits) as exceeded.
        /// </summary>
        private int m1ExtraBits;
        private int m3ExtraBits;
        private int extraBits;
        private string output;

        /// <summary>
        /// Applies the caller's settings through Initialize after init_for_microQR(); if the
        /// message does not fit the given version, or any Micro QR symbol when none is given,
        /// LengthExceeded() returns 1 and no matrices are allocated.
        /// </summary>
        public MicroQR(string csInputMessage, int version, sbyte ecl, int mask) {
            init_for_microQR();
            Initialize(csInputMessage, version, ecl, mask);
        }

        /// <summary>
        /// Uses a sample message with version 0 (automatic Micro QR size), ecl 77 (ecLevel 1) and
        /// mask 8 (chosen by SelectMask()).
        /// </summary>
        public MicroQR() {
            init_for_microQR();
            Initialize("12345678", 0, 77, 8);
        }

        /// <summary>
        /// Drops the matrix references only if they were allocated; matricesAllocated itself is
        /// left at 1.
        /// </summary>
        private void FreeMatrices() {
            if (matricesAllocated == 1) {
                matrix = null;
                workMatrix = null;
            }
        }

        /// <summary>
        /// Builds the symbol string from the matrices and codewords that Initialize prepared; when
        /// the message did not fit, it returns an empty string.
        /// </summary>
        public string Encode() {
            // In this case Initialize() returned before allocating matrices, so PlaceData() must
            // not run.
            if (lengthExceeded == 1) {
                output = "";
                return output;
            }
            PlaceData();
            // With mask 9 no mask is applied and the matrix is not rebuilt, so the output comes
            // straight from BuildOutput().
            if (maskPattern != 9) {
                // Mask 8 means the mask is chosen by SelectMask() instead of being fixed by the
                // caller.
                if (maskPattern == 8) {
                    maskPattern = SelectMask();
                }
                MaskMatrix(maskPattern);
                // The masked work matrix becomes the matrix that AddVersionInformation(),
                // AddFormatInformation() and BuildOutput() read.
                matrix = workMatrix;
                // AddVersionInformation() runs only for QR versions; indexes 40 to 43 are the Micro
                // QR sizes M1 to M4.
                if (versionIndex < 40) {
                    AddVersionInformation();
                }
                AddFormatInformation();
            }
            output = "";
            BuildOutput();
            return output;
        }

        /// <summary>
        /// With strict set to 1 it throws BarcodeException(4) on bad characters, otherwise it
        /// returns the stored message field. With any other strict value it returns a filtered copy
        /// of input, capped at 35 chars.
        /// </summary>
        public string Verify(string input, int strict) {
            int length = input.Length;
            string result;
            if (strict == 1) {
                if (HasDoubleByteChar(input) == 1) {
                    int index;
                    for (index = 0; index < input.Length; index += 2) {
                        int code = (input[index]) & 0xff;
                        // Stepping by two, each lead char's low byte must lie in 0x80–0x9F or
                        // 0xE0–0xFF and must have a following char, or the input is rejected.
                        if ((((code < 0x80) || (code > 0x9f)) && ((code < 0xe0) || (code > 0xff))) || ((index + 1) >= input.Length)) {
                            throw new BarcodeException(4);
                        }
                    }
                    // Returns the message field, not input.
                    return message;
                }
                for (int i = 0; i < input.Length; i++) {
                    int code = (input[i]) & 0xff;
                    // Without double-byte content, a char above 0xFF passes only when its low byte
                    // is in 0xA0–0xDF.
                    if ((input[i] > 0xff) && ((code < 0xa0) || (code > 0xdf))) {
                        throw new BarcodeException(4);
                    }
                }
                return message;
            }
            if (length <= 0) {
                return message;
            }
            result = "";
            if (HasDoubleByteChar(input) != 1) {
                for (int i = 0; i < input.Length; i++) {
                    int code = (input[i]) & 0xff;
                    // Keeps the same chars that strict mode would accept and silently drops the
                    // rest.
                    if (!((input[i] > 0xff) && ((code < 0xa0) || (code > 0xdf)))) {
                        result = result.Insert(result.Length, input.Substring(i, 1));
                    }
                }
                // Caps the result at 0x23 (35) chars; a 40-char input keeps its first 35.
                if (result.Length > 0x23) {
                    result = result.Remove(0x23, result.Length - 0x23);
                }
                return result;
            }
            int startIndex = 0;
            if (0 < input.Length) {
                int next = 1;
                do {
                    int code = (input[startIndex]) & 0xff;
                    // A pair is copied only when its lead byte is in range and a second char
                    // exists; other chars are skipped and not copied.
                    if ((((code >= 0x80) && (code <= 0x9f)) || ((code >= 0xe0) && (code <= 0xff))) && (next < input.Length)) {
                        result = result.Insert(result.Length, input.Substring(startIndex, 1));
                        startIndex++;
                        next++;
                        result = result.Insert(result.Length, input.Substring(startIndex, 1));
                    }
                    // After a copied pair, this second increment moves past the trailing char as
                    // well.
                    startIndex++;
                    next++;
                }
                while (startIndex < input.Length);
            }
            if (result.Length > 0x23) {
                result = result.Remove(0x23, result.Length - 0x23);
            }
            return result;
        }

        public int LengthExceeded() {
            if (lengthExceeded == 1) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Sets versionIndex, ecLevel and maskPattern, and selects or checks the symbol size. On
        /// success it allocates the matrices and fills codewords; on failure it sets lengthExceeded
        /// and returns early.
        /// </summary>
        private void Initialize(string csInputMessage, int version, sbyte ecl, int mask) {
            codewords = "";
            // Versions 1 to 44 map to indexes 0 to 43, so version 42 gives index 41 (M2). Zero
            // requests automatic selection, and any other value falls back to index 0.
            if (version >= 1 && version <= 44) {
                versionIndex = version - 1;
            } else if (version == 0) {
                versionIndex = -1;
            } else {
                versionIndex = 0;
            }
            // 76, 77, 81 and 72 map to levels 0 to 3; any other value gives level 0.
            if (ecl == 76) {
                ecLevel = 0;
            } else if (ecl == 77) {
                ecLevel = 1;
            } else if (ecl == 81) {
                ecLevel = 2;
            } else if (ecl == 72) {
                ecLevel = 3;
            } else {
                ecLevel = 0;
            }
            maskPattern = mask;
            string data = "";
            // Runs even when a version is given, because automatic selection reads m1Data to
            // m4Data and the extra-bit flags from it.
            EncodeForMicroQR(csInputMessage);
            if (versionIndex == -1) {
                int dataLength = 0;
                // Automatic selection tries M1 to M4 in turn and stops at the first that fits, so
                // the smallest suitable symbol wins. EncodeForMicroQR() must have filled m1Data to
                // m4Data beforehand.
                for (int candidate = 40; candidate < 44 && versionIndex == -1; candidate++) {
                    if (candidate == 40) {
                        dataLength = m1Data.Length;
                    } else if (candidate == 41) {
                        dataLength = m2Data.Length;
                    } else if (candidate == 42) {
                        dataLength = m3Data.Length;
                    } else if (candidate == 43) {
                        dataLength = m4Data.Length;
                    }
                    QRSymbolAttributes entry = versionTable[candidate][ecLevel];
                    // Data capacity is the total codewords (TotalCodewords) minus the
                    // error-correction codewords (RSCodewords).
                    int capacity = entry.TotalCodewords - entry.RSCodewords;
                    if (dataLength > capacity) {
                        continue;
                    }
                    if (candidate == 40) {
                        // M1 needs both support flags, plus room to spare or, at a full fit, no
                        // extra bits and level 0.
                        if (m1Supported == 1 && m1Allowed == 1 && (dataLength < capacity || (m1ExtraBits == 0 && ecLevel == 0))) {
                            versionIndex = 40;
                        }
                    } else if (candidate == 41) {
                        // M2 is taken at levels 0 and 1 only, when m2Supported is 1.
                        if (m2Supported == 1 && (ecLevel == 0 || ecLevel == 1)) {
                            versionIndex = 41;
                        }
                    } else if (candidate == 42) {
                        // M3 at levels 0 and 1; a full fit is accepted only without extra bits.
                        if ((ecLevel == 0 || ecLevel == 1) && (dataLength < capacity || m3ExtraBits == 0)) {
                            versionIndex = 42;
                        }
                    } else {
                        // M4 is taken whenever the data fits, whatever the level.
                        versionIndex = candidate;
                    }
                }
                // No size fits, so matrices are never allocated.
                if (versionIndex == -1) {
                    lengthExceeded = 1;
                    return;
                }
            }
            if (versionIndex == 40) {
                data = m1Data;
            } else if (versionIndex == 41) {
                data = m2Data;
            } else if (versionIndex == 42) {
                data = m3Data;
            } else if (versionIndex == 43) {
                data = m4Data;
            }
            // A version given by the caller is encoded for that version alone.
            if (version != 0) {
                // Replaces the per-size data chosen above with an encoding made for the requested
                // version.
                data = EncodeForVersion(csInputMessage);
            }
            QRSymbolAttributes symbol = versionTable[versionIndex][ecLevel];
            // A given version that the data overflows, by whole codewords or by the half codeword
            // of M1 or M3, is exceeded as well.
            if (data.Length > symbol.TotalCodewords - symbol.RSCodewords || (versionIndex == 40 && m1ExtraBits == 1) || (versionIndex == 42 && m3ExtraBits == 1)) {
                lengthExceeded = 1;
                return;
            }
            matrixWidth = symbol.Width;
            matrixHeight = symbol.Height;
            matrix = new int[matrixWidth * matrixHeight];
            workMatrix = new int[matrixHeight * matrixWidth];
            matricesAllocated = 1;
            AddFunctionPatterns();

            string ecCodewords = "";
            // Example: 10 data codewords of capacity with 7 used gives padCount 3.
            int padCount = symbol.TotalCodewords - symbol.RSCodewords - data.Length;
            int padByte = 236;
            // QR versions, M2 and M4 pad with 236 and 17 alternating, for example 236, 17, 236.
            if (versionIndex < 40 || versionIndex == 41 || versionIndex == 43) {
                for (int n = 0; n < padCount; n++) {
                    data += (char)padByte;
                    padByte = (padByte == 236) ? 17 : 236;
                }
            } else if (versionIndex == 40 || versionIndex == 42) {
                // For M1 and M3, all but the last pad alternate as usual. The last keeps only the
                // upper four bits of the value due next: 224 for 236, 16 for 17. With padCount 3
                // this gives 236, 17, 224.
                for (int n = 0; n < padCount - 1; n++) {
                    data += (char)padByte;
                    padByte = (padByte == 236) ? 17 : 236;
                }
                if (padCount > 0) {
                    data += (char)((padByte == 236) ? 224 : 16);
                }
            }

            // Walks the padded data in block order, taking group 0 blocks and then group 1 blocks.
            // The do-while repeats the walk until position reaches data.Length.
            int position = 0;
            if (data.Length > 0) {
                do {
                    for (int group = 0; group < 2; group++) {
                        // The second block group is used only when MultiPartBlock is 84; each block
                        // adds its own error-correction codewords, RSTotalCodewordsPerBlock minus
                        // RSDataCodewordsPerBlock of them.
                        if (group == 0 || symbol.MultiPartBlock == 84) {
                            for (int block = 0; block < symbol.NumRSBlocks[group]; block++) {
                                // Each block takes the next RSDataCodewordsPerBlock[group]
                                // codewords, so block sizes are expected to add up to the data
                                // length.
                                string blockData = data.Substring(position, symbol.RSDataCodewordsPerBlock[group]);
                                ecCodewords += ComputeCheckCodewords(blockData, symbol.RSTotalCodewordsPerBlock[group] - symbol.RSDataCodewordsPerBlock[group]);
                                position += blockData.Length;
                            }
                        }
                    }
                }
                while (position < data.Length);
            }
            // Codewords end up as all data first and then all check codewords in block order; no
            // interleaving happens here.
            codewords += data;
            codewords += ecCodewords;
        }
    }
}
