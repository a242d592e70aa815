using System;
using System.Runtime.InteropServices;

namespace PelriNex.BarcodeFonts2D
{
    public partial class MicroQR : IDisposable
    {
        /// <summary>
        /// Builds the bits for the 45-symbol table mode: a mode indicator, a character count, then
        /// the characters packed in pairs. The result is a string of '0' and '1' characters, not
        /// packed bytes.
        /// </summary>
        private string EncodeAlphanumeric(string data)
        {
            // Lookup table: a character's index here is the value it is encoded with, so the order
            // of the entries must not change.
            sbyte[] array = new sbyte[45];
            array[0] = 48;
            array[1] = 49;
            array[2] = 50;
            array[3] = 51;
            array[4] = 52;
            array[5] = 53;
            array[6] = 54;
            array[7] = 55;
            array[8] = 56;
            array[9] = 57;
            array[10] = 65;
            array[11] = 66;
            array[12] = 67;
            array[13] = 68;
            array[14] = 69;
            array[15] = 70;
            array[16] = 71;
            array[17] = 72;
            array[18] = 73;
            array[19] = 74;
            array[20] = 75;
            array[21] = 76;
            array[22] = 77;
            array[23] = 78;
            array[24] = 79;
            array[25] = 80;
            array[26] = 81;
            array[27] = 82;
            array[28] = 83;
            array[29] = 84;
            array[30] = 85;
            array[31] = 86;
            array[32] = 87;
            array[33] = 88;
            array[34] = 89;
            array[35] = 90;
            array[36] = 32;
            array[37] = 36;
            array[38] = 37;
            array[39] = 42;
            array[40] = 43;
            array[41] = 45;
            array[42] = 46;
            array[43] = 47;
            array[44] = 58;
            string result = "";
            string text = "";
            sbyte[] array2 = array;
            int length = data.Length;
            // Values 40 to 43 of versionIndex take the short form. The mode indicator gets longer
            // with versionIndex, and AppendMicroCountBits writes a count width tied to
            // versionIndex.
            int num = versionIndex;
            switch (num)
            {
                case 40:
                case 41:
                case 42:
                case 43:
                    switch (num)
                    {
                        case 40:
                            text = "";
                            break;
                        case 41:
                            text = "1";
                            break;
                        case 42:
                            text = "01";
                            break;
                        case 43:
                            text = "001";
                            break;
                        default:
                            text = "";
                            break;
                    }
                    // For versionIndex 40 the indicator is empty, so only the count is written.
                    result = result.Insert(result.Length, text);
                    text = AppendMicroCountBits(1, length, "");
                    result = result.Insert(result.Length, text);
                    break;
                default:
                    {
                        // In every other case a fixed four-bit indicator comes first, then a count
                        // whose width depends on versionIndex.
                        result = result.Insert(result.Length, "0010");
                        string s = "";
                        num = versionIndex;
                        int num2;
                        // The count mask gives a width from versionIndex: 9 bits below 9, 11 bits
                        // from 9 to 25, and 13 bits from 26 up. A length that does not fit in that
                        // width loses its high bits without any error.
                        if (num >= 9)
                        {
                            if (num < 26)
                            {
                                num2 = 1024;
                            }
                            else
                            {
                                num2 = 4096;
                            }
                        }
                        else
                        {
                            num2 = 256;
                        }
                        do
                        {
                            if ((num2 & length) != 0)
                            {
                                s = s.Insert(s.Length, "1");
                            }
                            else
                            {
                                s = s.Insert(s.Length, "0");
                            }
                            num2 >>= 1;
                        } while (num2 != 0);
                        result = result.Insert(result.Length, s);
                        break;
                    }
            }
            string text2 = "";
            string text3 = text2;
            string s2 = text2;
            int num3 = 0;
            // Turns each input character into its table index. A character missing from the table
            // adds nothing, so the packed data can be shorter than the count written above. The
            // count still uses data.Length.
            if (0 < data.Length)
            {
                do
                {
                    int num4 = 0;
                    do
                    {
                        if (data[num3] == array2[num4])
                        {
                            // The index is stored as a char so the list can be kept in a string.
                            // Only values 0 to 44 ever appear.
                            text3 = text3.Insert(text3.Length, Convert.ToString((char)num4));
                        }
                        num4++;
                    } while (num4 < 45);
                    num3++;
                } while (num3 < data.Length);
            }
            int i = 0;
            // If no character matched, the result is just the indicator and count.
            if (0 >= text3.Length)
            {
                return result;
            }
            int num5;
            string text5;
            int num7;
            do
            {
                // A last unpaired character is written as 6 bits, from a mask of 32. The largest
                // index, 44, fits in 6 bits.
                if (i == text3.Length - 1)
                {
                    num5 = text3[i];
                    string text4 = s2;
                    num7 = 32;
                    do
                    {
                        if ((num7 & num5) != 0)
                        {
                            text4 = text4.Insert(text4.Length, "1");
                        }
                        else
                        {
                            text4 = text4.Insert(text4.Length, "0");
                        }
                        num7 >>= 1;
                    } while (num7 != 0);
                    text5 = text4;
                }
                else
                {
                    int num6 = text3[i + 1];
                    // A pair is first*45+second, written as 11 bits from a mask of 1024. The
                    // largest pair value is 44*45+44 = 2024, which is below 2048. For example,
                    // indexes 10 and 12 give 462.
                    num5 = text3[i] * 45 + num6;
                    string text6 = s2;
                    int num8 = 1024;
                    do
                    {
                        if ((num8 & num5) != 0)
                        {
                            text6 = text6.Insert(text6.Length, "1");
                        }
                        else
                        {
                            text6 = text6.Insert(text6.Length, "0");
                        }
                        num8 >>= 1;
                    } while (num8 != 0);
                    text5 = text6;
                }
                result = result.Insert(result.Length, text5);
                s2 = "";
                // Steps by two because each pass uses a pair. An odd count ends on the 6-bit
                // branch above.
                i += 2;
            } while (i < text3.Length);
            return result;
        }

        /// <summary>
        /// Builds bits for byte mode: a mode indicator, the count from AppendMicroCountBits or
        /// AppendCountBits, then 8 bits for each char.
        /// </summary>
        private string EncodeByte(string data)
        {
            string text = "";
            string text2 = text;
            string s = text;
            int length = data.Length;
            int num = versionIndex;
            // For versionIndex 40 and 41 the indicator is empty, and AppendMicroCountBits writes no
            // count for this mode at those values.
            if (40 <= num && num <= 43)
            {
                switch (num)
                {
                    case 40:
                    case 41:
                        s = "";
                        break;
                    case 42:
                        s = "10";
                        break;
                    case 43:
                        s = "010";
                        break;
                    default:
                        s = "";
                        break;
                }
                text2 = text2.Insert(text2.Length, s);
                text = AppendMicroCountBits(2, length, text);
                text2 = text2.Insert(text2.Length, text);
            }
            else
            {
                text2 = text2.Insert(text2.Length, "0100");
                text = AppendCountBits(2, length, text);
                text2 = text2.Insert(text2.Length, text);
            }
            int i = 0;
            if (0 < data.Length)
            {
                do
                {
                    string text3 = "";
                    // Only the low 8 bits of each char are written, because the mask starts at
                    // 128. Chars above 255 lose their high bits.
                    int num2 = data[i];
                    int num3 = 128;
                    do
                    {
                        if ((num3 & num2) != 0)
                        {
                            text3 = text3.Insert(text3.Length, "1");
                        }
                        else
                        {
                            text3 = text3.Insert(text3.Length, "0");
                        }
                        num3 >>= 1;
                    } while (num3 != 0);
                    text2 = text2.Insert(text2.Length, text3);
                    i++;
                } while (i < data.Length);
            }
            return text2;
        }

        /// <summary>
        /// Builds bits for kanji mode from a string whose chars each hold one byte of a two-byte
        /// code. The count passed on is data.Length, and AppendMicroCountBits and AppendCountBits
        /// halve it.
        /// </summary>
        private string EncodeKanji(string data)
        {
            string text = "";
            string text2 = text;
            string text3 = text;
            int length = data.Length;
            int num = versionIndex;
            if (40 <= num && num <= 43)
            {
                switch (num)
                {
                    case 40:
                    case 41:
                        text3 = "";
                        break;
                    case 42:
                        text3 = "11";
                        break;
                    case 43:
                        text3 = "011";
                        break;
                    default:
                        text3 = "";
                        break;
                }
                text2 = text2.Insert(text2.Length, text3);
                text = AppendMicroCountBits(3, length, text);
                text2 = text2.Insert(text2.Length, text);
            }
            else
            {
                text2 = text2.Insert(text2.Length, "1000");
                text = AppendCountBits(3, length, text);
                text2 = text2.Insert(text2.Length, text);
            }
            int i = 0;
            if (0 < data.Length)
            {
                do
                {
                    text = "";
                    // Only a first byte in these two ranges starts a pair. Any other byte is
                    // skipped and adds no bits.
                    int num2 = (byte)data[i];
                    if ((128 <= num2 && num2 <= 159) || (224 <= num2 && num2 <= 255))
                    {
                        // Joins this byte and the next into one 16-bit code and moves past the
                        // second byte.
                        num2 <<= 8;
                        i++;
                        num2 |= (byte)data[i];
                        int num3;
                        // In the first range the value is the base offset, then (high byte * 192)
                        // + low byte, written as 13 bits. For example, 33089 minus 33088 is 1,
                        // which gives 1.
                        if (33088 <= num2 && num2 <= 40956)
                        {
                            int num4 = num2 - 33088;
                            int num5 = (int)Math.Floor((double)(num4 / 256));
                            int num6 = num4 % 256;
                            string text5 = text;
                            int num7 = 4096;
                            num2 = num6 + num5 * 192;
                            do
                            {
                                if ((num7 & num2) != 0)
                                {
                                    text5 = text5.Insert(text5.Length, "1");
                                }
                                else
                                {
                                    text5 = text5.Insert(text5.Length, "0");
                                }
                                num7 >>= 1;
                            } while (num7 != 0);
                            text = text5;
                        }
                        else if (57408 <= num2 && num2 <= 60351)
                        {
                            // The second range subtracts a different base, then packs the same
                            // way, so both ranges share one 13-bit space.
                            int num8 = num2 - 49472;
                            int num9 = (int)Math.Floor((double)(num8 / 256));
                            int num10 = num8 % 256;
                            string text6 = text;
                            int num11 = 4096;
                            num3 = num10 + num9 * 192;
                            do
                            {
                                if ((num11 & num3) != 0)
                                {
                                    text6 = text6.Insert(text6.Length, "1");
                                }
                                else
                                {
                                    text6 = text6.Insert(text6.Length, "0");
                                }
                                num11 >>= 1;
                            } while (num11 != 0);
                            text = text6;
                        }
                        // A pair outside both ranges produces an empty string and is left out, so
                        // the count can be larger than the number of characters written.
                        if (text != "")
                        {
                            text2 = text2.Insert(text2.Length, text);
                        }
                    }
                    i++;
                } while (i < data.Length);
            }
            return text2;
        }

        /// <summary>
        /// Writes value as a fixed-width bit string appended to bits. The width comes from mode,
        /// and for mode 1 also from version. If the value is too large, its high bits are lost.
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
                // For mode 1 a version of 6 gives 6 bits, and any other version gives 11 bits.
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
            int mask;
            if (mode == 2)
            {
                mask = versionIndex < 9 ? 128 : 32768;
            }
            else if (mode == 3)
            {
                // Mode 3 counts two-byte units, so the byte count is halved. An odd count rounds
                // down.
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
        /// Reads a string of '0' and '1' characters as unsigned binary, with the last char as the
        /// lowest bit. Any char other than '1' counts as zero. An empty string gives 0. For
        /// example, "101" gives 5.
        /// </summary>
        private int BinaryToInt(string bits)
        {
            int result = 0;
            int power = 0;
            for (int i = bits.Length - 1; i >= 0; i--)
            {
                if (bits[i] == '1')
                {
                    // Math.Pow works with doubles. The result only stays exact while it fits in an
                    // int, which is up to 31 bits.
                    result = (int)Math.Pow(2, power) + result;
                }
                power++;
            }
            return result;
        }

        /// <summary>
        /// Pads value to width with pad. A side of 1 pads on the right and a side of 0 pads on the
        /// left. Any other side returns an empty string. If value is longer than width, the result
        /// is also empty.
        /// </summary>
        private string PadString(string value, int width, int side, string pad)
        {
            string result = "";
            if (width < value.Length)
            {
                return "";
            }
            if (side == 1)
            {
                result = result.Insert(result.Length, value);
                for (int i = value.Length; i < width; i++)
                {
                    // pad is added once for each missing position, so a pad longer than one char
                    // gives a result longer than width.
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
        /// U1 makes the bool cross interop as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsKanjiByte(byte value)
        {
            byte[] array = new byte[64];
            array[0] = 128;
            array[1] = 129;
            array[2] = 130;
            array[3] = 131;
            array[4] = 132;
            array[5] = 133;
            array[6] = 134;
            array[7] = 135;
            array[8] = 136;
            array[9] = 137;
            array[10] = 138;
            array[11] = 139;
            array[12] = 140;
            array[13] = 141;
            array[14] = 142;
            array[15] = 143;
            array[16] = 144;
            array[17] = 145;
            array[18] = 146;
            array[19] = 147;
            array[20] = 148;
            array[21] = 149;
            array[22] = 150;
            array[23] = 151;
            array[24] = 152;
            array[25] = 153;
            array[26] = 154;
            array[27] = 155;
            array[28] = 156;
            array[29] = 157;
            array[30] = 158;
            array[31] = 159;
            array[32] = 224;
            array[33] = 225;
            array[34] = 226;
            array[35] = 227;
            array[36] = 228;
            array[37] = 229;
            array[38] = 230;
            array[39] = 231;
            array[40] = 232;
            array[41] = 233;
            array[42] = 234;
            array[43] = 235;
            array[44] = 236;
            array[45] = 237;
            array[46] = 238;
            array[47] = 239;
            array[48] = 240;
            array[49] = 241;
            array[50] = 242;
            array[51] = 243;
            array[52] = 244;
            array[53] = 245;
            array[54] = 246;
            array[55] = 247;
            array[56] = 248;
            array[57] = 249;
            array[58] = 250;
            array[59] = 251;
            array[60] = 252;
            array[61] = 253;
            array[62] = 254;
            array[63] = 255;
            int num = 0;
            do
            {
                if (value == array[num])
                {
                    return true;
                }
                num++;
            } while (num < 64);
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsByteChar(byte value)
        {
            byte[] array = new byte[147];
            array[0] = 0;
            array[1] = 1;
            array[2] = 2;
            array[3] = 3;
            array[4] = 4;
            array[5] = 5;
            array[6] = 6;
            array[7] = 7;
            array[8] = 8;
            array[9] = 9;
            array[10] = 10;
            array[11] = 11;
            array[12] = 12;
            array[13] = 13;
            array[14] = 14;
            array[15] = 15;
            array[16] = 16;
            array[17] = 17;
            array[18] = 18;
            array[19] = 19;
            array[20] = 20;
            array[21] = 21;
            array[22] = 22;
            array[23] = 23;
            array[24] = 24;
            array[25] = 25;
            array[26] = 26;
            array[27] = 27;
            array[28] = 28;
            array[29] = 29;
            array[30] = 30;
            array[31] = 31;
            array[32] = 33;
            array[33] = 34;
            array[34] = 35;
            array[35] = 38;
            array[36] = 39;
            array[37] = 40;
            array[38] = 41;
            array[39] = 44;
            array[40] = 59;
            array[41] = 60;
            array[42] = 61;
            array[43] = 62;
            array[44] = 63;
            array[45] = 64;
            array[46] = 91;
            array[47] = 92;
            array[48] = 93;
            array[49] = 94;
            array[50] = 95;
            array[51] = 96;
            array[52] = 97;
            array[53] = 98;
            array[54] = 99;
            array[55] = 100;
            array[56] = 101;
            array[57] = 102;
            array[58] = 103;
            array[59] = 104;
            array[60] = 105;
            array[61] = 106;
            array[62] = 107;
            array[63] = 108;
            array[64] = 109;
            array[65] = 110;
            array[66] = 111;
            array[67] = 112;
            array[68] = 113;
            array[69] = 114;
            array[70] = 115;
            array[71] = 116;
            array[72] = 117;
            array[73] = 118;
            array[74] = 119;
            array[75] = 120;
            array[76] = 121;
            array[77] = 122;
            array[78] = 123;
            array[79] = 124;
            array[80] = 125;
            array[81] = 126;
            array[82] = 127;
            array[83] = 160;
            array[84] = 161;
            array[85] = 162;
            array[86] = 163;
            array[87] = 164;
            array[88] = 165;
            array[89] = 166;
            array[90] = 167;
            array[91] = 168;
            array[92] = 169;
            array[93] = 170;
            array[94] = 171;
            array[95] = 172;
            array[96] = 173;
            array[97] = 174;
            array[98] = 175;
            array[99] = 176;
            array[100] = 177;
            array[101] = 178;
            array[102] = 179;
            array[103] = 180;
            array[104] = 181;
            array[105] = 182;
            array[106] = 183;
            array[107] = 184;
            array[108] = 185;
            array[109] = 186;
            array[110] = 187;
            array[111] = 188;
            array[112] = 189;
            array[113] = 190;
            array[114] = 191;
            array[115] = 192;
            array[116] = 193;
            array[117] = 194;
            array[118] = 195;
            array[119] = 196;
            array[120] = 197;
            array[121] = 198;
            array[122] = 199;
            array[123] = 200;
            array[124] = 201;
            array[125] = 202;
            array[126] = 203;
            array[127] = 204;
            array[128] = 205;
            array[129] = 206;
            array[130] = 207;
            array[131] = 208;
            array[132] = 209;
            array[133] = 210;
            array[134] = 211;
            array[135] = 212;
            array[136] = 213;
            array[137] = 214;
            array[138] = 215;
            array[139] = 216;
            array[140] = 217;
            array[141] = 218;
            array[142] = 219;
            array[143] = 220;
            array[144] = 221;
            array[145] = 222;
            array[146] = 223;
            int num = 0;
            do
            {
                if (value == array[num])
                {
                    return true;
                }
                num++;
            } while (num < 147);
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsAlphanumericChar(byte value)
        {
            byte[] array = new byte[35];
            array[0] = 65;
            array[1] = 66;
            array[2] = 67;
            array[3] = 68;
            array[4] = 69;
            array[5] = 70;
            array[6] = 71;
            array[7] = 72;
            array[8] = 73;
            array[9] = 74;
            array[10] = 75;
            array[11] = 76;
            array[12] = 77;
            array[13] = 78;
            array[14] = 79;
            array[15] = 80;
            array[16] = 81;
            array[17] = 82;
            array[18] = 83;
            array[19] = 84;
            array[20] = 85;
            array[21] = 86;
            array[22] = 87;
            array[23] = 88;
            array[24] = 89;
            array[25] = 90;
            array[26] = 32;
            array[27] = 36;
            array[28] = 37;
            array[29] = 42;
            array[30] = 43;
            array[31] = 45;
            array[32] = 46;
            array[33] = 47;
            array[34] = 58;
            int num = 0;
            do
            {
                if (value == array[num])
                {
                    return true;
                }
                num++;
            } while (num < 35);
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private bool IsNumericChar(byte value)
        {
            byte[] array = new byte[10];
            array[0] = 48;
            array[1] = 49;
            array[2] = 50;
            array[3] = 51;
            array[4] = 52;
            array[5] = 53;
            array[6] = 54;
            array[7] = 55;
            array[8] = 56;
            array[9] = 57;
            int num = 0;
            do
            {
                if (value == array[num])
                {
                    return true;
                }
                num++;
            } while (num < 10);
            return false;
        }

        /// <summary>
        /// Clears matrix and workMatrix only when called from Dispose() and when matricesAllocated
        /// is 1. When the finalizer runs it calls this with disposing false, so nothing is cleared.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing && matricesAllocated == 1)
            {
                matrix = null;
                workMatrix = null;
            }
        }

        public void Dispose()
        {
            // The work is done here, so the finalizer is suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
