/*
 * Builds, once per process, the constant lookup tables used for QR and Micro QR encoding: exponent
 * and logarithm tables for the 256-element Galois field, Reed–Solomon generator polynomial
 * coefficients, 15-bit format information codes, version information codes and alignment pattern
 * coordinates. Everything is assigned in the static constructor of the partial class, so the
 * runtime fills the tables before the type is first used, and every instance then reads the same
 * arrays. All values are literals and no table is computed from another while being filled, so the
 * order of the assignments carries no meaning. The arrays stay writable, so any change to an
 * element is seen by every encoder in the process.
 */
using System;

namespace PelriNex.BarcodeFonts2D
{
	public partial class MicroQR : IDisposable
	{
		#region static tables
		/// <summary>
		/// Runs exactly once per application domain, before the first instance is created or static
		/// member is touched; if any assignment here threw, every later access to the type would
		/// fail with a TypeInitializationException.
		/// </summary>
		static MicroQR()
		{
			// Each level gets a distinct integer from 0 to 3; the order of these four assignments
			// has no effect.
			Level3 = 3;
			Level2 = 2;
			Level1 = 1;
			Level0 = 0;

			// ALOG[i] is the field element α^i in the GF(256) used by QR codes, with α = 2. Each
			// entry is the previous one doubled, and whenever doubling reaches 256 or more the
			// result is XORed with 285, the reducing polynomial x^8+x^4+x^3+x^2+1.
			ALOG = new short[256];
			ALOG[0] = 1;
			ALOG[1] = 2;
			ALOG[2] = 4;
			ALOG[3] = 8;
			ALOG[4] = 16;
			ALOG[5] = 32;
			ALOG[6] = 64;
			ALOG[7] = 128;
			// First reduced entry: ALOG[7] is 128, doubling gives 256, and 256 XOR 285 is 29.
			ALOG[8] = 29;
			ALOG[9] = 58;
			ALOG[10] = 116;
			ALOG[11] = 232;
			// ALOG[11] is 232, doubling gives 464, and 464 XOR 285 is 205, so reduction applies to
			// any doubled value above 255, not only to 256.
			ALOG[12] = 205;
			ALOG[13] = 135;
			ALOG[14] = 19;
			ALOG[15] = 38;
			ALOG[16] = 76;
			ALOG[17] = 152;
			ALOG[18] = 45;
			ALOG[19] = 90;
			ALOG[20] = 180;
			ALOG[21] = 117;
			ALOG[22] = 234;
			ALOG[23] = 201;
			ALOG[24] = 143;
			// α^25 equals 3, which is 1 XOR 2, that is α^0 + α^1; this is why LOG[3] below holds
			// 25.
			ALOG[25] = 3;
			ALOG[26] = 6;
			ALOG[27] = 12;
			ALOG[28] = 24;
			ALOG[29] = 48;
			ALOG[30] = 96;
			ALOG[31] = 192;
			ALOG[32] = 157;
			ALOG[33] = 39;
			ALOG[34] = 78;
			ALOG[35] = 156;
			ALOG[36] = 37;
			ALOG[37] = 74;
			ALOG[38] = 148;
			ALOG[39] = 53;
			ALOG[40] = 106;
			ALOG[41] = 212;
			ALOG[42] = 181;
			ALOG[43] = 119;
			ALOG[44] = 238;
			ALOG[45] = 193;
			ALOG[46] = 159;
			ALOG[47] = 35;
			ALOG[48] = 70;
			ALOG[49] = 140;
			ALOG[50] = 5;
			ALOG[51] = 10;
			ALOG[52] = 20;
			ALOG[53] = 40;
			ALOG[54] = 80;
			ALOG[55] = 160;
			ALOG[56] = 93;
			ALOG[57] = 186;
			ALOG[58] = 105;
			ALOG[59] = 210;
			ALOG[60] = 185;
			ALOG[61] = 111;
			ALOG[62] = 222;
			ALOG[63] = 161;
			ALOG[64] = 95;
			ALOG[65] = 190;
			ALOG[66] = 97;
			ALOG[67] = 194;
			ALOG[68] = 153;
			ALOG[69] = 47;
			ALOG[70] = 94;
			ALOG[71] = 188;
			ALOG[72] = 101;
			ALOG[73] = 202;
			ALOG[74] = 137;
			ALOG[75] = 15;
			ALOG[76] = 30;
			ALOG[77] = 60;
			ALOG[78] = 120;
			ALOG[79] = 240;
			ALOG[80] = 253;
			ALOG[81] = 231;
			ALOG[82] = 211;
			ALOG[83] = 187;
			ALOG[84] = 107;
			ALOG[85] = 214;
			ALOG[86] = 177;
			ALOG[87] = 127;
			ALOG[88] = 254;
			ALOG[89] = 225;
			ALOG[90] = 223;
			ALOG[91] = 163;
			ALOG[92] = 91;
			ALOG[93] = 182;
			ALOG[94] = 113;
			ALOG[95] = 226;
			ALOG[96] = 217;
			ALOG[97] = 175;
			ALOG[98] = 67;
			ALOG[99] = 134;
			ALOG[100] = 17;
			ALOG[101] = 34;
			ALOG[102] = 68;
			ALOG[103] = 136;
			ALOG[104] = 13;
			ALOG[105] = 26;
			ALOG[106] = 52;
			ALOG[107] = 104;
			ALOG[108] = 208;
			ALOG[109] = 189;
			ALOG[110] = 103;
			ALOG[111] = 206;
			ALOG[112] = 129;
			ALOG[113] = 31;
			ALOG[114] = 62;
			ALOG[115] = 124;
			ALOG[116] = 248;
			ALOG[117] = 237;
			ALOG[118] = 199;
			ALOG[119] = 147;
			ALOG[120] = 59;
			ALOG[121] = 118;
			ALOG[122] = 236;
			ALOG[123] = 197;
			ALOG[124] = 151;
			ALOG[125] = 51;
			ALOG[126] = 102;
			ALOG[127] = 204;
			ALOG[128] = 133;
			ALOG[129] = 23;
			ALOG[130] = 46;
			ALOG[131] = 92;
			ALOG[132] = 184;
			ALOG[133] = 109;
			ALOG[134] = 218;
			ALOG[135] = 169;
			ALOG[136] = 79;
			ALOG[137] = 158;
			ALOG[138] = 33;
			ALOG[139] = 66;
			ALOG[140] = 132;
			ALOG[141] = 21;
			ALOG[142] = 42;
			ALOG[143] = 84;
			ALOG[144] = 168;
			ALOG[145] = 77;
			ALOG[146] = 154;
			ALOG[147] = 41;
			ALOG[148] = 82;
			ALOG[149] = 164;
			ALOG[150] = 85;
			ALOG[151] = 170;
			ALOG[152] = 73;
			ALOG[153] = 146;
			ALOG[154] = 57;
			ALOG[155] = 114;
			ALOG[156] = 228;
			ALOG[157] = 213;
			ALOG[158] = 183;
			ALOG[159] = 115;
			ALOG[160] = 230;
			ALOG[161] = 209;
			ALOG[162] = 191;
			ALOG[163] = 99;
			ALOG[164] = 198;
			ALOG[165] = 145;
			ALOG[166] = 63;
			ALOG[167] = 126;
			ALOG[168] = 252;
			ALOG[169] = 229;
			ALOG[170] = 215;
			ALOG[171] = 179;
			ALOG[172] = 123;
			ALOG[173] = 246;
			ALOG[174] = 241;
			ALOG[175] = 255;
			ALOG[176] = 227;
			ALOG[177] = 219;
			ALOG[178] = 171;
			ALOG[179] = 75;
			ALOG[180] = 150;
			ALOG[181] = 49;
			ALOG[182] = 98;
			ALOG[183] = 196;
			ALOG[184] = 149;
			ALOG[185] = 55;
			ALOG[186] = 110;
			ALOG[187] = 220;
			ALOG[188] = 165;
			ALOG[189] = 87;
			ALOG[190] = 174;
			ALOG[191] = 65;
			ALOG[192] = 130;
			ALOG[193] = 25;
			ALOG[194] = 50;
			ALOG[195] = 100;
			ALOG[196] = 200;
			ALOG[197] = 141;
			ALOG[198] = 7;
			ALOG[199] = 14;
			ALOG[200] = 28;
			ALOG[201] = 56;
			ALOG[202] = 112;
			ALOG[203] = 224;
			ALOG[204] = 221;
			ALOG[205] = 167;
			ALOG[206] = 83;
			ALOG[207] = 166;
			ALOG[208] = 81;
			ALOG[209] = 162;
			ALOG[210] = 89;
			ALOG[211] = 178;
			ALOG[212] = 121;
			ALOG[213] = 242;
			ALOG[214] = 249;
			ALOG[215] = 239;
			ALOG[216] = 195;
			ALOG[217] = 155;
			ALOG[218] = 43;
			ALOG[219] = 86;
			ALOG[220] = 172;
			ALOG[221] = 69;
			ALOG[222] = 138;
			ALOG[223] = 9;
			ALOG[224] = 18;
			ALOG[225] = 36;
			ALOG[226] = 72;
			ALOG[227] = 144;
			ALOG[228] = 61;
			ALOG[229] = 122;
			ALOG[230] = 244;
			ALOG[231] = 245;
			ALOG[232] = 247;
			ALOG[233] = 243;
			ALOG[234] = 251;
			ALOG[235] = 235;
			ALOG[236] = 203;
			ALOG[237] = 139;
			ALOG[238] = 11;
			ALOG[239] = 22;
			ALOG[240] = 44;
			ALOG[241] = 88;
			ALOG[242] = 176;
			ALOG[243] = 125;
			ALOG[244] = 250;
			ALOG[245] = 233;
			ALOG[246] = 207;
			ALOG[247] = 131;
			ALOG[248] = 27;
			ALOG[249] = 54;
			ALOG[250] = 108;
			ALOG[251] = 216;
			ALOG[252] = 173;
			ALOG[253] = 71;
			ALOG[254] = 142;
			// The powers of α repeat with period 255, so α^255 returns to 1, the same value as
			// ALOG[0]; an exponent of exactly 255 can therefore be looked up without first
			// reducing it modulo 255.
			ALOG[255] = 1;

			// LOG inverts ALOG: for any nonzero byte v, ALOG[LOG[v]] equals v, and every LOG value
			// lies in 0 to 254. Multiplying nonzero elements a and b comes down to ALOG[(LOG[a] +
			// LOG[b]) % 255]; for example 3 times 3 is ALOG[(25 + 25) % 255] = ALOG[50] = 5, which
			// matches (x+1)^2 = x^2+1.
			LOG = new short[256];
			LOG[0] = 0; // 0 is not defined. The entry is useless!
			// 1 is α^0, so its logarithm is 0 even though ALOG[255] also holds 1.
			LOG[1] = 0;
			LOG[2] = 1;
			LOG[3] = 25;
			LOG[4] = 2;
			LOG[5] = 50;
			LOG[6] = 26;
			LOG[7] = 198;
			LOG[8] = 3;
			LOG[9] = 223;
			LOG[10] = 51;
			LOG[11] = 238;
			LOG[12] = 27;
			LOG[13] = 104;
			LOG[14] = 199;
			LOG[15] = 75;
			LOG[16] = 4;
			LOG[17] = 100;
			LOG[18] = 224;
			LOG[19] = 14;
			LOG[20] = 52;
			LOG[21] = 141;
			LOG[22] = 239;
			LOG[23] = 129;
			LOG[24] = 28;
			LOG[25] = 193;
			LOG[26] = 105;
			LOG[27] = 248;
			LOG[28] = 200;
			// Matches ALOG[8] = 29, the first entry produced by reduction.
			LOG[29] = 8;
			LOG[30] = 76;
			LOG[31] = 113;
			LOG[32] = 5;
			LOG[33] = 138;
			LOG[34] = 101;
			LOG[35] = 47;
			LOG[36] = 225;
			LOG[37] = 36;
			LOG[38] = 15;
			LOG[39] = 33;
			LOG[40] = 53;
			LOG[41] = 147;
			LOG[42] = 142;
			LOG[43] = 218;
			LOG[44] = 240;
			LOG[45] = 18;
			LOG[46] = 130;
			LOG[47] = 69;
			LOG[48] = 29;
			LOG[49] = 181;
			LOG[50] = 194;
			LOG[51] = 125;
			LOG[52] = 106;
			LOG[53] = 39;
			LOG[54] = 249;
			LOG[55] = 185;
			LOG[56] = 201;
			LOG[57] = 154;
			LOG[58] = 9;
			LOG[59] = 120;
			LOG[60] = 77;
			LOG[61] = 228;
			LOG[62] = 114;
			LOG[63] = 166;
			LOG[64] = 6;
			LOG[65] = 191;
			LOG[66] = 139;
			LOG[67] = 98;
			LOG[68] = 102;
			LOG[69] = 221;
			LOG[70] = 48;
			LOG[71] = 253;
			LOG[72] = 226;
			LOG[73] = 152;
			LOG[74] = 37;
			LOG[75] = 179;
			LOG[76] = 16;
			LOG[77] = 145;
			LOG[78] = 34;
			LOG[79] = 136;
			LOG[80] = 54;
			LOG[81] = 208;
			LOG[82] = 148;
			LOG[83] = 206;
			LOG[84] = 143;
			LOG[85] = 150;
			LOG[86] = 219;
			LOG[87] = 189;
			LOG[88] = 241;
			LOG[89] = 210;
			LOG[90] = 19;
			LOG[91] = 92;
			LOG[92] = 131;
			LOG[93] = 56;
			LOG[94] = 70;
			LOG[95] = 64;
			LOG[96] = 30;
			LOG[97] = 66;
			LOG[98] = 182;
			LOG[99] = 163;
			LOG[100] = 195;
			LOG[101] = 72;
			LOG[102] = 126;
			LOG[103] = 110;
			LOG[104] = 107;
			LOG[105] = 58;
			LOG[106] = 40;
			LOG[107] = 84;
			LOG[108] = 250;
			LOG[109] = 133;
			LOG[110] = 186;
			LOG[111] = 61;
			LOG[112] = 202;
			LOG[113] = 94;
			LOG[114] = 155;
			LOG[115] = 159;
			LOG[116] = 10;
			LOG[117] = 21;
			LOG[118] = 121;
			LOG[119] = 43;
			LOG[120] = 78;
			LOG[121] = 212;
			LOG[122] = 229;
			LOG[123] = 172;
			LOG[124] = 115;
			LOG[125] = 243;
			LOG[126] = 167;
			LOG[127] = 87;
			LOG[128] = 7;
			LOG[129] = 112;
			LOG[130] = 192;
			LOG[131] = 247;
			LOG[132] = 140;
			LOG[133] = 128;
			LOG[134] = 99;
			LOG[135] = 13;
			LOG[136] = 103;
			LOG[137] = 74;
			LOG[138] = 222;
			LOG[139] = 237;
			LOG[140] = 49;
			LOG[141] = 197;
			LOG[142] = 254;
			LOG[143] = 24;
			LOG[144] = 227;
			LOG[145] = 165;
			LOG[146] = 153;
			LOG[147] = 119;
			LOG[148] = 38;
			LOG[149] = 184;
			LOG[150] = 180;
			LOG[151] = 124;
			LOG[152] = 17;
			LOG[153] = 68;
			LOG[154] = 146;
			LOG[155] = 217;
			LOG[156] = 35;
			LOG[157] = 32;
			LOG[158] = 137;
			LOG[159] = 46;
			LOG[160] = 55;
			LOG[161] = 63;
			LOG[162] = 209;
			LOG[163] = 91;
			LOG[164] = 149;
			LOG[165] = 188;
			LOG[166] = 207;
			LOG[167] = 205;
			LOG[168] = 144;
			LOG[169] = 135;
			LOG[170] = 151;
			LOG[171] = 178;
			LOG[172] = 220;
			LOG[173] = 252;
			LOG[174] = 190;
			LOG[175] = 97;
			LOG[176] = 242;
			LOG[177] = 86;
			LOG[178] = 211;
			LOG[179] = 171;
			LOG[180] = 20;
			LOG[181] = 42;
			LOG[182] = 93;
			LOG[183] = 158;
			LOG[184] = 132;
			LOG[185] = 60;
			LOG[186] = 57;
			LOG[187] = 83;
			LOG[188] = 71;
			LOG[189] = 109;
			LOG[190] = 65;
			LOG[191] = 162;
			LOG[192] = 31;
			LOG[193] = 45;
			LOG[194] = 67;
			LOG[195] = 216;
			LOG[196] = 183;
			LOG[197] = 123;
			LOG[198] = 164;
			LOG[199] = 118;
			LOG[200] = 196;
			LOG[201] = 23;
			LOG[202] = 73;
			LOG[203] = 236;
			LOG[204] = 127;
			LOG[205] = 12;
			LOG[206] = 111;
			LOG[207] = 246;
			LOG[208] = 108;
			LOG[209] = 161;
			LOG[210] = 59;
			LOG[211] = 82;
			LOG[212] = 41;
			LOG[213] = 157;
			LOG[214] = 85;
			LOG[215] = 170;
			LOG[216] = 251;
			LOG[217] = 96;
			LOG[218] = 134;
			LOG[219] = 177;
			LOG[220] = 187;
			LOG[221] = 204;
			LOG[222] = 62;
			LOG[223] = 90;
			LOG[224] = 203;
			LOG[225] = 89;
			LOG[226] = 95;
			LOG[227] = 176;
			LOG[228] = 156;
			LOG[229] = 169;
			LOG[230] = 160;
			LOG[231] = 81;
			LOG[232] = 11;
			LOG[233] = 245;
			LOG[234] = 22;
			LOG[235] = 235;
			LOG[236] = 122;
			LOG[237] = 117;
			LOG[238] = 44;
			LOG[239] = 215;
			LOG[240] = 79;
			LOG[241] = 174;
			LOG[242] = 213;
			LOG[243] = 233;
			LOG[244] = 230;
			LOG[245] = 231;
			LOG[246] = 173;
			LOG[247] = 232;
			LOG[248] = 116;
			LOG[249] = 214;
			LOG[250] = 244;
			LOG[251] = 234;
			LOG[252] = 168;
			LOG[253] = 80;
			LOG[254] = 88;
			LOG[255] = 175;

			// Each GeneratorN holds the coefficients of the monic polynomial (x - α^0)(x -
			// α^1)...(x - α^(N-1)), from the second-highest power down to the constant term, with
			// the leading 1 left out, so the array length equals N. In this field subtraction is
			// XOR, so for N = 2 the product is x^2 + (1 XOR 2)x + 1·2 = x^2 + 3x + 2, giving { 3,
			// 2 }.
			Generator2 = new int[2] { 3, 2 };

			// Reed-Solomon generator polynomials, by number of error correction codewords
			Generator5 = new int[5] { 31, 198, 63, 147, 116 };
			// The first coefficient is the XOR of α^0 through α^(N-1) and the last is α raised to
			// 0+1+...+(N-1); for N = 6 that gives 1^2^4^8^16^32 = 63 and α^15 = ALOG[15] = 38.
			Generator6 = new int[6] { 63, 1, 218, 32, 227, 38 };
			Generator7 = new int[7] { 127, 122, 154, 164, 11, 68, 117 };
			Generator8 = new int[8] { 255, 11, 81, 54, 239, 173, 200, 24 };
			// The first coefficient here is the first one that goes past the plain powers of two:
			// 1^2^...^128 = 255, then 255 XOR ALOG[8] (29) = 226, then 226 XOR ALOG[9] (58) = 216.
			// The constant term is α^45 = ALOG[45] = 193.
			Generator10 = new int[10] { 216, 194, 159, 111, 199, 94, 95, 113, 157, 193 };
			Generator13 = new int[13] { 137, 73, 227, 17, 177, 17, 52, 13, 46, 43, 83, 132, 120 };
			Generator14 = new int[14] { 14, 54, 114, 70, 174, 151, 43, 158, 195, 127, 166, 210, 234, 163 };
			Generator15 = new int[15] { 29, 196, 111, 163, 112, 74, 10, 105, 105, 139, 132, 151, 32, 134, 26 };
			Generator16 = new int[16] { 59, 13, 104, 189, 68, 209, 30, 8, 163, 65, 41, 229, 98, 50, 36, 59 };
			Generator17 = new int[17] { 119, 66, 83, 120, 119, 22, 197, 83, 249, 41, 143, 134, 85, 53, 125, 99, 79 };
			Generator18 = new int[18] { 239, 251, 183, 113, 149, 175, 199, 215, 240, 220, 73, 82, 173, 75, 32, 67, 217, 146 };
			Generator20 = new int[20] { 152, 185, 240, 5, 111, 99, 6, 220, 112, 150, 69, 36, 187, 22, 228, 198, 121, 121, 165, 174 };
			// An initializer spread over several source lines is still a single array; the size in
			// brackets must equal the number of listed values, or compilation fails.
			Generator22 = new int[22] { 89, 179, 131, 176, 182, 244, 19, 189, 69, 40, 28, 137, 29, 123, 67, 253, 86, 218, 230, 26,
				145, 245 };
			Generator24 = new int[24] { 122, 118, 169, 70, 178, 237, 216, 102, 115, 150, 229, 73, 130, 72, 61, 43, 206, 1, 237, 247,
				127, 217, 144, 117 };
			Generator26 = new int[26] { 246, 51, 183, 4, 136, 98, 199, 152, 77, 56, 206, 24, 145, 40, 209, 117, 233, 42, 135, 68,
				70, 144, 146, 77, 43, 94 };
			Generator28 = new int[28] { 252, 9, 28, 13, 18, 251, 208, 150, 103, 174, 100, 41, 167, 12, 247, 56, 117, 119, 233, 127,
				181, 100, 121, 147, 176, 74, 58, 197 };
			Generator30 = new int[30] { 212, 246, 77, 73, 195, 192, 75, 98, 5, 70, 103, 177, 22, 217, 138, 51, 181, 246, 72, 25,
				18, 46, 228, 74, 216, 195, 11, 106, 130, 150 };
			Generator32 = new int[32] { 116, 64, 52, 174, 54, 126, 16, 194, 162, 33, 33, 157, 176, 197, 225, 12, 59, 55, 253, 228,
				148, 47, 179, 185, 24, 138, 253, 20, 142, 55, 172, 88 };
			Generator34 = new int[34] { 206, 60, 154, 113, 6, 117, 208, 90, 26, 113, 31, 25, 177, 132, 99, 51, 105, 183, 122, 22,
				43, 136, 93, 94, 62, 111, 196, 23, 126, 135, 67, 222, 23, 10 };
			Generator36 = new int[36] { 28, 196, 67, 76, 123, 192, 207, 251, 185, 73, 124, 1, 126, 73, 31, 27, 11, 104, 45, 161,
				43, 74, 127, 89, 26, 219, 59, 137, 118, 200, 237, 216, 31, 243, 96, 59 };
			Generator40 = new int[40] { 210, 248, 240, 209, 173, 67, 133, 167, 133, 209, 131, 186, 99, 93, 235, 52, 40, 6, 220, 241,
				72, 13, 215, 128, 255, 156, 49, 62, 254, 212, 35, 99, 51, 218, 101, 180, 247, 40, 156, 38 };
			Generator42 = new int[42] { 108, 136, 69, 244, 3, 45, 158, 245, 1, 8, 105, 176, 69, 65, 103, 107, 244, 29, 165, 52,
				217, 41, 38, 92, 66, 78, 34, 9, 53, 34, 242, 14, 139, 142, 56, 197, 179, 191, 50, 237,
				5, 217 };
			Generator44 = new int[44] { 174, 128, 111, 118, 188, 207, 47, 160, 252, 165, 225, 125, 65, 3, 101, 197, 58, 77, 19, 131,
				2, 11, 238, 120, 84, 222, 18, 102, 199, 62, 153, 99, 20, 50, 155, 41, 221, 229, 74, 46,
				31, 68, 202, 49 };
			Generator46 = new int[46] { 129, 113, 254, 129, 71, 18, 112, 124, 220, 134, 225, 32, 80, 31, 23, 238, 105, 76, 169, 195,
				229, 178, 37, 2, 16, 217, 185, 88, 202, 13, 251, 29, 54, 233, 147, 241, 20, 3, 213, 18,
				119, 112, 9, 90, 211, 38 };
			Generator48 = new int[48] { 61, 3, 200, 46, 178, 154, 185, 143, 216, 223, 53, 68, 44, 111, 171, 161, 159, 197, 124, 45,
				69, 206, 169, 230, 98, 167, 104, 83, 226, 85, 59, 149, 163, 117, 131, 228, 132, 11, 65, 232,
				113, 144, 107, 5, 99, 53, 78, 208 };
			Generator50 = new int[50] { 247, 51, 213, 209, 198, 58, 199, 159, 162, 134, 224, 25, 156, 8, 162, 206, 100, 176, 224, 36,
				159, 135, 157, 230, 102, 162, 46, 230, 176, 239, 176, 15, 60, 181, 87, 157, 31, 190, 151, 47,
				61, 62, 235, 255, 151, 215, 239, 247, 109, 167 };
			Generator52 = new int[52] { 248, 5, 177, 110, 5, 172, 216, 225, 130, 159, 177, 204, 151, 90, 149, 243, 170, 239, 234, 19,
				210, 77, 74, 176, 224, 218, 142, 225, 174, 113, 210, 190, 151, 31, 17, 243, 235, 118, 234, 30,
				177, 175, 53, 176, 28, 172, 34, 39, 22, 142, 248, 10 };
			Generator54 = new int[54] { 196, 6, 56, 127, 89, 69, 31, 117, 159, 190, 193, 5, 11, 149, 54, 36, 68, 105, 162, 43,
				189, 145, 6, 226, 149, 130, 20, 233, 156, 142, 11, 255, 123, 240, 197, 3, 236, 119, 59, 208,
				239, 253, 133, 56, 235, 29, 146, 210, 34, 192, 7, 30, 192, 228 };
			Generator56 = new int[56] { 52, 59, 104, 213, 198, 195, 129, 248, 4, 163, 27, 99, 37, 56, 112, 122, 64, 168, 142, 114,
				169, 81, 215, 162, 205, 66, 204, 42, 98, 54, 219, 241, 174, 24, 116, 214, 22, 149, 34, 151,
				73, 83, 217, 201, 99, 111, 12, 200, 131, 170, 57, 112, 166, 180, 111, 116 };
			Generator58 = new int[58] { 211, 248, 6, 131, 97, 12, 222, 104, 173, 98, 28, 55, 235, 160, 216, 176, 89, 168, 57, 139,
				227, 21, 130, 27, 73, 54, 83, 214, 71, 42, 190, 145, 51, 201, 143, 96, 236, 44, 249, 64,
				23, 43, 48, 77, 204, 218, 83, 233, 237, 48, 212, 161, 115, 42, 243, 51, 82, 197 };
			Generator60 = new int[60] { 104, 132, 6, 205, 58, 21, 125, 141, 72, 141, 86, 193, 178, 34, 86, 59, 24, 49, 204, 64,
				17, 131, 4, 167, 7, 186, 124, 86, 34, 189, 230, 211, 74, 148, 11, 140, 230, 162, 118, 177,
				232, 151, 96, 49, 107, 3, 50, 127, 190, 68, 174, 172, 94, 12, 162, 76, 225, 128, 39, 44 };
			Generator62 = new int[62] { 190, 112, 31, 67, 188, 9, 27, 199, 249, 113, 1, 236, 74, 201, 4, 61, 105, 118, 128, 26,
				169, 120, 125, 199, 94, 30, 9, 225, 101, 5, 94, 206, 50, 152, 121, 102, 49, 156, 69, 237,
				235, 232, 122, 164, 41, 197, 242, 106, 124, 64, 28, 17, 6, 207, 98, 43, 204, 239, 37, 110,
				103, 52 };
			Generator64 = new int[64] { 193, 10, 255, 58, 128, 183, 115, 140, 153, 147, 91, 197, 219, 221, 220, 142, 28, 120, 21, 164,
				147, 6, 204, 40, 230, 182, 14, 121, 48, 143, 77, 228, 81, 85, 43, 162, 16, 195, 163, 35,
				149, 154, 35, 132, 100, 100, 51, 176, 11, 161, 134, 208, 132, 244, 176, 192, 221, 232, 171, 125,
				155, 228, 242, 245 };
			Generator66 = new int[66] { 32, 199, 138, 150, 79, 79, 191, 10, 159, 237, 135, 239, 231, 152, 66, 131, 141, 179, 226, 246,
				190, 158, 171, 153, 206, 226, 34, 212, 101, 249, 229, 141, 226, 128, 238, 57, 60, 206, 203, 106,
				118, 84, 161, 127, 253, 71, 44, 102, 155, 60, 78, 247, 52, 5, 252, 211, 30, 154, 194, 52,
				179, 3, 184, 182, 193, 26 };
			// Generator68 has the highest degree stored, and degrees such as 3, 4, 9, 11 or 12
			// have no array at all. As a check, its constant term is α^(67·68/2) = α^2278, and
			// 2278 mod 255 = 238, with ALOG[238] = 11, the last value listed.
			Generator68 = new int[68] { 131, 115, 9, 39, 18, 182, 60, 94, 223, 230, 157, 142, 119, 85, 107, 34, 174, 167, 109, 20,
				185, 112, 145, 172, 224, 170, 182, 107, 38, 107, 71, 246, 230, 225, 144, 20, 14, 175, 226, 245,
				20, 219, 212, 51, 158, 88, 63, 36, 199, 4, 80, 157, 211, 239, 255, 7, 119, 11, 235, 12,
				34, 149, 204, 8, 32, 29, 99, 11 };

			// 15-bit format information patterns
			QRFormatInfo = new string[32]
			{
				"101010000010010", "101000100100101", "101111001111100", "101101101001011",
				"100010111111001", "100000011001110", "100111110010111", "100101010100000",
				"111011111000100", "111001011110011", "111110110101010", "111100010011101",
				"110011000101111", "110001100011000", "110110001000001", "110100101110110",
				"001011010001001", "001001110111110", "001110011100111", "001100111010000",
				"000011101100010", "000001001010101", "000110100001100", "000100000111011",
				"011010101011111", "011000001101000", "011111100110001", "011101000000110",
				"010010010110100", "010000110000011", "010111011011010", "010101111101101"
			};
			// Uses the same layout as QRFormatInfo: entry i encodes the 5-bit value i as 5 data
			// bits followed by 10 check bits, all XORed with a fixed mask whose first five bits
			// are 10001 here and 10101 in the QR table. For entry 8, the first five characters
			// 11001 XOR 10001 give 01000, which is 8. The QR table's entry 8 checks the same way:
			// 11101 XOR 10101 also gives 01000.
			MicroQRFormatInfo = new string[32]
			{
				"100010001000101", "100000101110010", "100111000101011", "100101100011100",
				"101010110101110", "101000010011001", "101111111000000", "101101011110111",
				"110011110010011", "110001010100100", "110110111111101", "110100011001010",
				"111011001111000", "111001101001111", "111110000010110", "111100100100001",
				"000011011011110", "000001111101001", "000110010110000", "000100110000111",
				"001011100110101", "001001000000010", "001110101011011", "001100001101100",
				"010010100001000", "010000000111111", "010111101100110", "010101001010001",
				"011010011100011", "011000111010100", "011111010001101", "011101110111010"
			};

			// version information for versions 7 to 40
			VersionInfo = new int[34]
			{
				31892, 34236, 39577, 42195, 48118, 51042, 55367, 58893, 63784, 68472,
				70749, 76311, 79154, 84390, 87683, 92361, 96236, 102084, 102881, 110507,
				110734, 117786, 119615, 126325, 127568, 133589, 136944, 141498, 145311, 150283,
				152622, 158308, 161089, 167017
			};

			// alignment pattern table per symbol version
			AlignmentPatterns = new int[44][];
			// Row i describes symbol version i + 1. It holds the total number of alignment
			// patterns, then the count k of centre coordinates, then those k coordinates, which
			// serve for both rows and columns. Version 1 has no alignment patterns, so row 0 holds
			// only the two zero counts.
			AlignmentPatterns[0] = new int[] { 0, 0 };
			// Version 2 has k = 2 coordinates, 6 and 18. Of the k^2 centre combinations, the 3
			// that would overlap finder patterns are dropped, which leaves 1. In every row from 1
			// to 39 the last coordinate is the side length minus 7: version 2 is 17 + 4·2 = 25
			// modules wide, and 25 - 7 = 18.
			AlignmentPatterns[1] = new int[] { 1, 2, 6, 18 };
			AlignmentPatterns[2] = new int[] { 1, 2, 6, 22 };
			AlignmentPatterns[3] = new int[] { 1, 2, 6, 26 };
			AlignmentPatterns[4] = new int[] { 1, 2, 6, 30 };
			AlignmentPatterns[5] = new int[] { 1, 2, 6, 34 };
			// From version 7 on there are 3 coordinates, so 3^2 - 3 = 6 patterns. The first value
			// then grows as 1, 6, 13, 22, 33, 46 while k runs from 2 to 7.
			AlignmentPatterns[6] = new int[] { 6, 3, 6, 22, 38 };
			AlignmentPatterns[7] = new int[] { 6, 3, 6, 24, 42 };
			AlignmentPatterns[8] = new int[] { 6, 3, 6, 26, 46 };
			AlignmentPatterns[9] = new int[] { 6, 3, 6, 28, 50 };
			AlignmentPatterns[10] = new int[] { 6, 3, 6, 30, 54 };
			AlignmentPatterns[11] = new int[] { 6, 3, 6, 32, 58 };
			AlignmentPatterns[12] = new int[] { 6, 3, 6, 34, 62 };
			AlignmentPatterns[13] = new int[] { 13, 4, 6, 26, 46, 66 };
			AlignmentPatterns[14] = new int[] { 13, 4, 6, 26, 48, 70 };
			AlignmentPatterns[15] = new int[] { 13, 4, 6, 26, 50, 74 };
			AlignmentPatterns[16] = new int[] { 13, 4, 6, 30, 54, 78 };
			AlignmentPatterns[17] = new int[] { 13, 4, 6, 30, 56, 82 };
			AlignmentPatterns[18] = new int[] { 13, 4, 6, 30, 58, 86 };
			AlignmentPatterns[19] = new int[] { 13, 4, 6, 34, 62, 90 };
			AlignmentPatterns[20] = new int[] { 22, 5, 6, 28, 50, 72, 94 };
			AlignmentPatterns[21] = new int[] { 22, 5, 6, 26, 50, 74, 98 };
			AlignmentPatterns[22] = new int[] { 22, 5, 6, 30, 54, 78, 102 };
			AlignmentPatterns[23] = new int[] { 22, 5, 6, 28, 54, 80, 106 };
			AlignmentPatterns[24] = new int[] { 22, 5, 6, 32, 58, 84, 110 };
			AlignmentPatterns[25] = new int[] { 22, 5, 6, 30, 58, 86, 114 };
			AlignmentPatterns[26] = new int[] { 22, 5, 6, 34, 62, 90, 118 };
			AlignmentPatterns[27] = new int[] { 33, 6, 6, 26, 50, 74, 98, 122 };
			AlignmentPatterns[28] = new int[] { 33, 6, 6, 30, 54, 78, 102, 126 };
			AlignmentPatterns[29] = new int[] { 33, 6, 6, 26, 52, 78, 104, 130 };
			AlignmentPatterns[30] = new int[] { 33, 6, 6, 30, 56, 82, 108, 134 };
			AlignmentPatterns[31] = new int[] { 33, 6, 6, 34, 60, 86, 112, 138 };
			AlignmentPatterns[32] = new int[] { 33, 6, 6, 30, 58, 86, 114, 142 };
			AlignmentPatterns[33] = new int[] { 33, 6, 6, 34, 62, 90, 118, 146 };
			AlignmentPatterns[34] = new int[] { 46, 7, 6, 30, 54, 78, 102, 126, 150 };
			AlignmentPatterns[35] = new int[] { 46, 7, 6, 24, 50, 76, 102, 128, 154 };
			AlignmentPatterns[36] = new int[] { 46, 7, 6, 28, 54, 80, 106, 132, 158 };
			AlignmentPatterns[37] = new int[] { 46, 7, 6, 32, 58, 84, 110, 136, 162 };
			AlignmentPatterns[38] = new int[] { 46, 7, 6, 26, 54, 82, 110, 138, 166 };
			AlignmentPatterns[39] = new int[] { 46, 7, 6, 30, 58, 86, 114, 142, 170 };
			// Rows 40 to 43 lie past version 40 and, like row 0, hold zero for both counts, so a
			// reader of these rows finds no coordinates to place.
			AlignmentPatterns[40] = new int[] { 0, 0 };
			AlignmentPatterns[41] = new int[] { 0, 0 };
			AlignmentPatterns[42] = new int[] { 0, 0 };
			AlignmentPatterns[43] = new int[] { 0, 0 };
		}
		#endregion
	}
}
