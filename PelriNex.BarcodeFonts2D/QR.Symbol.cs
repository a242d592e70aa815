using System;
namespace PelriNex.BarcodeFonts2D
{
	/// <summary>
	/// The symbol steps of QR: function patterns, codeword placement, masking, format and version
	/// information and the text output. A module of matrix holds 1 when dark; 2 marks a function
	/// module, which placement and masking leave alone. The static members serve MicroQR's QR
	/// versions as well.
	/// </summary>
	public partial class QR : System.IDisposable
	{
		private void AddFunctionPatterns()
		{
			DrawFunctionPatterns(matrix, moduleColumns, AlignmentPatterns[version], version >= 6);
		}

		private void PlaceData()
		{
			QR.QRSymbolAttributes entry = versionTable[version][eccLevel];
			PlaceCodewords(matrix, moduleColumns, Interleave(codewords, entry.NumRSBlocks, entry.RSTotalCodewordsPerBlock, entry.RSDataCodewordsPerBlock), 6, -1);
		}

		private int SelectMask()
		{
			return LowestPenaltyMask(matrix, workMatrix, moduleColumns);
		}

		private void MaskMatrix(int mask)
		{
			ApplyMask(matrix, workMatrix, moduleColumns, mask);
		}

		private void AddVersionInformation()
		{
			if (version >= 6)
			{
				WriteVersion(matrix, moduleColumns, VersionInfo[version - 6]);
			}
		}

		private void AddFormatInformation()
		{
			// The level bits are L 01, M 00, Q 11 and H 10, which is eccLevel with its low bit
			// flipped.
			WriteFormat(matrix, moduleColumns, FormatInfo[((eccLevel ^ 1) << 3) | maskPattern]);
		}

		private void BuildOutput()
		{
			output = ToText(matrix, moduleRows, moduleColumns);
		}

		/// <summary>
		/// Returns the count check codewords of one block, one char (0-255) each.
		/// </summary>
		private string ComputeCheckCodewords(string blockData, int count)
		{
			// One slot more than the register needs: its last step reads the slot after the end.
			int[] register = new int[blockData.Length + count + 1];
			string check = "";
			for (int index = 0; index < blockData.Length; index++)
			{
				register[index] = blockData[index];
			}
			DivideByGenerator(register, blockData.Length, count);
			for (int index = 0; index < count; index++)
			{
				check = check.Insert(check.Length, Convert.ToString((char)register[blockData.Length + index]));
			}
			return check;
		}

		private void hr(string data)
		{
			foreach (char current in data)
			{
			}
		}

		/// <summary>
		/// Multiplies two field elements through the log table LOG and the antilog table ALOG.
		/// </summary>
		private int Multiply(int first, int second)
		{
			if (first == 0 || second == 0)
			{
				return 0;
			}
			int sum = LOG[first] + LOG[second];
			if (sum >= fieldModulus)
			{
				sum -= fieldModulus;
			}
			return ALOG[sum];
		}

		/// <summary>
		/// Divides the data in codewords[0..dataCount) by the generator with a shift register whose
		/// head stays at dataCount; the eccCount check codewords end up right after the data.
		/// </summary>
		private void DivideByGenerator(int[] codewords, int dataCount, int eccCount)
		{
			SelectGenerator(eccCount);
			for (int index = dataCount; index < dataCount + eccCount; index++)
			{
				codewords[index] = 0;
			}
			for (int outer = 0; outer < dataCount; outer++)
			{
				int feedback = codewords[outer] ^ codewords[dataCount];
				for (int inner = 0; inner < eccCount; inner++)
				{
					codewords[dataCount + inner] = Multiply(feedback, generatorPolynomial[inner]) ^ codewords[dataCount + inner + 1];
				}
			}
		}

		/// <summary>
		/// Puts the generator for count check codewords into generatorPolynomial; its length is its
		/// degree.
		/// </summary>
		private void SelectGenerator(int count)
		{
			generatorPolynomial = Generator68;
			foreach (int[] generator in new int[][] { Generator7, Generator10, Generator13, Generator15, Generator16, Generator17, Generator18, Generator20, Generator22, Generator24, Generator26, Generator28, Generator30, Generator32, Generator34, Generator36, Generator40, Generator42, Generator44, Generator46, Generator48, Generator50, Generator52, Generator54, Generator56, Generator58, Generator60, Generator62, Generator64, Generator66, Generator68 })
			{
				if (generator.Length == count)
				{
					generatorPolynomial = generator;
				}
			}
		}

		/// <summary>
		/// Returns 1 when the text holds a Shift JIS lead byte (low byte 0x80-0x9F or 0xE0-0xFF)
		/// with a character after it, else 0.
		/// </summary>
		private int HasDoubleByteChar(string data)
		{
			for (int index = 0; index + 1 < data.Length; index++)
			{
				int code = data[index] & 255;
				if ((code >= 128 && code <= 159) || code >= 224)
				{
					return 1;
				}
			}
			return 0;
		}

		internal static void SetModule(int[] matrix, int size, int row, int column, int dark)
		{
			matrix[row * size + column] = 2 | dark;
		}

		/// <summary>
		/// Draws a finder pattern whose top left corner is at row, column, with its light
		/// separator where it lies inside the symbol.
		/// </summary>
		internal static void DrawFinder(int[] matrix, int size, int row, int column)
		{
			for (int r = -1; r <= 7; r++)
			{
				for (int c = -1; c <= 7; c++)
				{
					if (row + r >= 0 && row + r < size && column + c >= 0 && column + c < size)
					{
						int ring = Math.Max(Math.Abs(r - 3), Math.Abs(c - 3));
						SetModule(matrix, size, row + r, column + c, (ring == 2 || ring == 4) ? 0 : 1);
					}
				}
			}
		}

		/// <summary>
		/// The function patterns of a QR Code: finders, format areas, timing, alignment patterns
		/// (centres as in AlignmentPatterns: count, coordinate count, coordinates), the dark module
		/// and, from version 7, the version areas.
		/// </summary>
		internal static void DrawFunctionPatterns(int[] matrix, int size, int[] centres, bool versionAreas)
		{
			DrawFinder(matrix, size, 0, 0);
			DrawFinder(matrix, size, 0, size - 7);
			DrawFinder(matrix, size, size - 7, 0);
			for (int i = 0; i < 9; i++)
			{
				SetModule(matrix, size, 8, i, 0);
				SetModule(matrix, size, i, 8, 0);
				SetModule(matrix, size, 8, size - 1 - i % 8, 0);
				SetModule(matrix, size, size - 1 - i % 8, 8, 0);
			}
			for (int i = 8; i < size - 8; i++)
			{
				SetModule(matrix, size, 6, i, (i + 1) % 2);
				SetModule(matrix, size, i, 6, (i + 1) % 2);
			}
			int last = centres[1] + 1;
			for (int i = 2; i <= last; i++)
			{
				for (int j = 2; j <= last; j++)
				{
					// The three centres that fall on a finder get no pattern.
					if ((i == 2 && (j == 2 || j == last)) || (i == last && j == 2))
					{
						continue;
					}
					for (int r = -2; r <= 2; r++)
					{
						for (int c = -2; c <= 2; c++)
						{
							SetModule(matrix, size, centres[i] + r, centres[j] + c, (Math.Max(Math.Abs(r), Math.Abs(c)) == 1) ? 0 : 1);
						}
					}
				}
			}
			SetModule(matrix, size, size - 8, 8, 1);
			for (int i = 0; i < 6 && versionAreas; i++)
			{
				for (int j = size - 11; j < size - 8; j++)
				{
					SetModule(matrix, size, i, j, 0);
					SetModule(matrix, size, j, i, 0);
				}
			}
		}

		/// <summary>
		/// Orders codewords (all data codewords, then all check codewords, block after block) as a
		/// symbol carries them: the data codewords taken a column at a time across the blocks, then
		/// the check codewords likewise. The arrays give, per block group, the blocks, the
		/// codewords per block and the data codewords per block.
		/// </summary>
		internal static string Interleave(string codewords, int[] blocks, int[] total, int[] data)
		{
			string sequence = "";
			int blockCount = blocks[0] + blocks[1];
			int check = total[0] - data[0];
			int dataCount = blocks[0] * data[0] + blocks[1] * data[1];
			for (int i = 0; i < Math.Max(data[0], data[1]); i++)
			{
				for (int block = 0; block < blockCount; block++)
				{
					int group = (block < blocks[0]) ? 0 : 1;
					int start = (group == 0) ? block * data[0] : blocks[0] * data[0] + (block - blocks[0]) * data[1];
					if (i < data[group])
					{
						sequence = sequence.Insert(sequence.Length, codewords.Substring(start + i, 1));
					}
				}
			}
			for (int i = 0; i < check; i++)
			{
				for (int block = 0; block < blockCount; block++)
				{
					sequence = sequence.Insert(sequence.Length, codewords.Substring(dataCount + block * check + i, 1));
				}
			}
			return sequence;
		}

		/// <summary>
		/// Places the codewords, most significant bit first, into the free modules in the
		/// two-module-wide zigzag from the bottom right, skipping the vertical timing column. The
		/// codeword at halfCodeword gives its high 4 bits only. Modules left over stay light.
		/// </summary>
		internal static void PlaceCodewords(int[] matrix, int size, string sequence, int timingColumn, int halfCodeword)
		{
			int codeword = 0;
			int bit = 0;
			bool upward = true;
			for (int right = size - 1; right > 0; right -= 2)
			{
				if (right == timingColumn)
				{
					right--;
				}
				for (int step = 0; step < size; step++)
				{
					int row = upward ? size - 1 - step : step;
					for (int column = right; column > right - 2 && codeword < sequence.Length; column--)
					{
						if (matrix[row * size + column] == 0)
						{
							matrix[row * size + column] = (sequence[codeword] >> (7 - bit)) & 1;
							bit++;
							if (bit == 8 || (bit == 4 && codeword == halfCodeword))
							{
								codeword++;
								bit = 0;
							}
						}
					}
				}
				upward = !upward;
			}
		}

		/// <summary>
		/// Copies source to target with the mask pattern 0-7 applied to the data modules only.
		/// </summary>
		internal static void ApplyMask(int[] source, int[] target, int size, int pattern)
		{
			for (int i = 0; i < size; i++)
			{
				for (int j = 0; j < size; j++)
				{
					bool flip;
					if (pattern == 0)
						flip = (i + j) % 2 == 0;
					else if (pattern == 1)
						flip = i % 2 == 0;
					else if (pattern == 2)
						flip = j % 3 == 0;
					else if (pattern == 3)
						flip = (i + j) % 3 == 0;
					else if (pattern == 4)
						flip = (i / 2 + j / 3) % 2 == 0;
					else if (pattern == 5)
						flip = (i * j) % 2 + (i * j) % 3 == 0;
					else if (pattern == 6)
						flip = ((i * j) % 2 + (i * j) % 3) % 2 == 0;
					else
						flip = ((i + j) % 2 + (i * j) % 3) % 2 == 0;
					int module = source[i * size + j];
					target[i * size + j] = (flip && module < 2) ? module ^ 1 : module;
				}
			}
		}

		/// <summary>
		/// Applies each mask 0-7 into work and returns the one with the lowest penalty.
		/// </summary>
		internal static int LowestPenaltyMask(int[] source, int[] work, int size)
		{
			int best = 0;
			int lowest = int.MaxValue;
			for (int mask = 0; mask < 8; mask++)
			{
				ApplyMask(source, work, size, mask);
				int penalty = Penalty(work, size);
				if (penalty < lowest)
				{
					best = mask;
					lowest = penalty;
				}
			}
			return best;
		}

		/// <summary>
		/// The four penalty rules: runs of five or more alike, 2x2 blocks alike, 1:1:3:1:1 finder
		/// look-alikes beside four light modules, and the dark proportion's distance from half.
		/// </summary>
		internal static int Penalty(int[] matrix, int size)
		{
			int penalty = 0;
			int dark = 0;
			for (int i = 0; i < size; i++)
			{
				int rowRun = 0;
				int columnRun = 0;
				string row = "";
				string column = "";
				for (int j = 0; j < size; j++)
				{
					int rowModule = matrix[i * size + j] & 1;
					int columnModule = matrix[j * size + i] & 1;
					dark += rowModule;
					rowRun = (j > 0 && rowModule == (matrix[i * size + j - 1] & 1)) ? rowRun + 1 : 1;
					columnRun = (j > 0 && columnModule == (matrix[(j - 1) * size + i] & 1)) ? columnRun + 1 : 1;
					penalty += (rowRun == 5 ? 3 : 0) + (rowRun > 5 ? 1 : 0) + (columnRun == 5 ? 3 : 0) + (columnRun > 5 ? 1 : 0);
					if (i > 0 && j > 0 && rowModule == (matrix[(i - 1) * size + j] & 1) && rowModule == (matrix[i * size + j - 1] & 1) && rowModule == (matrix[(i - 1) * size + j - 1] & 1))
					{
						penalty += 3;
					}
					row = row.Insert(row.Length, Convert.ToString(rowModule));
					column = column.Insert(column.Length, Convert.ToString(columnModule));
				}
				foreach (string line in new string[] { row, column })
				{
					for (int start = line.IndexOf("1011101"); start >= 0; start = line.IndexOf("1011101", start + 1))
					{
						if ((start >= 4 && line.Substring(start - 4, 4) == "0000") || (start + 11 <= size && line.Substring(start + 7, 4) == "0000"))
						{
							penalty += 40;
						}
					}
				}
			}
			return penalty + Math.Abs(dark * 20 - size * size * 10) / (size * size) * 10;
		}

		/// <summary>
		/// Writes the 15 format bits, most significant first in bits, into both format areas.
		/// </summary>
		internal static void WriteFormat(int[] matrix, int size, string bits)
		{
			for (int i = 0; i < 15; i++)
			{
				int dark = bits[14 - i] - '0';
				// Bit i of the first copy runs up column 8 (skipping the timing row), then left
				// along row 8 (skipping the timing column); the second copy is split between the
				// top right and the bottom left.
				int along = (i < 6) ? i : (i < 8) ? i + 1 : (i == 8) ? 7 : 14 - i;
				if (i < 8)
					SetModule(matrix, size, along, 8, dark);
				else
					SetModule(matrix, size, 8, along, dark);
				if (i < 8)
					SetModule(matrix, size, 8, size - 1 - i, dark);
				else
					SetModule(matrix, size, size - 15 + i, 8, dark);
			}
		}

		/// <summary>
		/// Writes the 18 version bits into the area above the bottom left finder and its mirror
		/// left of the top right finder.
		/// </summary>
		internal static void WriteVersion(int[] matrix, int size, int value)
		{
			for (int i = 0; i < 18; i++)
			{
				SetModule(matrix, size, i / 3, size - 11 + i % 3, (value >> i) & 1);
				SetModule(matrix, size, size - 11 + i % 3, i / 3, (value >> i) & 1);
			}
		}

		/// <summary>
		/// One line per module row from the top, '1' dark and '0' light, lines joined by "\r\n".
		/// </summary>
		internal static string ToText(int[] matrix, int rows, int columns)
		{
			string[] lines = new string[rows];
			for (int row = 0; row < rows; row++)
			{
				lines[row] = "";
				for (int column = 0; column < columns; column++)
				{
					lines[row] = lines[row].Insert(lines[row].Length, Convert.ToString(matrix[row * columns + column] & 1));
				}
			}
			return string.Join("\r\n", lines);
		}
	}
}
