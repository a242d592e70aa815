/*
 * Builds the data part of a symbol as a string of '0' and '1' chars, one encoder per mode, all
 * reading the instance field versionIndex. Each encoder first writes a header: for versionIndex 40
 * to 43 a short mode indicator and a count from AppendMicroCountBits, otherwise a four-bit
 * indicator and a count (inline in EncodeAlphanumeric, from AppendCountBits elsewhere). It then
 * appends the payload bits. Every fixed-width field is written the same way: a one-bit mask starts
 * at the field's top bit and shifts right to zero, so the mask's starting value sets the width.
 * Four lookup-table predicates classify single byte values, and Dispose drops the matrix and
 * workMatrix references.
 */
using System;
using System.Runtime.InteropServices;

namespace PelriNex.BarcodeFonts2D
{
    public partial class MicroQR : IDisposable
    {
        /// <summary>
        /// Maps each char of data to its index in a 45-entry table, then packs those indexes in
        /// pairs: indexes a and b become a*45+b in 11 bits, and a last unpaired index takes 6 bits.
        /// Example: indexes 10 and 12 give 10*45+12 = 462, written 00111001110, so three recognized
        /// chars yield 11 + 6 = 17 payload bits after the header.
        /// </summary>
        private string EncodeAlphanumeric(string data)
        {
            // The first 10 entries equal IsNumericChar's table, and entries 10 to 44 equal
            // IsAlphanumericChar's table, in the same order. A char's index here is the value it
            // encodes, so moving an entry changes the output bits.
            sbyte[] table = new sbyte[45];
            table[0] = 48;
            table[1] = 49;
            table[2] = 50;
            table[3] = 51;
            table[4] = 52;
            table[5] = 53;
            table[6] = 54;
            table[7] = 55;
            table[8] = 56;
            table[9] = 57;
            table[10] = 65;
            table[11] = 66;
            table[12] = 67;
            table[13] = 68;
            table[14] = 69;
            table[15] = 70;
            table[16] = 71;
            table[17] = 72;
            table[18] = 73;
            table[19] = 74;
            table[20] = 75;
            table[21] = 76;
            table[22] = 77;
            table[23] = 78;
            table[24] = 79;
            table[25] = 80;
            table[26] = 81;
            table[27] = 82;
            table[28] = 83;
            table[29] = 84;
            table[30] = 85;
            table[31] = 86;
            table[32] = 87;
            table[33] = 88;
            table[34] = 89;
            table[35] = 90;
            table[36] = 32;
            table[37] = 36;
            table[38] = 37;
            table[39] = 42;
            table[40] = 43;
            table[41] = 45;
            table[42] = 46;
            table[43] = 47;
            table[44] = 58;
            string result = "";
            string modeIndicator = "";
            // length counts every char of data, including any that the table lookup below drops,
            // so the count field reflects data.Length rather than the number of encoded values.
            int length = data.Length;
            // Values 40 to 43 of versionIndex take the short form. The mode indicator gets longer
            // with versionIndex, and AppendMicroCountBits writes a count width tied to
            // versionIndex.
            switch (versionIndex)
            {
                case 40:
                case 41:
                case 42:
                case 43:
                    switch (versionIndex)
                    {
                        case 40:
                            modeIndicator = "";
                            break;
                        case 41:
                            modeIndicator = "1";
                            break;
                        case 42:
                            modeIndicator = "01";
                            break;
                        case 43:
                            modeIndicator = "001";
                            break;
                        default:
                            modeIndicator = "";
                            break;
                    }
                    // For versionIndex 40 the indicator is empty, so only the count is written.
                    result = result.Insert(result.Length, modeIndicator);
                    // With mode 1, AppendMicroCountBits returns its empty argument unchanged at
                    // versionIndex 40 and writes 3, 4 or 5 count bits at 41, 42 or 43. So at 40
                    // this case adds no header bits.
                    result = result.Insert(result.Length, AppendMicroCountBits(1, length, ""));
                    break;
                default:
                    {
                        // In every other case a fixed four-bit indicator comes first, then a count
                        // whose width depends on versionIndex.
                        result = result.Insert(result.Length, "0010");
                        string countBits = "";
                        int mask;
                        // The count mask gives a width from versionIndex: 9 bits below 9, 11 bits
                        // from 9 to 25, and 13 bits from 26 up. A length that does not fit in that
                        // width loses its high bits without any error.
                        if (versionIndex >= 9)
                        {
                            if (versionIndex < 26)
                            {
                                mask = 1024;
                            }
                            else
                            {
                                mask = 4096;
                            }
                        }
                        else
                        {
                            mask = 256;
                        }
                        // Each pass tests one bit from the top down and appends '1' or '0', so a
                        // start of 256 emits 9 bits. Example: length 5 with mask 256 gives
                        // 000000101. These widths match mode 1 in AppendCountBits.
                        do
                        {
                            if ((mask & length) != 0)
                            {
                                countBits = countBits.Insert(countBits.Length, "1");
                            }
                            else
                            {
                                countBits = countBits.Insert(countBits.Length, "0");
                            }
                            mask >>= 1;
                        } while (mask != 0);
                        result = result.Insert(result.Length, countBits);
                        break;
                    }
            }
            // values stores each matched table index as a char whose code is that index.
            // values.Length is then the number of recognized chars, and values[k] reads back as
            // the int index.
            string values = "";
            int position = 0;
            if (0 < data.Length)
            {
                do
                {
                    int index = 0;
                    do
                    {
                        // The inner loop checks all 45 entries even after a match; the entries are
                        // distinct, so at most one matches. A char matching none adds nothing, and
                        // the next recognized char takes its place in the pairing.
                        if (data[position] == table[index])
                        {
                            values = values.Insert(values.Length, Convert.ToString((char)index));
                        }
                        index++;
                    } while (index < 45);
                    position++;
                } while (position < data.Length);
            }
            int pairIndex = 0;
            // When no char matched, including empty data, only the header bits are returned.
            if (0 >= values.Length)
            {
                return result;
            }
            int value;
            string pairBits;
            do
            {
                // pairIndex steps by 2 from 0, so it equals values.Length - 1 only when the count
                // of values is odd, and only on the final pass.
                if (pairIndex == values.Length - 1)
                {
                    value = values[pairIndex];
                    pairBits = "";
                    // A start of 32 gives a 6-bit field, which holds the largest single index, 44.
                    int mask = 32;
                    do
                    {
                        if ((mask & value) != 0)
                        {
                            pairBits = pairBits.Insert(pairBits.Length, "1");
                        }
                        else
                        {
                            pairBits = pairBits.Insert(pairBits.Length, "0");
                        }
                        mask >>= 1;
                    } while (mask != 0);
                }
                else
                {
                    int second = values[pairIndex + 1];
                    value = values[pairIndex] * 45 + second;
                    pairBits = "";
                    // A start of 1024 gives an 11-bit field. The largest pair, 44*45+44 = 2024,
                    // stays below 2048 and fits.
                    int mask = 1024;
                    do
                    {
                        if ((mask & value) != 0)
                        {
                            pairBits = pairBits.Insert(pairBits.Length, "1");
                        }
                        else
                        {
                            pairBits = pairBits.Insert(pairBits.Length, "0");
                        }
                        mask >>= 1;
                    } while (mask != 0);
                }
                result = result.Insert(result.Length, pairBits);
                pairIndex += 2;
            } while (pairIndex < values.Length);
            return result;
        }

        /// <summary>
        /// Builds bits for byte mode: a mode indicator, the count from AppendMicroCountBits or
        /// AppendCountBits, then 8 bits for each char.
        /// </summary>
        private string EncodeByte(string data)
        {
            string countBits = "";
            string result = "";
            string modeIndicator = "";
            int length = data.Length;
            // For versionIndex 40 and 41 the indicator is empty, and AppendMicroCountBits writes no
            // count for this mode at those values.
            if (40 <= versionIndex && versionIndex <= 43)
            {
                switch (versionIndex)
                {
                    case 40:
                    case 41:
                        modeIndicator = "";
                        break;
                    case 42:
                        modeIndicator = "10";
                        break;
                    case 43:
                        modeIndicator = "010";
                        break;
                    default:
                        modeIndicator = "";
                        break;
                }
                result = result.Insert(result.Length, modeIndicator);
                // With mode 2, AppendMicroCountBits writes 4 count bits at versionIndex 42 and 5
                // at 43.
                countBits = AppendMicroCountBits(2, length, countBits);
                result = result.Insert(result.Length, countBits);
            }
            else
            {
                result = result.Insert(result.Length, "0100");
                // With mode 2, AppendCountBits writes 8 bits below versionIndex 9 and 16 bits from
                // 9 up.
                countBits = AppendCountBits(2, length, countBits);
                result = result.Insert(result.Length, countBits);
            }
            int i = 0;
            if (0 < data.Length)
            {
                do
                {
                    string charBits = "";
                    // The mask starts at 128, so only the low 8 bits of each char are written and
                    // any higher bits are dropped. Every char yields exactly 8 bits; for example,
                    // value 65 gives 01000001.
                    int value = data[i];
                    int mask = 128;
                    do
                    {
                        if ((mask & value) != 0)
                        {
                            charBits = charBits.Insert(charBits.Length, "1");
                        }
                        else
                        {
                            charBits = charBits.Insert(charBits.Length, "0");
                        }
                        mask >>= 1;
                    } while (mask != 0);
                    result = result.Insert(result.Length, charBits);
                    i++;
                } while (i < data.Length);
            }
            return result;
        }

        /// <summary>
        /// Builds bits for kanji mode from a string whose chars each hold one byte of a two-byte
        /// code. The count passed on is data.Length, and AppendMicroCountBits and AppendCountBits
        /// halve it.
        /// </summary>
        private string EncodeKanji(string data)
        {
            string bits = "";
            string result = "";
            string modeIndicator = "";
            // length is the raw char count, two chars per two-byte code. The count helpers halve
            // it with integer division, so 6 chars are counted as 3.
            int length = data.Length;
            if (40 <= versionIndex && versionIndex <= 43)
            {
                switch (versionIndex)
                {
                    case 40:
                    case 41:
                        modeIndicator = "";
                        break;
                    case 42:
                        modeIndicator = "11";
                        break;
                    case 43:
                        modeIndicator = "011";
                        break;
                    default:
                        modeIndicator = "";
                        break;
                }
                result = result.Insert(result.Length, modeIndicator);
                bits = AppendMicroCountBits(3, length, bits);
                result = result.Insert(result.Length, bits);
            }
            else
            {
                result = result.Insert(result.Length, "1000");
                bits = AppendCountBits(3, length, bits);
                result = result.Insert(result.Length, bits);
            }
            int i = 0;
            if (0 < data.Length)
            {
                do
                {
                    bits = "";
                    // The (byte) cast keeps the low 8 bits of the char. A lead byte must fall in
                    // 128 to 159 or 224 to 255, the same values IsKanjiByte lists. Any other char
                    // adds nothing, and the loop moves on to the next char.
                    int code = (byte)data[i];
                    if ((128 <= code && code <= 159) || (224 <= code && code <= 255))
                    {
                        // The lead byte moves into the high 8 bits, and the next char's low byte
                        // fills the low 8 bits. i is advanced here, so the i++ at the end of the
                        // loop steps past the consumed second byte. Example: 129 then 64 give
                        // 129*256+64 = 33088.
                        code <<= 8;
                        i++;
                        code |= (byte)data[i];
                        int value;
                        if (33088 <= code && code <= 40956)
                        {
                            // First range: subtract 33088, split the offset into a high and a low
                            // byte, and pack value = high*192 + low into 13 bits. Example: 33600
                            // gives offset 512, high 2, low 0, value 384, written 0000110000000.
                            // The top of the range, 40956, packs to 5948.
                            int offset = code - 33088;
                            int high = offset / 256;
                            int low = offset % 256;
                            int mask = 4096;
                            value = low + high * 192;
                            do
                            {
                                if ((mask & value) != 0)
                                {
                                    bits = bits.Insert(bits.Length, "1");
                                }
                                else
                                {
                                    bits = bits.Insert(bits.Length, "0");
                                }
                                mask >>= 1;
                            } while (mask != 0);
                        }
                        else if (57408 <= code && code <= 60351)
                        {
                            // Second range: subtract 49472 instead, then pack the same way.
                            // Example: 57408 gives offset 7936, high 31, low 0, value 5952. The
                            // top, 60351, packs to 42*192+127 = 8191, the largest 13-bit value.
                            int offset = code - 49472;
                            int high = offset / 256;
                            int low = offset % 256;
                            int mask = 4096;
                            value = low + high * 192;
                            do
                            {
                                if ((mask & value) != 0)
                                {
                                    bits = bits.Insert(bits.Length, "1");
                                }
                                else
                                {
                                    bits = bits.Insert(bits.Length, "0");
                                }
                                mask >>= 1;
                            } while (mask != 0);
                        }
                        // A two-byte code outside both ranges leaves bits empty, so that pair adds
                        // nothing. The count written earlier still includes its two chars.
                        if (bits != "")
                        {
                            result = result.Insert(result.Length, bits);
                        }
                    }
                    i++;
                } while (i < data.Length);
            }
            return result;
        }

        /// <summary>
        /// Appends value in a width set by mode: 8 bits for mode 2 and 13 for mode 3. Mode 1 uses 6
        /// bits when version is 6 and 11 otherwise, and any other mode uses 10. It reads the
        /// version parameter, not versionIndex, and bits above the width are dropped. Example: mode
        /// 0, value 123 gives 0001111011.
        /// </summary>
        private string AppendValueBits(int mode, int version, int value, string bits)
        {
            int mask;
            if (mode == 2)
            {
                mask = 128;
            }
            else if (mode == 3)
            {
                mask = 4096;
            }
            else if (mode == 1)
            {
                mask = version == 6 ? 32 : 1024;
            }
            else
            {
                mask = 512;
            }
            do
            {
                if ((mask & value) != 0)
                {
                    bits = bits.Insert(bits.Length, "1");
                }
                else
                {
                    bits = bits.Insert(bits.Length, "0");
                }
                mask >>= 1;
            } while (mask != 0);
            return bits;
        }

        /// <summary>
        /// Writes the count field for the larger symbols. The width depends on mode and on whether
        /// versionIndex is below 9, from 9 to 25, or 26 and up.
        /// </summary>
        private string AppendCountBits(int mode, int count, string bits)
        {
            // Widths by mode: mode 2 uses 8 or 16 bits, and mode 3 uses 8, 10 or 12. Mode 1 uses
            // 9, 11 or 13 bits, and any other mode 10, 12 or 14, for versionIndex below 9, from 9
            // to 25, and 26 up. A count too large for its width loses its high bits.
            int mask;
            if (mode == 2)
            {
                mask = versionIndex < 9 ? 128 : 32768;
            }
            else if (mode == 3)
            {
                // Integer division rounds an odd count down, so 7 chars become 3.
                count /= 2;
                if (versionIndex < 9)
                {
                    mask = 128;
                }
                else
                {
                    mask = versionIndex < 26 ? 512 : 2048;
                }
            }
            else if (mode == 1)
            {
                if (versionIndex < 9)
                {
                    mask = 256;
                }
                else
                {
                    mask = versionIndex < 26 ? 1024 : 4096;
                }
            }
            else
            {
                if (versionIndex < 9)
                {
                    mask = 512;
                }
                else
                {
                    mask = versionIndex < 26 ? 2048 : 8192;
                }
            }
            do
            {
                if ((mask & count) != 0)
                {
                    bits = bits.Insert(bits.Length, "1");
                }
                else
                {
                    bits = bits.Insert(bits.Length, "0");
                }
                mask >>= 1;
            } while (mask != 0);
            return bits;
        }

        /// <summary>
        /// Writes the count field for versionIndex 40 to 43. The width grows with versionIndex. A
        /// mode not used at a given versionIndex returns bits unchanged and adds no count.
        /// </summary>
        private string AppendMicroCountBits(int mode, int count, string bits)
        {
            // Widths: mode 2 uses 4 or 5 bits at versionIndex 42 or 43, and mode 3 uses 3 or 4
            // bits there. Mode 1 uses 3, 4 or 5 bits at 41 to 43, and any other mode 3, 4, 5 or 6
            // bits at 40 to 43. A versionIndex outside 40 to 43 returns bits unchanged for every
            // mode.
            int mask;
            if (mode == 2)
            {
                if (versionIndex == 42)
                {
                    mask = 8;
                }
                else if (versionIndex == 43)
                {
                    mask = 16;
                }
                else
                {
                    return bits;
                }
            }
            else if (mode == 3)
            {
                // The byte count is halved here too, as in AppendCountBits.
                count /= 2;
                if (versionIndex == 42)
                {
                    mask = 4;
                }
                else if (versionIndex == 43)
                {
                    mask = 8;
                }
                else
                {
                    return bits;
                }
            }
            else if (mode == 1)
            {
                if (versionIndex == 41)
                {
                    mask = 4;
                }
                else if (versionIndex == 42)
                {
                    mask = 8;
                }
                else if (versionIndex == 43)
                {
                    mask = 16;
                }
                else
                {
                    return bits;
                }
            }
            else
            {
                if (versionIndex == 40)
                {
                    mask = 4;
                }
                else if (versionIndex == 41)
                {
                    mask = 8;
                }
                else if (versionIndex == 42)
                {
                    mask = 16;
                }
                else if (versionIndex == 43)
                {
                    mask = 32;
                }
                else
                {
                    return bits;
                }
            }
            // A count wider than the field is cut to its low bits without error. Example: count 9
            // with a start of 4 is written as 001.
            do
            {
                if ((mask & count) != 0)
                {
                    bits = bits.Insert(bits.Length, "1");
                }
                else
                {
                    bits = bits.Insert(bits.Length, "0");
                }
                mask >>= 1;
            } while (mask != 0);
            return bits;
        }

        /// <summary>
        /// Reads bits from right to left and adds 2 to the power of each '1' position. Any other
        /// char counts as 0, and an empty string gives 0. Example: "1011" gives 1 + 2 + 8 = 11.
        /// </summary>
        private int BinaryToInt(string bits)
        {
            int result = 0;
            int power = 0;
            for (int i = bits.Length - 1; i >= 0; i--)
            {
                if (bits[i] == '1')
                {
                    result = (int)Math.Pow(2, power) + result;
                }
                power++;
            }
            return result;
        }

        /// <summary>
        /// Pads value to width with copies of pad: side 1 appends them after value, and side 0 puts
        /// them before. Any other side returns "". Example: PadString("101", 5, 0, "0") gives
        /// "00101". pad is repeated width - value.Length times, so a pad longer than one char makes
        /// the result longer than width.
        /// </summary>
        private string PadString(string value, int width, int side, string pad)
        {
            string result = "";
            // A value exactly as long as width passes this check and comes back with no padding on
            // side 0 or 1.
            if (width < value.Length)
            {
                return "";
            }
            if (side == 1)
            {
                result = result.Insert(result.Length, value);
                for (int i = value.Length; i < width; i++)
                {
                    result = result.Insert(result.Length, pad);
                }
            }
            else if (side == 0)
            {
                for (int i = 0; i < width - value.Length; i++)
                {
                    result = result.Insert(result.Length, pad);
                }
                result = result.Insert(result.Length, value);
            }
            return result;
        }

        /// <summary>
        /// Scans a 64-entry table, rebuilt on each call, for value. Its entries are the same two
        /// runs that EncodeKanji tests for a lead byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsKanjiByte(byte value)
        {
            byte[] table = new byte[64];
            table[0] = 128;
            table[1] = 129;
            table[2] = 130;
            table[3] = 131;
            table[4] = 132;
            table[5] = 133;
            table[6] = 134;
            table[7] = 135;
            table[8] = 136;
            table[9] = 137;
            table[10] = 138;
            table[11] = 139;
            table[12] = 140;
            table[13] = 141;
            table[14] = 142;
            table[15] = 143;
            table[16] = 144;
            table[17] = 145;
            table[18] = 146;
            table[19] = 147;
            table[20] = 148;
            table[21] = 149;
            table[22] = 150;
            table[23] = 151;
            table[24] = 152;
            table[25] = 153;
            table[26] = 154;
            table[27] = 155;
            table[28] = 156;
            table[29] = 157;
            table[30] = 158;
            table[31] = 159;
            table[32] = 224;
            table[33] = 225;
            table[34] = 226;
            table[35] = 227;
            table[36] = 228;
            table[37] = 229;
            table[38] = 230;
            table[39] = 231;
            table[40] = 232;
            table[41] = 233;
            table[42] = 234;
            table[43] = 235;
            table[44] = 236;
            table[45] = 237;
            table[46] = 238;
            table[47] = 239;
            table[48] = 240;
            table[49] = 241;
            table[50] = 242;
            table[51] = 243;
            table[52] = 244;
            table[53] = 245;
            table[54] = 246;
            table[55] = 247;
            table[56] = 248;
            table[57] = 249;
            table[58] = 250;
            table[59] = 251;
            table[60] = 252;
            table[61] = 253;
            table[62] = 254;
            table[63] = 255;
            int i = 0;
            do
            {
                if (value == table[i])
                {
                    return true;
                }
                i++;
            } while (i < 64);
            return false;
        }

        /// <summary>
        /// Scans a 147-entry table, rebuilt on each call. The tables of IsNumericChar (10),
        /// IsAlphanumericChar (35), this method (147) and IsKanjiByte (64) share no value and add
        /// up to 256. So each byte value makes exactly one of the four return true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsByteChar(byte value)
        {
            byte[] table = new byte[147];
            table[0] = 0;
            table[1] = 1;
            table[2] = 2;
            table[3] = 3;
            table[4] = 4;
            table[5] = 5;
            table[6] = 6;
            table[7] = 7;
            table[8] = 8;
            table[9] = 9;
            table[10] = 10;
            table[11] = 11;
            table[12] = 12;
            table[13] = 13;
            table[14] = 14;
            table[15] = 15;
            table[16] = 16;
            table[17] = 17;
            table[18] = 18;
            table[19] = 19;
            table[20] = 20;
            table[21] = 21;
            table[22] = 22;
            table[23] = 23;
            table[24] = 24;
            table[25] = 25;
            table[26] = 26;
            table[27] = 27;
            table[28] = 28;
            table[29] = 29;
            table[30] = 30;
            table[31] = 31;
            table[32] = 33;
            table[33] = 34;
            table[34] = 35;
            table[35] = 38;
            table[36] = 39;
            table[37] = 40;
            table[38] = 41;
            table[39] = 44;
            table[40] = 59;
            table[41] = 60;
            table[42] = 61;
            table[43] = 62;
            table[44] = 63;
            table[45] = 64;
            table[46] = 91;
            table[47] = 92;
            table[48] = 93;
            table[49] = 94;
            table[50] = 95;
            table[51] = 96;
            table[52] = 97;
            table[53] = 98;
            table[54] = 99;
            table[55] = 100;
            table[56] = 101;
            table[57] = 102;
            table[58] = 103;
            table[59] = 104;
            table[60] = 105;
            table[61] = 106;
            table[62] = 107;
            table[63] = 108;
            table[64] = 109;
            table[65] = 110;
            table[66] = 111;
            table[67] = 112;
            table[68] = 113;
            table[69] = 114;
            table[70] = 115;
            table[71] = 116;
            table[72] = 117;
            table[73] = 118;
            table[74] = 119;
            table[75] = 120;
            table[76] = 121;
            table[77] = 122;
            table[78] = 123;
            table[79] = 124;
            table[80] = 125;
            table[81] = 126;
            table[82] = 127;
            table[83] = 160;
            table[84] = 161;
            table[85] = 162;
            table[86] = 163;
            table[87] = 164;
            table[88] = 165;
            table[89] = 166;
            table[90] = 167;
            table[91] = 168;
            table[92] = 169;
            table[93] = 170;
            table[94] = 171;
            table[95] = 172;
            table[96] = 173;
            table[97] = 174;
            table[98] = 175;
            table[99] = 176;
            table[100] = 177;
            table[101] = 178;
            table[102] = 179;
            table[103] = 180;
            table[104] = 181;
            table[105] = 182;
            table[106] = 183;
            table[107] = 184;
            table[108] = 185;
            table[109] = 186;
            table[110] = 187;
            table[111] = 188;
            table[112] = 189;
            table[113] = 190;
            table[114] = 191;
            table[115] = 192;
            table[116] = 193;
            table[117] = 194;
            table[118] = 195;
            table[119] = 196;
            table[120] = 197;
            table[121] = 198;
            table[122] = 199;
            table[123] = 200;
            table[124] = 201;
            table[125] = 202;
            table[126] = 203;
            table[127] = 204;
            table[128] = 205;
            table[129] = 206;
            table[130] = 207;
            table[131] = 208;
            table[132] = 209;
            table[133] = 210;
            table[134] = 211;
            table[135] = 212;
            table[136] = 213;
            table[137] = 214;
            table[138] = 215;
            table[139] = 216;
            table[140] = 217;
            table[141] = 218;
            table[142] = 219;
            table[143] = 220;
            table[144] = 221;
            table[145] = 222;
            table[146] = 223;
            int i = 0;
            do
            {
                if (value == table[i])
                {
                    return true;
                }
                i++;
            } while (i < 147);
            return false;
        }

        /// <summary>
        /// The 35 entries equal indexes 10 to 44 of EncodeAlphanumeric's table, and none appears in
        /// IsNumericChar's table. A value from that 45-entry table therefore passes either this
        /// test or IsNumericChar, never both.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsAlphanumericChar(byte value)
        {
            byte[] table = new byte[35];
            table[0] = 65;
            table[1] = 66;
            table[2] = 67;
            table[3] = 68;
            table[4] = 69;
            table[5] = 70;
            table[6] = 71;
            table[7] = 72;
            table[8] = 73;
            table[9] = 74;
            table[10] = 75;
            table[11] = 76;
            table[12] = 77;
            table[13] = 78;
            table[14] = 79;
            table[15] = 80;
            table[16] = 81;
            table[17] = 82;
            table[18] = 83;
            table[19] = 84;
            table[20] = 85;
            table[21] = 86;
            table[22] = 87;
            table[23] = 88;
            table[24] = 89;
            table[25] = 90;
            table[26] = 32;
            table[27] = 36;
            table[28] = 37;
            table[29] = 42;
            table[30] = 43;
            table[31] = 45;
            table[32] = 46;
            table[33] = 47;
            table[34] = 58;
            int i = 0;
            do
            {
                if (value == table[i])
                {
                    return true;
                }
                i++;
            } while (i < 35);
            return false;
        }

        /// <summary>
        /// The 10 entries equal the first 10 of EncodeAlphanumeric's table, so a value passing this
        /// test encodes there as index 0 to 9.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsNumericChar(byte value)
        {
            byte[] table = new byte[10];
            table[0] = 48;
            table[1] = 49;
            table[2] = 50;
            table[3] = 51;
            table[4] = 52;
            table[5] = 53;
            table[6] = 54;
            table[7] = 55;
            table[8] = 56;
            table[9] = 57;
            int i = 0;
            do
            {
                if (value == table[i])
                {
                    return true;
                }
                i++;
            } while (i < 10);
            return false;
        }

        /// <summary>
        /// Clears matrix and workMatrix only when called from Dispose() and when matricesAllocated
        /// is 1. When the finalizer runs it calls this with disposing false, so nothing is cleared.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // matricesAllocated must be exactly 1; any other value leaves both references in
            // place. Setting the fields to null only drops the references, and the arrays are
            // reclaimed once the garbage collector finds them unreachable.
            if (disposing && matricesAllocated == 1)
            {
                matrix = null;
                workMatrix = null;
            }
        }

        public void Dispose()
        {
            // Passing true lets the fields be cleared. GC.SuppressFinalize then stops the runtime
            // from calling this object's finalizer afterwards. A second call sets the same fields
            // to null again.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
