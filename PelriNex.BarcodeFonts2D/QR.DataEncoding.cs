/*
 * Turns a string into QR data codewords. EncodeData picks a starting mode from the first chars
 * using IsNumericChar, IsAlphanumericChar, IsByteChar and IsKanjiByte. It then walks the string,
 * switching among numeric, alphanumeric, byte and Kanji segments, and hands each run to
 * EncodeNumeric, EncodeAlphanumeric, EncodeByte or EncodeKanji. Each of these builds a string of
 * '0' and '1' chars: a 4-bit header, a count field whose width depends on this.version, and the
 * value bits. EncodeData then adds a terminator sized against versionTable under eccLevel, pads
 * with zeros to a multiple of 8, and packs each octet into one char through BinaryToInt.
 */
using System;

namespace PelriNex.BarcodeFonts2D
{
	public partial class QR : IDisposable
	{
		/// <summary>
		/// Builds the bit string for a digit run: the header, the length in 10, 12 or 14 bits, then
		/// each group of three digits as a 10-bit number. Int32.Parse throws on non-digits;
		/// EncodeData hands it only chars that IsNumericChar accepted.
		/// </summary>
		private string EncodeNumeric(string data)
		{
			string groupBits;
			string segment;
			string result = "";
			result = result.Insert(result.Length, "0001");
			string countBits = "";
			int length = data.Length;
			int mask;
			int version = this.version;
			// The count field is 10 bits while version is below 9, 12 bits below 26, and 14 bits
			// otherwise, because the highest mask bit sets the width.
			if (version < 9)
			{
				mask = 512;
			}
			else
			{
				mask = ((version < 26) ? 2048 : 8192);
			}
			// The mask walks down to 1, so the field always has the mask's width; a length too
			// large for it loses its high bits.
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
			}
			while (mask != 0);
			result = result.Insert(result.Length, countBits);
			int position = 0;
			if (0 < length)
			{
				int remaining = length;
				do
				{
					segment = "";
					groupBits = "";
					// The last group takes whatever is left, one or two digits.
					int value = Int32.Parse((remaining < 3) ? data.Substring(position) : data.Substring(position, 3));
					int bit = 512;
					do
					{
						if ((bit & value) != 0)
						{
							groupBits = groupBits.Insert(groupBits.Length, "1");
						}
						else
						{
							groupBits = groupBits.Insert(groupBits.Length, "0");
						}
						bit >>= 1;
					}
					while (bit != 0);
					// Here remaining equals rest. One digit fits in 4 bits and two in 7, so the
					// leading zeros of the 10-bit form are cut: for 12345 the tail 45 is
					// 0000101101 and keeps 0101101.
					if (remaining < 3)
					{
						int rest = length - length / 3 * 3;
						if (rest == 1)
						{
							segment = segment.Insert(segment.Length, groupBits.Substring(6, 4));
						}
						else if (rest == 2)
						{
							segment = segment.Insert(segment.Length, groupBits.Substring(3, 7));
						}
						else
						{
							segment = groupBits;
						}
					}
					else
					{
						segment = groupBits;
					}
					result = result.Insert(result.Length, segment);
					position += 3;
					remaining -= 3;
				}
				while (position < length);
			}
			return result;
		}

		/// <summary>
		/// Reads from the last char to the first, adding 2 to the power of the position for each
		/// '1'. Any other char counts as 0, and an empty string gives 0, so 00000101 gives 5.
		/// </summary>
		private int BinaryToInt(string bits)
		{
			int result = 0;
			int power = 0;
			int index = bits.Length - 1;
			if (index >= 0)
			{
				do
				{
					if (bits[index] == '1')
					{
						result = (int)Math.Pow(2.0, power) + result;
					}
					power++;
					index--;
				}
				while (index >= 0);
			}
			return result;
		}

		/// <summary>
		/// Appends count to bits, most significant bit first, in the count width for mode: 0
		/// numeric, 1 alphanumeric, 2 byte, 3 Kanji. Byte widens only at version 9; the others
		/// widen at 9 and 26, and any unknown mode takes the numeric widths. Kanji halves count
		/// because each char is two bytes, so 6 bytes below version 9 give 00000011.
		/// </summary>
		private string AppendCountBits(int mode, int count, string bits)
		{
			int mask;
			if (mode == 2)
			{
				// Byte counts are 8 bits below version 9 and 16 bits from there on.
				mask = ((version < 9) ? 128 : 32768);
			}
			else
			{
				if (mode == 3)
				{
					count /= 2;
					int version = this.version;
					if (version < 9)
					{
						mask = 128;
					}
					else
					{
						mask = ((version < 26) ? 512 : 2048);
					}
				}
				else if (mode == 1)
				{
					int version = this.version;
					if (version < 9)
					{
						mask = 256;
					}
					else
					{
						mask = ((version < 26) ? 1024 : 4096);
					}
				}
				else
				{
					int version = this.version;
					if (version < 9)
					{
						mask = 512;
					}
					else
					{
						mask = ((version < 26) ? 2048 : 8192);
					}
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
			}
			while (mask != 0);
			return bits;
		}

		/// <summary>
		/// Appends value in a fixed width chosen by mode: 8 bits for 2, 13 for 3, 6 or 11 for 1
		/// depending on whether size is 6, and 10 otherwise. size is read only in mode 1, and bits
		/// of value above the width are dropped.
		/// </summary>
		private string AppendValueBits(int mode, int size, int value, string bits)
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
				mask = ((size == 6) ? 32 : 1024);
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
			}
			while (mask != 0);
			return bits;
		}

		/// <summary>
		/// Linear scan; each miss is checked against the table length of 10, so the scan stops at
		/// the end and never reads past it.
		/// </summary>
		private bool IsNumericChar(byte value)
		{
			byte[] table = new byte[]
			{
				48, 49, 50, 51, 52, 53, 54, 55, 56, 57
			};
			int index = 0;
			while (value != table[index])
			{
				index++;
				if (index >= 10)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Same scan over a table of 147 entries.
		/// </summary>
		private bool IsByteChar(byte value)
		{
			byte[] table = new byte[]
			{
				0, 1, 2, 3, 4, 5, 6, 7, 8, 9,
				10, 11, 12, 13, 14, 15, 16, 17, 18, 19,
				20, 21, 22, 23, 24, 25, 26, 27, 28, 29,
				30, 31, 33, 34, 35, 38, 39, 40, 41, 44,
				59, 60, 61, 62, 63, 64, 91, 92, 93, 94,
				95, 96, 97, 98, 99, 100, 101, 102, 103, 104,
				105, 106, 107, 108, 109, 110, 111, 112, 113, 114,
				115, 116, 117, 118, 119, 120, 121, 122, 123, 124,
				125, 126, 127, 160, 161, 162, 163, 164, 165, 166,
				167, 168, 169, 170, 171, 172, 173, 174, 175, 176,
				177, 178, 179, 180, 181, 182, 183, 184, 185, 186,
				187, 188, 189, 190, 191, 192, 193, 194, 195, 196,
				197, 198, 199, 200, 201, 202, 203, 204, 205, 206,
				207, 208, 209, 210, 211, 212, 213, 214, 215, 216,
				217, 218, 219, 220, 221, 222, 223
			};
			int index = 0;
			while (value != table[index])
			{
				index++;
				if (index >= 147)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Same scan over 64 entries; EncodeKanji tests these same values as two ranges, so both
		/// must change together.
		/// </summary>
		private bool IsKanjiByte(byte value)
		{
			byte[] table = new byte[]
			{
				128, 129, 130, 131, 132, 133, 134, 135, 136, 137,
				138, 139, 140, 141, 142, 143, 144, 145, 146, 147,
				148, 149, 150, 151, 152, 153, 154, 155, 156, 157,
				158, 159, 224, 225, 226, 227, 228, 229, 230, 231,
				232, 233, 234, 235, 236, 237, 238, 239, 240, 241,
				242, 243, 244, 245, 246, 247, 248, 249, 250, 251,
				252, 253, 254, 255
			};
			int index = 0;
			while (value != table[index])
			{
				index++;
				if (index >= 64)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Same scan over 35 entries, which are the last 35 entries of EncodeAlphanumeric's table.
		/// </summary>
		private bool IsAlphanumericChar(byte value)
		{
			byte[] table = new byte[]
			{
				65, 66, 67, 68, 69, 70, 71, 72, 73, 74,
				75, 76, 77, 78, 79, 80, 81, 82, 83, 84,
				85, 86, 87, 88, 89, 90, 32, 36, 37, 42,
				43, 45, 46, 47, 58
			};
			int index = 0;
			while (value != table[index])
			{
				index++;
				if (index >= 35)
				{
					return false;
				}
			}
			return true;
		}

		private string EncodeAlphanumeric(string data)
		{
			// A char's index in this table is its value, 0 to 44. The first ten entries match
			// IsNumericChar's table and the rest match IsAlphanumericChar's, so every char either
			// check accepts gets a value.
			sbyte[] table = new sbyte[]
			{
				48, 49, 50, 51, 52, 53, 54, 55, 56, 57,
				65, 66, 67, 68, 69, 70, 71, 72, 73, 74,
				75, 76, 77, 78, 79, 80, 81, 82, 83, 84,
				85, 86, 87, 88, 89, 90, 32, 36, 37, 42,
				43, 45, 46, 47, 58
			};
			string values = "";
			string result = "";
			string pairBits = "";
			result = result.Insert(result.Length, "0010");
			string countBits = "";
			int length = data.Length;
			int mask;
			int version = this.version;
			// Alphanumeric counts take 9, 11 or 13 bits.
			if (version < 9)
			{
				mask = 256;
			}
			else
			{
				mask = ((version < 26) ? 1024 : 4096);
			}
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
			}
			while (mask != 0);
			result = result.Insert(result.Length, countBits);
			int position = 0;
			if (0 < data.Length)
			{
				do
				{
					int tableIndex = 0;
					// Tests all 45 entries; a char found in none adds nothing to values.
					do
					{
						if (data[position] == table[tableIndex])
						{
							values = values.Insert(values.Length, Convert.ToString((char)tableIndex));
						}
						tableIndex++;
					}
					while (tableIndex < 45);
					position++;
				}
				while (position < data.Length);
			}
			int pairIndex = 0;
			if (0 < values.Length)
			{
				string bits;
				do
				{
					// An odd last value goes out in 6 bits. Each pair goes out as first*45+second
					// in 11 bits, so values 10 and 11 give 461, and the largest, 2024, still fits.
					if (pairIndex == values.Length - 1)
					{
						int value = values[pairIndex];
						bits = "";
						int bit = 32;
						do
						{
							if ((bit & value) != 0)
							{
								bits = bits.Insert(bits.Length, "1");
							}
							else
							{
								bits = bits.Insert(bits.Length, "0");
							}
							bit >>= 1;
						}
						while (bit != 0);
						pairBits = bits;
					}
					else
					{
						int second = values[pairIndex + 1];
						int value = values[pairIndex] * 45 + second;
						bits = "";
						int bit = 1024;
						do
						{
							if ((bit & value) != 0)
							{
								bits = bits.Insert(bits.Length, "1");
							}
							else
							{
								bits = bits.Insert(bits.Length, "0");
							}
							bit >>= 1;
						}
						while (bit != 0);
						pairBits = bits;
					}
					result = result.Insert(result.Length, pairBits);
					pairIndex += 2;
				}
				while (pairIndex < values.Length);
			}
			return result;
		}

		/// <summary>
		/// Writes the byte header and an 8- or 16-bit count, then each char's low 8 bits; a char
		/// code above 255 loses its high bits. Code 200 gives 11001000.
		/// </summary>
		private string EncodeByte(string data)
		{
			string result;
			string charBits = "";
			string countBits = "";
			result = "";
			result = result.Insert(result.Length, "0100");
			countBits = this.AppendCountBits(2, data.Length, countBits);
			result = result.Insert(result.Length, countBits);
			int position = 0;
			if (0 < data.Length)
			{
				do
				{
					charBits = "";
					int value = data[position];
					int bit = 128;
					do
					{
						if ((bit & value) != 0)
						{
							charBits = charBits.Insert(charBits.Length, "1");
						}
						else
						{
							charBits = charBits.Insert(charBits.Length, "0");
						}
						bit >>= 1;
					}
					while (bit != 0);
					result = result.Insert(result.Length, charBits);
					position++;
				}
				while (position < data.Length);
			}
			return result;
		}

		/// <summary>
		/// Pads value to length with copies of padding: after it when padRight is 1, before it when
		/// 0. Any other padRight, or a value longer than length, gives an empty string. padding is
		/// repeated once per missing char, so a longer padding overshoots. PadString("", 3, 1, "0")
		/// gives 000.
		/// </summary>
		private string PadString(string value, int length, int padRight, string padding)
		{
			string result = "";
			if (length < value.Length)
			{
				return "";
			}
			if (padRight == 1)
			{
				result = result.Insert(result.Length, value);
				int valueLength = value.Length;
				if (valueLength < length)
				{
					int count = length - valueLength;
					do
					{
						result = result.Insert(result.Length, padding);
						count--;
					}
					while (count > 0);
				}
			}
			else if (padRight == 0)
			{
				int count = 0;
				if (0 < length - value.Length)
				{
					do
					{
						result = result.Insert(result.Length, padding);
						count++;
					}
					while (count < length - value.Length);
				}
				result = result.Insert(result.Length, value);
			}
			return result;
		}

		/// <summary>
		/// Returns one char per codeword, each 0 to 255. data must not be empty, since data[0] is
		/// read first, and each char is tested by its low 8 bits. mode 0 is numeric, 1
		/// alphanumeric, 2 byte and 3 Kanji, matching the encoder that each flush calls.
		/// </summary>
		private string EncodeData(string data)
		{
			int mode = 0;
			int index;
			int stop;
			// A short leading digit run is folded: under 4 digits, then a byte char, starts byte
			// mode; under 6, then an alphanumeric char, starts alphanumeric mode. A run that fills
			// data leaves stop at 0 and stays numeric.
			if (IsNumericChar((byte)data[0]))
			{
				stop = 0;
				// stop ends as the index of the first non-digit; the break at the top ends the
				// scan one step after stop is set.
				for (index = 0; index < data.Length; index++)
				{
					if (stop != 0)
					{
						break;
					}
					if (!IsNumericChar((byte)data[index]))
					{
						stop = index;
					}
				}
				if (stop > 0)
				{
					if (stop < 4 && IsByteChar((byte)data[stop]))
					{
						mode = 2;
					}
					else if (stop < 6 && IsAlphanumericChar((byte)data[stop]))
					{
						mode = 1;
					}
				}
			}
			else if (IsAlphanumericChar((byte)data[0]))
			{
				mode = 1;
				stop = 0;
				for (index = 0; index < data.Length; index++)
				{
					if (stop != 0)
					{
						break;
					}
					if (!IsAlphanumericChar((byte)data[index]))
					{
						stop = index;
					}
				}
				// Only stop from 1 to 5 is accepted, so a short alphanumeric run is folded into
				// byte mode.
				if (stop >= 1 && stop <= 5 && IsByteChar((byte)data[stop]))
				{
					mode = 2;
				}
			}
			else
			{
				// A first char accepted as neither numeric, alphanumeric nor byte starts Kanji
				// mode.
				mode = (IsByteChar((byte)data[0]) ? 2 : 3);
			}
			// pending collects the chars of the current mode. A switch flushes it with that mode's
			// encoder, clears it, and steps index back one so the same char is read again in the
			// new mode.
			string result = "";
			string pending = "";
			for (index = 0; index < data.Length; index++)
			{
				if (mode == 3)
				{
					// Kanji mode takes the run of whole lead-and-trail pairs, then byte mode reads
					// the next char again and switches on from there.
					int runEnd = index;
					while (runEnd + 1 < data.Length && IsKanjiByte((byte)data[runEnd]))
					{
						runEnd += 2;
					}
					if (runEnd > index)
					{
						result = result.Insert(result.Length, this.EncodeKanji(data.Substring(index, runEnd - index)));
					}
					mode = 2;
					index = runEnd - 1;
				}
				else if (mode == 2)
				{
					// A lead byte as the last char has no trail byte, so it is taken as a byte.
					if (IsByteChar((byte)data[index]) || index + 1 == data.Length)
					{
						pending = pending.Insert(pending.Length, data.Substring(index, 1));
					}
					else if (IsKanjiByte((byte)data[index]))
					{
						if (pending != "")
						{
							result = result.Insert(result.Length, this.EncodeByte(pending));
						}
						pending = "";
						mode = 3;
						index--;
					}
					else if (IsNumericChar((byte)data[index]))
					{
						// runEnd is the first non-digit at or after index, or data.Length if there
						// is none. Six or more digits start a numeric segment; a shorter run is
						// added whole to the byte pending and skipped, so 5 digits stay bytes.
						int runEnd = 0;
						int scan = index;
						while (runEnd == 0 && scan < data.Length)
						{
							if (!IsNumericChar((byte)data[scan]))
							{
								runEnd = scan;
							}
							scan++;
						}
						if (runEnd == 0)
						{
							runEnd = data.Length;
						}
						if (runEnd > 0 && runEnd - index >= 6)
						{
							if (pending != "")
							{
								result = result.Insert(result.Length, this.EncodeByte(pending));
							}
							pending = "";
							mode = 0;
							index--;
						}
						else
						{
							pending = pending.Insert(pending.Length, data.Substring(index, runEnd - index));
							index = runEnd - 1;
						}
					}
					else if (IsAlphanumericChar((byte)data[index]))
					{
						// Same scan for alphanumeric chars, with 11 as the run that leaves byte
						// mode. A char that none of the four checks accept falls through every
						// branch here and is left out.
						int runEnd = 0;
						int scan = index;
						while (runEnd == 0 && scan < data.Length)
						{
							if (!IsAlphanumericChar((byte)data[scan]))
							{
								runEnd = scan;
							}
							scan++;
						}
						if (runEnd == 0)
						{
							runEnd = data.Length;
						}
						if (runEnd > 0 && runEnd - index >= 11)
						{
							if (pending != "")
							{
								result = result.Insert(result.Length, this.EncodeByte(pending));
							}
							pending = "";
							mode = 1;
							index--;
						}
						else
						{
							pending = pending.Insert(pending.Length, data.Substring(index, runEnd - index));
							index = runEnd - 1;
						}
					}
				}
				else if (mode == 1)
				{
					if (IsAlphanumericChar((byte)data[index]))
					{
						pending = pending.Insert(pending.Length, data.Substring(index, 1));
					}
					else if (IsKanjiByte((byte)data[index]))
					{
						if (pending != "")
						{
							result = result.Insert(result.Length, this.EncodeAlphanumeric(pending));
						}
						pending = "";
						mode = 3;
						index--;
					}
					else if (IsByteChar((byte)data[index]))
					{
						if (pending != "")
						{
							result = result.Insert(result.Length, this.EncodeAlphanumeric(pending));
						}
						pending = "";
						mode = 2;
						index--;
					}
					else if (IsNumericChar((byte)data[index]))
					{
						// A digit run of 13 or more starts numeric mode. A shorter run adds only
						// this digit, and the next digit scans again from its own place, so a run
						// of 12 stays alphanumeric digit by digit.
						int runEnd = 0;
						int scan = index;
						while (runEnd == 0 && scan < data.Length)
						{
							if (!IsNumericChar((byte)data[scan]))
							{
								runEnd = scan;
							}
							scan++;
						}
						if (runEnd == 0)
						{
							runEnd = data.Length;
						}
						if (runEnd > 0 && runEnd - index >= 13)
						{
							if (pending != "")
							{
								result = result.Insert(result.Length, this.EncodeAlphanumeric(pending));
							}
							pending = "";
							mode = 0;
							index--;
						}
						else
						{
							pending = pending.Insert(pending.Length, data.Substring(index, 1));
						}
					}
				}
				else if (mode == 0)
				{
					// Numeric mode leaves at the first non-digit, with no run-length test.
					if (IsNumericChar((byte)data[index]))
					{
						pending = pending.Insert(pending.Length, data.Substring(index, 1));
					}
					else if (IsKanjiByte((byte)data[index]))
					{
						if (pending != "")
						{
							result = result.Insert(result.Length, this.EncodeNumeric(pending));
						}
						pending = "";
						mode = 3;
						index--;
					}
					else if (IsByteChar((byte)data[index]))
					{
						if (pending != "")
						{
							result = result.Insert(result.Length, this.EncodeNumeric(pending));
						}
						pending = "";
						mode = 2;
						index--;
					}
					else if (IsAlphanumericChar((byte)data[index]))
					{
						if (pending != "")
						{
							result = result.Insert(result.Length, this.EncodeNumeric(pending));
						}
						pending = "";
						mode = 1;
						index--;
					}
				}
			}
			// Flushes the last pending run with the encoder of the mode the loop ended in.
			switch (mode)
			{
			case 0:
				if (pending != "")
				{
					result = result.Insert(result.Length, this.EncodeNumeric(pending));
				}
				break;
			case 1:
				if (pending != "")
				{
					result = result.Insert(result.Length, this.EncodeAlphanumeric(pending));
				}
				break;
			case 2:
				if (pending != "")
				{
					result = result.Insert(result.Length, this.EncodeByte(pending));
				}
				break;
			case 3:
				if (pending != "")
				{
					result = result.Insert(result.Length, this.EncodeKanji(pending));
				}
				break;
			}
			int done = 0;
			int versionIndex = 0;
			// Uses the first row of versionTable, under eccLevel, whose codeword count holds the
			// bits. It adds the terminator, which is up to four zeros and is cut short when fewer
			// bits of room remain. If the bits exactly fill a row, nothing is added, and if no row
			// fits, no terminator is added.
			do
			{
				if (done != 0)
				{
					break;
				}
				QR.QRSymbolAttributes capacity = this.versionTable[versionIndex][this.eccLevel];
				// Example: 150 bits against a row of 19 data codewords (152 bits) get 00; against
				// a row of 20 they get 0000.
				int dataCodewords = capacity.TotalCodewords - capacity.RSCodewords;
				if (result.Length < dataCodewords * 8)
				{
					if (result.Length + 1 == dataCodewords * 8)
					{
						result = result.Insert(result.Length, "0");
					}
					else if (result.Length + 2 == dataCodewords * 8)
					{
						result = result.Insert(result.Length, "00");
					}
					else if (result.Length + 3 == dataCodewords * 8)
					{
						result = result.Insert(result.Length, "000");
					}
					else
					{
						result = result.Insert(result.Length, "0000");
					}
					done = 1;
				}
				else if (result.Length == dataCodewords * 8)
				{
					done = 1;
				}
				versionIndex++;
			}
			while (versionIndex < 40);
			// Zeros fill out the last octet: 154 bits get 6 more, making 160.
			if (result.Length % 8 != 0)
			{
				pending = this.PadString("", 8 - result.Length % 8, 1, "0");
				result = result.Insert(result.Length, pending);
			}
			string output = "";
			// Each 8 bits become one char whose code is their value, first bit most significant.
			for (index = 0; index < result.Length; index += 8)
			{
				string octet = result.Substring(index, 8);
				int value = this.BinaryToInt(octet);
				output = output.Insert(output.Length, Convert.ToString((char)value));
			}
			return output;
		}

		/// <summary>
		/// Writes the Kanji header and a count of byte pairs, then each two-byte code as 13 bits. A
		/// byte outside the lead ranges is skipped on its own. A pair outside both code ranges adds
		/// no bits, though the count still includes it.
		/// </summary>
		private string EncodeKanji(string data)
		{
			string bits;
			string result = "";
			result = result.Insert(result.Length, "1000");
			bits = "";
			bits = this.AppendCountBits(3, data.Length, bits);
			result = result.Insert(result.Length, bits);
			int index = 0;
			if (0 < data.Length)
			{
				do
				{
					bits = "";
					int code = (byte)data[index];
					if ((code >= 128 && code <= 159) || (code >= 224 && code <= 255))
					{
						code <<= 8;
						index++;
						// The trail byte is read without a bounds check; EncodeData passes whole
						// pairs only.
						code |= (byte)data[index];
						// Example: 33349 gives offset 261, so high is 1 and low is 5, and 5 +
						// 1*192 = 197 is written in 13 bits.
						if (code >= 33088 && code <= 40956)
						{
							int offset = code - 33088;
							int high = offset / 256;
							int low = offset % 256;
							bits = "";
							bits = bits.Insert(bits.Length, this.AppendValueBits(3, 2, low + high * 192, bits));
						}
						else if (code >= 57408 && code <= 60351)
						{
							// The range is 0xE040-0xEBBF, based at 0xC140. The offset is split into
							// a high byte and a low byte like the branch above.
							int offset = code - 49472;
							int high = offset / 256;
							int low = offset % 256;
							bits = "";
							bits = bits.Insert(bits.Length, this.AppendValueBits(3, 2, low + high * 192, bits));
						}
						if (bits != "")
						{
							result = result.Insert(result.Length, bits);
						}
					}
					index++;
				}
				while (index < data.Length);
			}
			return result;
		}

		/// <summary>
		/// Does nothing here; an override gets true when called through Dispose().
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Calls Dispose(true), then GC.SuppressFinalize so that no finalizer runs for this object.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
