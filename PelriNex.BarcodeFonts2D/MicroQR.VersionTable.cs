/*
 * Builds a lookup table of symbol attributes for 40 QR Code versions and 4 Micro QR versions, each
 * at four error correction levels, and resets the instance's encoding state. init_for_microQR
 * first assigns starting values to the shared fields, then allocates a 44-by-4 jagged array of
 * QRSymbolAttributes. It then fills every cell through set_version_information, which packs one
 * row of numbers into a fresh QRSymbolAttributes object. Each cell records the symbol's side
 * length, total and error correction codeword counts, and how the codewords split into at most two
 * groups of blocks. The rows must be allocated before any fill call, so the order of steps inside
 * init_for_microQR matters.
 */
using System;

namespace PelriNex.BarcodeFonts2D
{
	public partial class MicroQR: System.IDisposable
	{
		/// <summary>
		/// Resets the per-encode fields and then rebuilds versionTable from scratch. Every one of
		/// the 176 cells (44 rows times 4 levels) is assigned exactly once below, so after this
		/// method returns no cell of the table is null.
		/// </summary>
		private void init_for_microQR()
		{
			// Format Information
			this.m1Supported = 1;
			this.m2Supported = 1;

			this.m1Data = "";
			this.m2Data = "";
			this.m3Data = "";
			this.m4Data = "";

			this.m1Allowed = 1;
			// Minus one lies outside the table's row range 0 to 43, so it cannot be confused with
			// a real version row.
			this.versionIndex = -1;
			this.m1ExtraBits = 0;
			this.m3ExtraBits = 0;
			this.codewords = "";
			this.message = "000000";
			this.fieldModulus = 255;
			this.matricesAllocated = 0;
			this.lengthExceeded = 0;

			// Rows 0 - 39: QR Code versions 1 - 40, rows 40 - 43: Micro QR versions M1 - M4.
			// Columns: error correction levels L, M, Q, H.
			this.versionTable = new QRSymbolAttributes[44][];
			// The inner arrays must exist before any set_version_information call, because that
			// method writes into versionTable[version_index] directly and would fail
			// on a null row.
			for (int i = 0; i < 44; i++)
			{
				// Each row gets four slots, indexed 0 to 3 by the error_level argument of
				// set_version_information in the order L, M, Q, H.
				this.versionTable[i] = new QRSymbolAttributes[4];
			}

			// Reading a call: row, level, side length, total codewords, error correction
			// codewords, block-group flag, block counts for groups 1 and 2, codewords per block
			// for each group, then data codewords per block for each group. Here 1 block of 26
			// codewords holds 19 data codewords, so 26 - 19 = 7 error correction codewords,
			// matching the fifth argument.
			set_version_information(0, 0, 21, 26, 7, 70, 1, 0, 26, 0, 19, 0);
			set_version_information(0, 1, 21, 26, 10, 70, 1, 0, 26, 0, 16, 0);
			set_version_information(0, 2, 21, 26, 13, 70, 1, 0, 26, 0, 13, 0);
			set_version_information(0, 3, 21, 26, 17, 70, 1, 0, 26, 0, 9, 0);

			// QR side lengths grow by 4 per row: 21 + 4 * 1 = 25 for row 1, and in general 21 + 4
			// * row.
			set_version_information(1, 0, 25, 44, 10, 70, 1, 0, 44, 0, 34, 0);
			set_version_information(1, 1, 25, 44, 16, 70, 1, 0, 44, 0, 28, 0);
			set_version_information(1, 2, 25, 44, 22, 70, 1, 0, 44, 0, 22, 0);
			set_version_information(1, 3, 25, 44, 28, 70, 1, 0, 44, 0, 16, 0);

			set_version_information(2, 0, 29, 70, 15, 70, 1, 0, 70, 0, 55, 0);
			set_version_information(2, 1, 29, 70, 26, 70, 1, 0, 70, 0, 44, 0);
			// The first entry that uses more than one block: 2 blocks of 35 give 70 total
			// codewords, and 2 * 17 = 34 data codewords leave 70 - 34 = 36 error correction
			// codewords.
			set_version_information(2, 2, 29, 70, 36, 70, 2, 0, 35, 0, 17, 0);
			set_version_information(2, 3, 29, 70, 44, 70, 2, 0, 35, 0, 13, 0);

			set_version_information(3, 0, 33, 100, 20, 70, 1, 0, 100, 0, 80, 0);
			set_version_information(3, 1, 33, 100, 36, 70, 2, 0, 50, 0, 32, 0);
			set_version_information(3, 2, 33, 100, 52, 70, 2, 0, 50, 0, 24, 0);
			set_version_information(3, 3, 33, 100, 64, 70, 4, 0, 25, 0, 9, 0);

			set_version_information(4, 0, 37, 134, 26, 70, 1, 0, 134, 0, 108, 0);
			set_version_information(4, 1, 37, 134, 48, 70, 2, 0, 67, 0, 43, 0);
			// A two-group entry: 2 blocks of 33 plus 2 blocks of 34 give 66 + 68 = 134 total
			// codewords. Data is 2 * 15 + 2 * 16 = 62, so error correction is 134 - 62 = 72. Both
			// groups have 18 error correction codewords per block (33 - 15 and 34 - 16).
			set_version_information(4, 2, 37, 134, 72, 84, 2, 2, 33, 34, 15, 16);
			set_version_information(4, 3, 37, 134, 88, 84, 2, 2, 33, 34, 11, 12);

			set_version_information(5, 0, 41, 172, 36, 70, 2, 0, 86, 0, 68, 0);
			set_version_information(5, 1, 41, 172, 64, 70, 4, 0, 43, 0, 27, 0);
			set_version_information(5, 2, 41, 172, 96, 70, 4, 0, 43, 0, 19, 0);
			set_version_information(5, 3, 41, 172, 112, 70, 4, 0, 43, 0, 15, 0);

			set_version_information(6, 0, 45, 196, 40, 70, 2, 0, 98, 0, 78, 0);
			set_version_information(6, 1, 45, 196, 72, 70, 4, 0, 49, 0, 31, 0);
			set_version_information(6, 2, 45, 196, 108, 84, 2, 4, 32, 33, 14, 15);
			set_version_information(6, 3, 45, 196, 130, 84, 4, 1, 39, 40, 13, 14);

			set_version_information(7, 0, 49, 242, 48, 70, 2, 0, 121, 0, 97, 0);
			set_version_information(7, 1, 49, 242, 88, 84, 2, 2, 60, 61, 38, 39);
			set_version_information(7, 2, 49, 242, 132, 84, 4, 2, 40, 41, 18, 19);
			set_version_information(7, 3, 49, 242, 156, 84, 4, 2, 40, 41, 14, 15);

			set_version_information(8, 0, 53, 292, 60, 70, 2, 0, 146, 0, 116, 0);
			set_version_information(8, 1, 53, 292, 110, 84, 3, 2, 58, 59, 36, 37);
			set_version_information(8, 2, 53, 292, 160, 84, 4, 4, 36, 37, 16, 17);
			set_version_information(8, 3, 53, 292, 192, 84, 4, 4, 36, 37, 12, 13);

			set_version_information(9, 0, 57, 346, 72, 84, 2, 2, 86, 87, 68, 69);
			set_version_information(9, 1, 57, 346, 130, 84, 4, 1, 69, 70, 43, 44);
			set_version_information(9, 2, 57, 346, 192, 84, 6, 2, 43, 44, 19, 20);
			set_version_information(9, 3, 57, 346, 224, 84, 6, 2, 43, 44, 15, 16);

			set_version_information(10, 0, 61, 404, 80, 70, 4, 0, 101, 0, 81, 0);
			set_version_information(10, 1, 61, 404, 150, 84, 1, 4, 80, 81, 50, 51);
			set_version_information(10, 2, 61, 404, 224, 84, 4, 4, 50, 51, 22, 23);
			set_version_information(10, 3, 61, 404, 264, 84, 3, 8, 36, 37, 12, 13);

			set_version_information(11, 0, 65, 466, 96, 84, 2, 2, 116, 117, 92, 93);
			set_version_information(11, 1, 65, 466, 176, 84, 6, 2, 58, 59, 36, 37);
			set_version_information(11, 2, 65, 466, 260, 84, 4, 6, 46, 47, 20, 21);
			set_version_information(11, 3, 65, 466, 308, 84, 7, 4, 42, 43, 14, 15);

			set_version_information(12, 0, 69, 532, 104, 70, 4, 0, 133, 0, 107, 0);
			set_version_information(12, 1, 69, 532, 198, 84, 8, 1, 59, 60, 37, 38);
			set_version_information(12, 2, 69, 532, 288, 84, 8, 4, 44, 45, 20, 21);
			set_version_information(12, 3, 69, 532, 352, 84, 12, 4, 33, 34, 11, 12);

			set_version_information(13, 0, 73, 581, 120, 84, 3, 1, 145, 146, 115, 116);
			set_version_information(13, 1, 73, 581, 216, 84, 4, 5, 64, 65, 40, 41);
			set_version_information(13, 2, 73, 581, 320, 84, 11, 5, 36, 37, 16, 17);
			set_version_information(13, 3, 73, 581, 384, 84, 11, 5, 36, 37, 12, 13);

			set_version_information(14, 0, 77, 655, 132, 84, 5, 1, 109, 110, 87, 88);
			set_version_information(14, 1, 77, 655, 240, 84, 5, 5, 65, 66, 41, 42);
			set_version_information(14, 2, 77, 655, 360, 84, 5, 7, 54, 55, 24, 25);
			set_version_information(14, 3, 77, 655, 432, 84, 11, 7, 36, 37, 12, 13);

			set_version_information(15, 0, 81, 733, 144, 84, 5, 1, 122, 123, 98, 99);
			set_version_information(15, 1, 81, 733, 280, 84, 7, 3, 73, 74, 45, 46);
			set_version_information(15, 2, 81, 733, 408, 84, 15, 2, 43, 44, 19, 20);
			set_version_information(15, 3, 81, 733, 480, 84, 3, 13, 45, 46, 15, 16);

			set_version_information(16, 0, 85, 815, 168, 84, 1, 5, 135, 136, 107, 108);
			set_version_information(16, 1, 85, 815, 308, 84, 10, 1, 74, 75, 46, 47);
			set_version_information(16, 2, 85, 815, 448, 84, 1, 15, 50, 51, 22, 23);
			set_version_information(16, 3, 85, 815, 532, 84, 2, 17, 42, 43, 14, 15);

			set_version_information(17, 0, 89, 901, 180, 84, 5, 1, 150, 151, 120, 121);
			set_version_information(17, 1, 89, 901, 338, 84, 9, 4, 69, 70, 43, 44);
			set_version_information(17, 2, 89, 901, 504, 84, 17, 1, 50, 51, 22, 23);
			set_version_information(17, 3, 89, 901, 588, 84, 2, 19, 42, 43, 14, 15);

			set_version_information(18, 0, 93, 991, 196, 84, 3, 4, 141, 142, 113, 114);
			set_version_information(18, 1, 93, 991, 364, 84, 3, 11, 70, 71, 44, 45);
			set_version_information(18, 2, 93, 991, 546, 84, 17, 4, 47, 48, 21, 22);
			set_version_information(18, 3, 93, 991, 650, 84, 9, 16, 39, 40, 13, 14);

			set_version_information(19, 0, 97, 1085, 224, 84, 3, 5, 135, 136, 107, 108);
			set_version_information(19, 1, 97, 1085, 416, 84, 3, 13, 67, 68, 41, 42);
			set_version_information(19, 2, 97, 1085, 600, 84, 15, 5, 54, 55, 24, 25);
			set_version_information(19, 3, 97, 1085, 700, 84, 15, 10, 43, 44, 15, 16);

			set_version_information(20, 0, 101, 1156, 224, 84, 4, 4, 144, 145, 116, 117);
			// A single-group entry inside otherwise two-group rows: 17 blocks of 68 give 1156
			// codewords, with 17 * 42 = 714 data, leaving 442 error correction codewords. Its flag
			// is 70 because group 2 has no blocks.
			set_version_information(20, 1, 101, 1156, 442, 70, 17, 0, 68, 0, 42, 0);
			set_version_information(20, 2, 101, 1156, 644, 84, 17, 6, 50, 51, 22, 23);
			set_version_information(20, 3, 101, 1156, 750, 84, 19, 6, 46, 47, 16, 17);

			set_version_information(21, 0, 105, 1258, 252, 84, 2, 7, 139, 140, 111, 112);
			set_version_information(21, 1, 105, 1258, 476, 70, 17, 0, 74, 0, 46, 0);
			set_version_information(21, 2, 105, 1258, 690, 84, 7, 16, 54, 55, 24, 25);
			// 34 blocks of 37 give 1258 codewords, and 34 * 13 = 442 data codewords leave 816
			// error correction codewords.
			set_version_information(21, 3, 105, 1258, 816, 70, 34, 0, 37, 0, 13, 0);

			set_version_information(22, 0, 109, 1364, 270, 84, 4, 5, 151, 152, 121, 122);
			set_version_information(22, 1, 109, 1364, 504, 84, 4, 14, 75, 76, 47, 48);
			set_version_information(22, 2, 109, 1364, 750, 84, 11, 14, 54, 55, 24, 25);
			set_version_information(22, 3, 109, 1364, 900, 84, 16, 14, 45, 46, 15, 16);

			set_version_information(23, 0, 113, 1474, 300, 84, 6, 4, 147, 148, 117, 118);
			set_version_information(23, 1, 113, 1474, 560, 84, 6, 14, 73, 74, 45, 46);
			set_version_information(23, 2, 113, 1474, 810, 84, 11, 16, 54, 55, 24, 25);
			set_version_information(23, 3, 113, 1474, 960, 84, 30, 2, 46, 47, 16, 17);

			set_version_information(24, 0, 117, 1588, 312, 84, 8, 4, 132, 133, 106, 107);
			set_version_information(24, 1, 117, 1588, 588, 84, 8, 13, 75, 76, 47, 48);
			set_version_information(24, 2, 117, 1588, 870, 84, 7, 22, 54, 55, 24, 25);
			set_version_information(24, 3, 117, 1588, 1050, 84, 22, 13, 45, 46, 15, 16);

			set_version_information(25, 0, 121, 1706, 336, 84, 10, 2, 142, 143, 114, 115);
			set_version_information(25, 1, 121, 1706, 644, 84, 19, 4, 74, 75, 46, 47);
			set_version_information(25, 2, 121, 1706, 952, 84, 28, 6, 50, 51, 22, 23);
			set_version_information(25, 3, 121, 1706, 1110, 84, 33, 4, 46, 47, 16, 17);

			set_version_information(26, 0, 125, 1828, 360, 84, 8, 4, 152, 153, 122, 123);
			set_version_information(26, 1, 125, 1828, 700, 84, 22, 3, 73, 74, 45, 46);
			set_version_information(26, 2, 125, 1828, 1020, 84, 8, 26, 53, 54, 23, 24);
			set_version_information(26, 3, 125, 1828, 1200, 84, 12, 28, 45, 46, 15, 16);

			set_version_information(27, 0, 129, 1921, 390, 84, 3, 10, 147, 148, 117, 118);
			set_version_information(27, 1, 129, 1921, 728, 84, 3, 23, 73, 74, 45, 46);
			set_version_information(27, 2, 129, 1921, 1050, 84, 4, 31, 54, 55, 24, 25);
			set_version_information(27, 3, 129, 1921, 1260, 84, 11, 31, 45, 46, 15, 16);

			set_version_information(28, 0, 133, 2051, 420, 84, 7, 7, 146, 147, 116, 117);
			set_version_information(28, 1, 133, 2051, 784, 84, 21, 7, 73, 74, 45, 46);
			set_version_information(28, 2, 133, 2051, 1140, 84, 1, 37, 53, 54, 23, 24);
			set_version_information(28, 3, 133, 2051, 1350, 84, 19, 26, 45, 46, 15, 16);

			set_version_information(29, 0, 137, 2185, 450, 84, 5, 10, 145, 146, 115, 116);
			set_version_information(29, 1, 137, 2185, 812, 84, 19, 10, 75, 76, 47, 48);
			set_version_information(29, 2, 137, 2185, 1200, 84, 15, 25, 54, 55, 24, 25);
			set_version_information(29, 3, 137, 2185, 1440, 84, 23, 25, 45, 46, 15, 16);

			set_version_information(30, 0, 141, 2323, 480, 84, 13, 3, 145, 146, 115, 116);
			set_version_information(30, 1, 141, 2323, 868, 84, 2, 29, 74, 75, 46, 47);
			set_version_information(30, 2, 141, 2323, 1290, 84, 42, 1, 54, 55, 24, 25);
			set_version_information(30, 3, 141, 2323, 1530, 84, 23, 28, 45, 46, 15, 16);

			// 17 blocks of 145 give 2465 codewords, and 17 * 115 = 1955 data codewords leave 510
			// error correction codewords.
			set_version_information(31, 0, 145, 2465, 510, 70, 17, 0, 145, 0, 115, 0);
			set_version_information(31, 1, 145, 2465, 924, 84, 10, 23, 74, 75, 46, 47);
			set_version_information(31, 2, 145, 2465, 1350, 84, 10, 35, 54, 55, 24, 25);
			set_version_information(31, 3, 145, 2465, 1620, 84, 19, 35, 45, 46, 15, 16);

			set_version_information(32, 0, 149, 2611, 540, 84, 17, 1, 145, 146, 115, 116);
			set_version_information(32, 1, 149, 2611, 980, 84, 14, 21, 74, 75, 46, 47);
			set_version_information(32, 2, 149, 2611, 1440, 84, 29, 19, 54, 55, 24, 25);
			set_version_information(32, 3, 149, 2611, 1710, 84, 11, 46, 45, 46, 15, 16);

			set_version_information(33, 0, 153, 2761, 570, 84, 13, 6, 145, 146, 115, 116);
			set_version_information(33, 1, 153, 2761, 1036, 84, 14, 23, 74, 75, 46, 47);
			set_version_information(33, 2, 153, 2761, 1530, 84, 44, 7, 54, 55, 24, 25);
			set_version_information(33, 3, 153, 2761, 1800, 84, 59, 1, 46, 47, 16, 17);

			set_version_information(34, 0, 157, 2876, 570, 84, 12, 7, 151, 152, 121, 122);
			set_version_information(34, 1, 157, 2876, 1064, 84, 12, 26, 75, 76, 47, 48);
			set_version_information(34, 2, 157, 2876, 1590, 84, 39, 14, 54, 55, 24, 25);
			set_version_information(34, 3, 157, 2876, 1890, 84, 22, 41, 45, 46, 15, 16);

			set_version_information(35, 0, 161, 3034, 600, 84, 6, 14, 151, 152, 121, 122);
			set_version_information(35, 1, 161, 3034, 1120, 84, 6, 34, 75, 76, 47, 48);
			set_version_information(35, 2, 161, 3034, 1680, 84, 46, 10, 54, 55, 24, 25);
			set_version_information(35, 3, 161, 3034, 1980, 84, 2, 64, 45, 46, 15, 16);

			set_version_information(36, 0, 165, 3196, 630, 84, 17, 4, 152, 153, 122, 123);
			set_version_information(36, 1, 165, 3196, 1204, 84, 29, 14, 74, 75, 46, 47);
			set_version_information(36, 2, 165, 3196, 1770, 84, 49, 10, 54, 55, 24, 25);
			set_version_information(36, 3, 165, 3196, 2100, 84, 24, 46, 45, 46, 15, 16);

			set_version_information(37, 0, 169, 3362, 660, 84, 4, 18, 152, 153, 122, 123);
			set_version_information(37, 1, 169, 3362, 1260, 84, 13, 32, 74, 75, 46, 47);
			set_version_information(37, 2, 169, 3362, 1860, 84, 48, 14, 54, 55, 24, 25);
			set_version_information(37, 3, 169, 3362, 2220, 84, 42, 32, 45, 46, 15, 16);

			set_version_information(38, 0, 173, 3532, 720, 84, 20, 4, 147, 148, 117, 118);
			set_version_information(38, 1, 173, 3532, 1316, 84, 40, 7, 75, 76, 47, 48);
			set_version_information(38, 2, 173, 3532, 1950, 84, 43, 22, 54, 55, 24, 25);
			set_version_information(38, 3, 173, 3532, 2310, 84, 10, 67, 45, 46, 15, 16);

			set_version_information(39, 0, 177, 3706, 750, 84, 19, 6, 148, 149, 118, 119);
			set_version_information(39, 1, 177, 3706, 1372, 84, 18, 31, 75, 76, 47, 48);
			set_version_information(39, 2, 177, 3706, 2040, 84, 34, 34, 54, 55, 24, 25);
			// Last QR row: side length 21 + 4 * 39 = 177, and 20 * 46 + 61 * 46 = 3706 total
			// codewords, with 20 * 15 + 61 * 16 = 1276 data codewords.
			set_version_information(39, 3, 177, 3706, 2430, 84, 20, 61, 45, 46, 15, 16);

			// Rows 40 to 43 are the Micro QR versions, with side lengths 11, 13, 15 and 17,
			// growing by 2 per row. All four columns of row 40 hold the same values: 5 codewords,
			// of which 3 are data and 2 are error correction.
			set_version_information(40, 0, 11, 5, 2, 70, 1, 0, 5, 0, 3, 0);
			set_version_information(40, 1, 11, 5, 2, 70, 1, 0, 5, 0, 3, 0);
			set_version_information(40, 2, 11, 5, 2, 70, 1, 0, 5, 0, 3, 0);
			set_version_information(40, 3, 11, 5, 2, 70, 1, 0, 5, 0, 3, 0);

			// In row 41 only column 0 differs: 5 data and 5 error correction codewords out of 10.
			// Columns 1 to 3 all hold 4 data and 6 error correction codewords.
			set_version_information(41, 0, 13, 10, 5, 70, 1, 0, 10, 0, 5, 0);
			set_version_information(41, 1, 13, 10, 6, 70, 1, 0, 10, 0, 4, 0);
			set_version_information(41, 2, 13, 10, 6, 70, 1, 0, 10, 0, 4, 0);
			set_version_information(41, 3, 13, 10, 6, 70, 1, 0, 10, 0, 4, 0);

			// 17 codewords split as 11 data plus 6 error correction in column 0, and as 9 plus 8
			// in columns 1 to 3.
			set_version_information(42, 0, 15, 17, 6, 70, 1, 0, 17, 0, 11, 0);
			set_version_information(42, 1, 15, 17, 8, 70, 1, 0, 17, 0, 9, 0);
			set_version_information(42, 2, 15, 17, 8, 70, 1, 0, 17, 0, 9, 0);
			set_version_information(42, 3, 15, 17, 8, 70, 1, 0, 17, 0, 9, 0);

			// Columns 2 and 3 of row 43 carry identical values (10 data and 14 error correction
			// codewords out of 24).
			set_version_information(43, 0, 17, 24, 8, 70, 1, 0, 24, 0, 16, 0);
			set_version_information(43, 1, 17, 24, 10, 70, 1, 0, 24, 0, 14, 0);
			set_version_information(43, 2, 17, 24, 14, 70, 1, 0, 24, 0, 10, 0);
			set_version_information(43, 3, 17, 24, 14, 70, 1, 0, 24, 0, 10, 0);
		}

		/// <summary>
		/// Stores one table cell. version_index must be 0 to 43 and error_level 0 to 3; otherwise
		/// the final array write throws IndexOutOfRangeException. Calling it again for the same
		/// cell replaces the earlier entry. The two group arguments describe blocks of equal shape
		/// within a group, so blocks_in_group_1 * codewords_in_group_1 + blocks_in_group_2 *
		/// codewords_in_group_2 equals total_codewords in every call above.
		/// </summary>
		private void set_version_information(int version_index, int error_level, int size,
			int total_codewords, int error_correction_codewords, int mixed_block_flag,
			int blocks_in_group_1, int blocks_in_group_2,
			int codewords_in_group_1, int codewords_in_group_2,
			int data_codewords_in_group_1, int data_codewords_in_group_2)
		{
			// A new object and new arrays are created on each call, so no two cells share array
			// instances. Changing one cell's block arrays later does not affect any other cell.
			QRSymbolAttributes info = new QRSymbolAttributes();
			// Each of these arrays has length 2: index 0 holds group 1 and index 1 holds group 2.
			// For single-group entries, index 1 holds zeros.
			info.NumRSBlocks = new int[2];
			info.RSTotalCodewordsPerBlock = new int[2];
			info.RSDataCodewordsPerBlock = new int[2];
			// Symbols are square, so the single size argument sets both dimensions.
			info.Height = size;
			info.Width = size;
			info.TotalCodewords = total_codewords;
			info.RSCodewords = error_correction_codewords;
			// In the calls above, 70 is passed exactly when group 2 has zero blocks and 84 when
			// both groups have blocks. The sbyte cast keeps those values unchanged because both
			// lie within -128 to 127.
			info.MultiPartBlock = (sbyte)mixed_block_flag;
			info.NumRSBlocks[0] = blocks_in_group_1;
			info.NumRSBlocks[1] = blocks_in_group_2;
			info.RSTotalCodewordsPerBlock[0] = codewords_in_group_1;
			info.RSTotalCodewordsPerBlock[1] = codewords_in_group_2;
			info.RSDataCodewordsPerBlock[0] = data_codewords_in_group_1;
			info.RSDataCodewordsPerBlock[1] = data_codewords_in_group_2;
			// The row array must already exist, which init_for_microQR ensures by allocating all
			// 44 rows before its first call here.
			this.versionTable[version_index][error_level] = info;
		}
	}
}
