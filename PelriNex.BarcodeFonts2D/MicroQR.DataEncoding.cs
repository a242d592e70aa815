/*
 * Turns a text string into Micro QR and QR data codewords. The text is cut into runs of four
 * character classes (IsNumericChar, IsAlphanumericChar, IsByteChar, IsKanjiByte). Each run becomes
 * a string of '0' and '1' characters, and the whole string is terminated, padded to whole bytes
 * and packed one char per 8 bits. EncodeForMicroQR and EncodeForVersion lower the m1Supported and
 * m2Supported flags and call EncodeData, which reads the shared fields versionIndex and ecLevel,
 * so versionIndex must be set first; EncodeForSmallestSymbol picks a type itself.
 * DivideByGenerator computes check codewords with the field helpers Multiply and Add and the table
 * chosen by SelectGenerator.
 */
namespace PelriNex.BarcodeFonts2D {
public partial class MicroQR : System.IDisposable {
	    /// <summary>
	    /// Clears m1Supported when any character fails IsNumericChar, and clears m2Supported when a
	    /// character fails both IsAlphanumericChar and IsNumericChar. The flags are only ever
	    /// lowered here, never raised.
	    /// </summary>
	    private void EncodeForMicroQR(string data) {
		   {
		      // The (byte) cast keeps only the low 8 bits of each char, so every class test here
		      // and below works on byte values.
		      int index = 0;
		      if (0 < data.Length) do {
			 if (!IsNumericChar((byte) data[index])) m1Supported = 0;
			 if (!IsAlphanumericChar((byte) data[index]) && !IsNumericChar((byte) data[index])) m2Supported = 0;
			 index++;
		      } while (index < data.Length);
		   }
		   // Both overflow flags are cleared before the EncodeData calls that can raise them; when
		   // versionIndex is already fixed, nothing is encoded here and they stay 0.
		   m1ExtraBits = 0;
		   m3ExtraBits = 0;
		   // With no size fixed (versionIndex == -1), the text is encoded once for each of the four
		   // symbol types 40–43, and versionIndex is set around each EncodeData call because
		   // EncodeData reads it. versionIndex is restored to -1 afterwards so that later calls
		   // still see "no size fixed".
		   if (versionIndex == -1) {
		      versionIndex = 40;
		      m1Data = EncodeData(data);
		      versionIndex = 41;
		      m2Data = EncodeData(data);
		      versionIndex = 42;
		      m3Data = EncodeData(data);
		      versionIndex = 43;
		      m4Data = EncodeData(data);
		      versionIndex = -1;
		   }
		}
	    /// <summary>
	    /// Lowers the same flags as EncodeForMicroQR, but here any character failing
	    /// IsAlphanumericChar clears m2Supported, then encodes once for whatever versionIndex
	    /// already holds.
	    /// </summary>
	    private string EncodeForVersion(string data) {
		   {
		      int index = 0;
		      if (0 < data.Length) do {
			 if (!IsNumericChar((byte) data[index])) m1Supported = 0;
			 if (!IsAlphanumericChar((byte) data[index])) m2Supported = 0;
			 index++;
		      } while (index < data.Length);
		   }
		   return EncodeData(data);
		}
    /// <summary>
    /// Gives the mode-indicator bits for a mode number in Micro QR types 40–43; the width grows
    /// from 0 bits in type 40 to 3 bits in type 43, so number 2 in type 43 gives "010", and a
    /// number outside the type's range gives "".
    /// </summary>
    private string ModeIndicator(int number, int symbolType) {
	   if (symbolType == 40) return "";
	   if (symbolType == 41) {
	      if (number == 0) return "0";
	      if (number == 1) return "1";
	      return "";
	   }
	   if (symbolType == 42) {
	      if (number == 0) return "00";
	      if (number == 1) return "01";
	      if (number == 2) return "10";
	      if (number == 3) return "11";
	      return "";
	   }
	   if (symbolType == 43) {
	      if (number == 0) return "000";
	      if (number == 1) return "001";
	      if (number == 2) return "010";
	      if (number == 3) return "011";
	      return "";
	   }
	   return "";
	}
	    private void de(string data) {
		   {
		      int index = 0;
		      if (0 < data.Length) do {
			 char current = data[index];
			 index++;
		      } while (index < data.Length);
		   }
		}
	    /// <summary>
	    /// Reduces value modulo 255 without division: since 256 ≡ 1 (mod 255), adding the high part
	    /// to the low byte keeps the residue. Example: 300 − 255 = 45, folded stays 45; 100 − 255 =
	    /// −155, folded is 101 + (−1) = 100. For a non-negative input the result lies in 0–254.
	    /// </summary>
	    private int Modulo255(int value) {
		   value -= 255;
		   value = (value & 255) + (value >> 8);
		   if (value >= 255) {
		      do {
			 value -= 255;
			 value = (value & 255) + (value >> 8);
		      } while (value >= 255);
		   }
		   return value;
		}
	    /// <summary>
	    /// Multiplies two field elements through the log table LOG and the antilog table ALOG. Zero
	    /// has no logarithm, so either operand being 0 returns 0 without touching the tables.
	    /// </summary>
	    private int Multiply(int first, int second) {
		   if (first != 0 && second != 0) {
		      int sum = LOG[first] + LOG[second];
		      // A single subtraction is enough only while both logs are below fieldModulus, so that
		      // the sum stays under twice the modulus.
		      if (sum >= fieldModulus) sum -= fieldModulus;
		      return ALOG[sum];
		   }
		   return 0;
		}
	    /// <summary>
	    /// codewords holds dataCount data codewords followed by eccCount slots that receive the
	    /// remainder, so the check codewords end up in codewords[dataCount] to codewords[dataCount
	    /// + eccCount − 1].
	    /// </summary>
	    private void DivideByGenerator(int[] codewords, int dataCount, int eccCount) {
		   // The generator table must be chosen before the division, because every step multiplies
		   // by generatorPolynomial.
		   SelectGenerator(eccCount);
		   int inner;
		   int outer;
		   // The check area is zeroed first because the remainder is built up in place across the
		   // data loop.
		   int clearIndex = dataCount;
		   int feedback;
		   int end = eccCount + dataCount;
		   if (dataCount < end) {
		      do codewords[clearIndex++] = 0; while (clearIndex < end);
		   }
		   outer = 0;
		   if (0 < dataCount) {
		      int last;
		      int lastGenerator = eccCount - 1;
		      last = eccCount + dataCount - 1;
		      do {
			 // feedback combines the next data codeword with the leading remainder slot; when it
			 // is 0, every Multiply returns 0 and the step only shifts the remainder one slot
			 // left.
			 feedback = codewords[outer] ^ codewords[dataCount];
			 inner = 0;
			 if (0 < eccCount) {
			    do {
			       codewords[dataCount + inner] = Multiply(feedback, generatorPolynomial[inner]) ^ codewords[dataCount + inner + 1];
			       inner++;
			    } while (inner < eccCount);
			 }
			 // The last slot has no neighbour to shift in, so it ends up holding only feedback
			 // times the final generator coefficient.
			 codewords[last] = Multiply(feedback, generatorPolynomial[lastGenerator]);
			 outer++;
		      } while (outer < dataCount);
		   }
		}
	    /// <summary>
	    /// Field addition is XOR, so it is also subtraction and Add(x, x) is 0.
	    /// </summary>
	    private int Add(int first, int second) {
		   return first ^ second;
		}
	    /// <summary>
	    /// Selects the generator polynomial for the requested number of check codewords. Any count
	    /// not listed keeps the default table Generator68.
	    /// </summary>
	    private void SelectGenerator(int eccCount) {
		   // The default is set first so that every path leaves generatorPolynomial assigned, even
		   // for a count with no branch.
		   generatorPolynomial = Generator68;
		   if (eccCount == 2) generatorPolynomial = Generator2;
		   else if (eccCount == 5) generatorPolynomial = Generator5;
		   else if (eccCount == 6) generatorPolynomial = Generator6;
		   else if (eccCount == 7) generatorPolynomial = Generator7;
		   else if (eccCount == 8) generatorPolynomial = Generator8;
		   else if (eccCount == 10) generatorPolynomial = Generator10;
		   else if (eccCount == 13) generatorPolynomial = Generator13;
		   else if (eccCount == 14) generatorPolynomial = Generator14;
		   else if (eccCount == 15) generatorPolynomial = Generator15;
		   else if (eccCount == 16) generatorPolynomial = Generator16;
		   else if (eccCount == 17) generatorPolynomial = Generator17;
		   else if (eccCount == 18) generatorPolynomial = Generator18;
		   else if (eccCount == 20) generatorPolynomial = Generator20;
		   else if (eccCount == 22) generatorPolynomial = Generator22;
		   else if (eccCount == 24) generatorPolynomial = Generator24;
		   else if (eccCount == 26) generatorPolynomial = Generator26;
		   else if (eccCount == 28) generatorPolynomial = Generator28;
		   else if (eccCount == 30) generatorPolynomial = Generator30;
		   else if (eccCount == 32) generatorPolynomial = Generator32;
		   else if (eccCount == 34) generatorPolynomial = Generator34;
		   else if (eccCount == 36) generatorPolynomial = Generator36;
		   else if (eccCount == 40) generatorPolynomial = Generator40;
		   else if (eccCount == 42) generatorPolynomial = Generator42;
		   else if (eccCount == 44) generatorPolynomial = Generator44;
		   else if (eccCount == 46) generatorPolynomial = Generator46;
		   else if (eccCount == 48) generatorPolynomial = Generator48;
		   else if (eccCount == 50) generatorPolynomial = Generator50;
		   else if (eccCount == 52) generatorPolynomial = Generator52;
		   else if (eccCount == 54) generatorPolynomial = Generator54;
		   else if (eccCount == 56) generatorPolynomial = Generator56;
		   else if (eccCount == 58) generatorPolynomial = Generator58;
		   else if (eccCount == 60) generatorPolynomial = Generator60;
		   else if (eccCount == 62) generatorPolynomial = Generator62;
		   else if (eccCount == 64) generatorPolynomial = Generator64;
		   else if (eccCount == 66) generatorPolynomial = Generator66;
		   else if (eccCount == 68) generatorPolynomial = Generator68;
		}
	    /// <summary>
	    /// Returns 1 when a byte in 128–159 or 224–255 has at least one character after it, else 0.
	    /// A matching byte in the last position does not count, so "A" followed by byte 129 as the
	    /// final character returns 0.
	    /// </summary>
	    private int HasDoubleByteChar(string data) {
		   {
		      int index = 0;
		      if (0 < data.Length) do {
			 // Masking with 255 keeps the low 8 bits, as the (byte) casts elsewhere do.
			 int code = data[index] & 255;
			 if ((code >= 128 && code <= 159 || code >= 224 && code <= 255) && index + 1 < data.Length) return 1;
			 index++;
		      } while (index < data.Length);
		   }
		   return 0;
		}
	    /// <summary>
	    /// Splits the text into runs and appends each run's bits to one string. The modes are 0 for
	    /// the IsNumericChar class (EncodeNumeric), 1 for the IsAlphanumericChar class
	    /// (EncodeAlphanumeric), 2 for the IsByteChar class (EncodeByte) and 3 for IsKanjiByte
	    /// (EncodeKanji). versionIndex must hold the symbol type 40–43. data must be non-empty,
	    /// since data[0] is read unconditionally.
	    /// </summary>
	    private string EncodeData(string data) {
		   string bits = "";
		   string segment = "";
		   string chunk = "";
		   int mode = 0;
		   int pos;
		   string result;
		   char ch;
		   // The start mode is chosen by looking at the first run. runEnd ends up as the index of
		   // the first non-numeric character, or 0 when the whole text is numeric, in which case
		   // mode stays 0. Example: two digits then an IsByteChar character gives runEnd 2, below
		   // 4, so mode 2.
		   if (IsNumericChar((byte) data[0])) {
		      int runEnd = 0;
		      int scan = 0;
		      if (0 < data.Length) do {
			 // The break at the top of the next pass stops the scan at the first failing
			 // character, so later characters cannot overwrite runEnd.
			 if (runEnd != 0) break;
			 if (!IsNumericChar((byte) data[scan])) runEnd = scan;
			 scan++;
		      } while (scan < data.Length);
		      if (runEnd > 0) {
			 // An IsNumericChar run shorter than 4 characters followed by an IsByteChar character
			 // starts in mode 2. A run shorter than 6 followed by an IsAlphanumericChar character
			 // starts in mode 1. Otherwise the text starts in mode 0.
			 if (runEnd < 4 && IsByteChar((byte) data[runEnd])) mode = 2;
			 else if (runEnd < 6 && IsAlphanumericChar((byte) data[runEnd])) mode = 1;
		      }
		   } else if (IsAlphanumericChar((byte) data[0])) {
		      mode = 1;
		      int runEnd = 0;
		      int scan = 0;
		      if (0 < data.Length) do {
			 if (runEnd != 0) break;
			 if (!IsAlphanumericChar((byte) data[scan])) runEnd = scan;
			 scan++;
		      } while (scan < data.Length);
		      // An IsAlphanumericChar run of 1 to 5 characters followed by an IsByteChar character
		      // starts in mode 2. The lower bound also rejects runEnd == 0.
		      if (runEnd >= 1 && runEnd <= 5 && IsByteChar((byte) data[runEnd])) mode = 2;
		   } else mode = IsByteChar((byte) data[0]) ? 2 : 3;
		   // Each pass either appends data[pos] to segment, or flushes segment with the current
		   // mode's encoder, switches mode and steps pos back by one so that the pos++ at the
		   // bottom revisits the same character in the new mode. The order of the class tests in
		   // each branch decides which class a character that passes several tests falls into.
		   pos = 0;
		   if (0 < data.Length) {
		      do {
			 if (mode == 3) {
			    // Mode 3 takes the run of whole lead-and-trail pairs, then mode 2 reads the next
			    // character again and switches on from there.
			    int runEnd = pos;
			    while (runEnd + 1 < data.Length && IsKanjiByte((byte) data[runEnd])) runEnd += 2;
			    // Mode 3 writes straight to bits, not to segment. runEnd moves in steps of 2 and
			    // tests only lead positions: with pos 3, leads at 3 and 5 and length 8, runEnd
			    // goes 3, 5, 7 and stops, taking 4 characters.
			    if (runEnd > pos) bits = bits.Insert(bits.Length, EncodeKanji(data.Substring(pos, runEnd - pos)));
			    mode = 2;
			    // pos = runEnd − 1 makes the pos++ land on runEnd; if no pair was taken, the same
			    // character is read again in mode 2.
			    pos = runEnd - 1;
			 } else if (mode == 2) {
			    // A lead byte as the last character has no trail byte, so it is taken as a byte.
			    if (IsByteChar((byte) data[pos]) || pos + 1 == data.Length) segment = segment.Insert(segment.Length, data.Substring(pos, 1));
			    else if (IsKanjiByte((byte) data[pos])) {
			       // The pending byte segment is flushed before the switch so runs stay in text
			       // order.
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeByte(segment));
			       segment = "";
			       mode = 3;
			       pos--;
			    } else if (IsNumericChar((byte) data[pos])) {
			       int runEnd = 0;
			       int scan = pos;
			       if (pos < data.Length) {
				  do {
				     if (runEnd != 0) break;
				     if (!IsNumericChar((byte) data[scan])) runEnd = scan;
				     scan++;
				  } while (scan < data.Length);
			       }
			       // A scan that never meets a non-numeric character leaves runEnd 0, so the run
			       // reaches the end of the text. Example: pos 4 in a text of 12 digits gives a
			       // run of 8, which passes the 6 threshold.
			       if (runEnd == 0) runEnd = data.Length;
			       // Inside mode 2, only an IsNumericChar run of at least 6 characters is worth a
			       // switch to mode 0. A shorter run is kept in the current segment.
			       if (runEnd > 0 && runEnd - pos >= 6) {
				  if (segment != "") bits = bits.Insert(bits.Length, EncodeByte(segment));
				  segment = "";
				  mode = 0;
				  pos--;
			       } else {
				  if (runEnd == 0) runEnd = data.Length;
				  // A short digit run is appended to the byte segment in one step, and pos jumps
				  // to its last digit. Example: pos 2 and runEnd 5 append three digits and leave
				  // pos 4, so the next pass reads index 5.
				  segment = segment.Insert(segment.Length, data.Substring(pos, runEnd - pos));
				  pos = runEnd - 1;
			       }
			    } else if (IsAlphanumericChar((byte) data[pos])) {
			       int runEnd = 0;
			       int scan = pos;
			       if (pos < data.Length) {
				  do {
				     if (runEnd != 0) break;
				     if (!IsAlphanumericChar((byte) data[scan])) runEnd = scan;
				     scan++;
				  } while (scan < data.Length);
			       }
			       if (runEnd == 0) runEnd = data.Length;
			       // Inside mode 2, an IsAlphanumericChar run needs at least 11 characters before
			       // switching to mode 1.
			       if (runEnd > 0 && runEnd - pos >= 11) {
				  if (segment != "") bits = bits.Insert(bits.Length, EncodeByte(segment));
				  segment = "";
				  mode = 1;
				  pos--;
			       } else {
				  if (runEnd == 0) runEnd = data.Length;
				  // As with digits, a short alphanumeric run joins the byte segment whole and pos
				  // skips to its end.
				  segment = segment.Insert(segment.Length, data.Substring(pos, runEnd - pos));
				  pos = runEnd - 1;
			       }
			    }
			 } else if (mode == 1) {
			    // In mode 1, a character that passes none of the four tests is not appended and is
			    // passed over.
			    if (IsAlphanumericChar((byte) data[pos])) segment = segment.Insert(segment.Length, data.Substring(pos, 1));
			    else if (IsKanjiByte((byte) data[pos])) {
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeAlphanumeric(segment));
			       segment = "";
			       mode = 3;
			       pos--;
			    } else if (IsByteChar((byte) data[pos])) {
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeAlphanumeric(segment));
			       segment = "";
			       mode = 2;
			       pos--;
			    } else if (IsNumericChar((byte) data[pos])) {
			       // The run is scanned again at each digit; a later scan starts further in, so a
			       // run that was under 13 stays under and its digits all stay in the alphanumeric
			       // segment.
			       int runEnd = 0;
			       int scan = pos;
			       if (pos < data.Length) {
				  do {
				     if (runEnd != 0) break;
				     if (!IsNumericChar((byte) data[scan])) runEnd = scan;
				     scan++;
				  } while (scan < data.Length);
			       }
			       if (runEnd == 0) runEnd = data.Length;
			       // Inside mode 1, an IsNumericChar run needs at least 13 characters before
			       // switching to mode 0. A shorter run is added one character at a time.
			       if (runEnd > 0 && runEnd - pos >= 13) {
				  if (segment != "") bits = bits.Insert(bits.Length, EncodeAlphanumeric(segment));
				  segment = "";
				  mode = 0;
				  pos--;
			       } else segment = segment.Insert(segment.Length, data.Substring(pos, 1));
			    }
			 } else if (mode == 0) {
			    // In mode 0, as in mode 1, a character matching none of the tests is passed over
			    // without being encoded.
			    if (IsNumericChar((byte) data[pos])) segment = segment.Insert(segment.Length, data.Substring(pos, 1));
			    else if (IsKanjiByte((byte) data[pos])) {
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeNumeric(segment));
			       segment = "";
			       mode = 3;
			       pos--;
			    } else if (IsByteChar((byte) data[pos])) {
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeNumeric(segment));
			       segment = "";
			       mode = 2;
			       pos--;
			    } else if (IsAlphanumericChar((byte) data[pos])) {
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeNumeric(segment));
			       segment = "";
			       mode = 1;
			       pos--;
			    }
			 }
			 pos++;
		      } while (pos < data.Length);
		   }
		   // The loop leaves the last segment pending, so it is flushed here with the encoder of
		   // the mode that was active at the end.
		   switch (mode) {
		   case 3:
		      if (segment != "") bits = bits.Insert(bits.Length, EncodeKanji(segment));
		      break;
		   case 2:
		      if (segment != "") bits = bits.Insert(bits.Length, EncodeByte(segment));
		      break;
		   case 1:
		      if (segment != "") bits = bits.Insert(bits.Length, EncodeAlphanumeric(segment));
		      break;
		   case 0:
		      if (segment != "") bits = bits.Insert(bits.Length, EncodeNumeric(segment));
		      break;
		   }
		   // Types 40 and 42 end in a half codeword, so their bit capacity is data codewords × 8 −
		   // 4. Example: 5 total and 2 check codewords give 3 × 8 − 4 = 20 bits.
		   if (versionIndex == 40 || versionIndex == 42) {
		      MicroQR.QRSymbolAttributes entry = versionTable[versionIndex][ecLevel];
		      int capacity = ((entry.TotalCodewords - entry.RSCodewords) * 8 - 4);
		      if (bits.Length > capacity) {
			 // m1ExtraBits or m3ExtraBits records that the encoded bits overflow a type 40 or type
			 // 42 symbol. The bits are still returned.
			 if (versionIndex == 40) m1ExtraBits = 1;
			 else if (versionIndex == 42) m3ExtraBits = 1;
		      }
		   }
		   // A terminator of zeros is appended only when there is room, cut short so the capacity
		   // is not passed: at most 3 bits for type 40, 5 for 41, 7 for 42 and 9 for 43. Example
		   // for type 41 with 3 data codewords: 22 bits need 2 more to reach 24, so "00" is added;
		   // 24 or more bits get nothing.
		   if (versionIndex == 40) {
		      int length = bits.Length;
		      MicroQR.QRSymbolAttributes entry = versionTable[40][ecLevel];
		      int codewords = (entry.TotalCodewords - entry.RSCodewords);
		      if (length < codewords * 8 - 4) {
			 if (bits.Length + 1 == codewords * 8 - 4) bits = bits.Insert(bits.Length, "0");
			 else if (bits.Length + 2 == codewords * 8 - 4) bits = bits.Insert(bits.Length, "00");
			 else bits = bits.Insert(bits.Length, "000");
		      }
		   } else if (versionIndex == 41) {
		      int length = bits.Length;
		      MicroQR.QRSymbolAttributes entry = versionTable[41][ecLevel];
		      int codewords = (entry.TotalCodewords - entry.RSCodewords);
		      if (length < codewords * 8) {
			 if (bits.Length + 1 == codewords * 8) bits = bits.Insert(bits.Length, "0");
			 else if (bits.Length + 2 == codewords * 8) bits = bits.Insert(bits.Length, "00");
			 else if (bits.Length + 3 == codewords * 8) bits = bits.Insert(bits.Length, "000");
			 else if (bits.Length + 4 == codewords * 8) bits = bits.Insert(bits.Length, "0000");
			 else bits = bits.Insert(bits.Length, "00000");
		      }
		   } else if (versionIndex == 42) {
		      int length = bits.Length;
		      MicroQR.QRSymbolAttributes entry = versionTable[42][ecLevel];
		      int codewords = (entry.TotalCodewords - entry.RSCodewords);
		      if (length < codewords * 8 - 4) {
			 if (bits.Length + 1 == codewords * 8 - 4) bits = bits.Insert(bits.Length, "0");
			 else if (bits.Length + 2 == codewords * 8 - 4) bits = bits.Insert(bits.Length, "00");
			 else if (bits.Length + 3 == codewords * 8 - 4) bits = bits.Insert(bits.Length, "000");
			 else if (bits.Length + 4 == codewords * 8 - 4) bits = bits.Insert(bits.Length, "0000");
			 else if (bits.Length + 5 == codewords * 8 - 4) bits = bits.Insert(bits.Length, "00000");
			 else if (bits.Length + 6 == codewords * 8 - 4) bits = bits.Insert(bits.Length, "000000");
			 else bits = bits.Insert(bits.Length, "0000000");
		      }
		   } else if (versionIndex == 43) {
		      int length = bits.Length;
		      MicroQR.QRSymbolAttributes entry = versionTable[43][ecLevel];
		      int codewords = (entry.TotalCodewords - entry.RSCodewords);
		      if (length < codewords * 8) {
			 if (bits.Length + 1 == codewords * 8) bits = bits.Insert(bits.Length, "0");
			 else if (bits.Length + 2 == codewords * 8) bits = bits.Insert(bits.Length, "00");
			 else if (bits.Length + 3 == codewords * 8) bits = bits.Insert(bits.Length, "000");
			 else if (bits.Length + 4 == codewords * 8) bits = bits.Insert(bits.Length, "0000");
			 else if (bits.Length + 5 == codewords * 8) bits = bits.Insert(bits.Length, "00000");
			 else if (bits.Length + 6 == codewords * 8) bits = bits.Insert(bits.Length, "000000");
			 else if (bits.Length + 7 == codewords * 8) bits = bits.Insert(bits.Length, "0000000");
			 else if (bits.Length + 8 == codewords * 8) bits = bits.Insert(bits.Length, "00000000");
			 else bits = bits.Insert(bits.Length, "000000000");
		      }
		   } else if (versionIndex < 40) {
		      MicroQR.QRSymbolAttributes entry = versionTable[versionIndex][ecLevel];
		      // QR versions take a terminator of up to 4 zeros, cut short at the capacity.
		      int room = (entry.TotalCodewords - entry.RSCodewords) * 8 - bits.Length;
		      if (room > 0) bits = bits.Insert(bits.Length, PadString("", System.Math.Min(room, 4), 1, "0"));
		   }
		   // The bits are filled out to a multiple of 8 so they split into whole codewords.
		   // Example: 21 bits take 3 more and become 24.
		   if (bits.Length % 8 != 0) {
		      chunk = PadString("", 8 - bits.Length % 8, 1, "0");
		      bits = bits.Insert(bits.Length, chunk);
		   }
		   // result holds one char per 8 bits, so it can be shorter than the symbol's data
		   // codeword count; here no further codewords are added to reach that count.
		   result = "";
		   int offset = 0;
		   if (0 < bits.Length) {
		      do {
			 chunk = bits.Substring(offset, 8);
			 // Each 8-bit group becomes one character whose code is the value that BinaryToInt
			 // returns.
			 ch = (char) BinaryToInt(chunk);
			 result = result.Insert(result.Length, System.Convert.ToString(ch));
			 offset += 8;
		      } while (offset < bits.Length);
		   }
		   int index = 0;
		   if (0 < result.Length) do {
		      char current = result[index];
		      index++;
		   } while (index < result.Length);
		   return result;
		}
	    /// <summary>
	    /// Same segmentation as EncodeData, but instead of using versionIndex it picks the smallest
	    /// type from 40 upward whose capacity the bits fit.
	    /// </summary>
	    private string EncodeForSmallestSymbol(string data) {
		   string bits = "";
		   string segment = "";
		   string chunk = "";
		   int mode = 0;
		   int done;
		   int pos;
		   string result;
		   char ch;
		   // The run encoders still read versionIndex for their headers, so the bits built here
		   // follow whatever versionIndex holds when this method is called.
		   if (IsNumericChar((byte) data[0])) {
		      int runEnd = 0;
		      int scan = 0;
		      if (0 < data.Length) do {
			 if (runEnd != 0) break;
			 if (!IsNumericChar((byte) data[scan])) runEnd = scan;
			 scan++;
		      } while (scan < data.Length);
		      if (runEnd > 0) {
			 if (runEnd < 4 && IsByteChar((byte) data[runEnd])) mode = 2;
			 else if (runEnd < 6 && IsAlphanumericChar((byte) data[runEnd])) mode = 1;
		      }
		   } else if (IsAlphanumericChar((byte) data[0])) {
		      mode = 1;
		      int runEnd = 0;
		      int scan = 0;
		      if (0 < data.Length) do {
			 if (runEnd != 0) break;
			 if (!IsAlphanumericChar((byte) data[scan])) runEnd = scan;
			 scan++;
		      } while (scan < data.Length);
		      if (runEnd >= 1 && runEnd <= 5 && IsByteChar((byte) data[runEnd])) mode = 2;
		   } else mode = IsByteChar((byte) data[0]) ? 2 : 3;
		   pos = 0;
		   if (0 < data.Length) {
		      do {
			 if (mode == 3) {
			    int runEnd = pos;
			    while (runEnd + 1 < data.Length && IsKanjiByte((byte) data[runEnd])) runEnd += 2;
			    if (runEnd > pos) bits = bits.Insert(bits.Length, EncodeKanji(data.Substring(pos, runEnd - pos)));
			    mode = 2;
			    pos = runEnd - 1;
			 } else if (mode == 2) {
			    if (IsByteChar((byte) data[pos]) || pos + 1 == data.Length) segment = segment.Insert(segment.Length, data.Substring(pos, 1));
			    else if (IsKanjiByte((byte) data[pos])) {
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeByte(segment));
			       segment = "";
			       mode = 3;
			       pos--;
			    } else if (IsNumericChar((byte) data[pos])) {
			       int runEnd = 0;
			       int scan = pos;
			       if (pos < data.Length) {
				  do {
				     if (runEnd != 0) break;
				     if (!IsNumericChar((byte) data[scan])) runEnd = scan;
				     scan++;
				  } while (scan < data.Length);
			       }
			       if (runEnd == 0) runEnd = data.Length;
			       if (runEnd > 0 && runEnd - pos >= 6) {
				  if (segment != "") bits = bits.Insert(bits.Length, EncodeByte(segment));
				  segment = "";
				  mode = 0;
				  pos--;
			       } else {
				  if (runEnd == 0) runEnd = data.Length;
				  segment = segment.Insert(segment.Length, data.Substring(pos, runEnd - pos));
				  pos = runEnd - 1;
			       }
			    } else if (IsAlphanumericChar((byte) data[pos])) {
			       int runEnd = 0;
			       int scan = pos;
			       if (pos < data.Length) {
				  do {
				     if (runEnd != 0) break;
				     if (!IsAlphanumericChar((byte) data[scan])) runEnd = scan;
				     scan++;
				  } while (scan < data.Length);
			       }
			       if (runEnd == 0) runEnd = data.Length;
			       if (runEnd > 0 && runEnd - pos >= 11) {
				  if (segment != "") bits = bits.Insert(bits.Length, EncodeByte(segment));
				  segment = "";
				  mode = 1;
				  pos--;
			       } else {
				  if (runEnd == 0) runEnd = data.Length;
				  segment = segment.Insert(segment.Length, data.Substring(pos, runEnd - pos));
				  pos = runEnd - 1;
			       }
			    }
			 } else if (mode == 1) {
			    if (IsAlphanumericChar((byte) data[pos])) segment = segment.Insert(segment.Length, data.Substring(pos, 1));
			    else if (IsKanjiByte((byte) data[pos])) {
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeAlphanumeric(segment));
			       segment = "";
			       mode = 3;
			       pos--;
			    } else if (IsByteChar((byte) data[pos])) {
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeAlphanumeric(segment));
			       segment = "";
			       mode = 2;
			       pos--;
			    } else if (IsNumericChar((byte) data[pos])) {
			       int runEnd = 0;
			       int scan = pos;
			       if (pos < data.Length) {
				  do {
				     if (runEnd != 0) break;
				     if (!IsNumericChar((byte) data[scan])) runEnd = scan;
				     scan++;
				  } while (scan < data.Length);
			       }
			       if (runEnd == 0) runEnd = data.Length;
			       if (runEnd > 0 && runEnd - pos >= 13) {
				  if (segment != "") bits = bits.Insert(bits.Length, EncodeAlphanumeric(segment));
				  segment = "";
				  mode = 0;
				  pos--;
			       } else segment = segment.Insert(segment.Length, data.Substring(pos, 1));
			    }
			 } else if (mode == 0) {
			    if (IsNumericChar((byte) data[pos])) segment = segment.Insert(segment.Length, data.Substring(pos, 1));
			    else if (IsKanjiByte((byte) data[pos])) {
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeNumeric(segment));
			       segment = "";
			       mode = 3;
			       pos--;
			    } else if (IsByteChar((byte) data[pos])) {
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeNumeric(segment));
			       segment = "";
			       mode = 2;
			       pos--;
			    } else if (IsAlphanumericChar((byte) data[pos])) {
			       if (segment != "") bits = bits.Insert(bits.Length, EncodeNumeric(segment));
			       segment = "";
			       mode = 1;
			       pos--;
			    }
			 }
			 pos++;
		      } while (pos < data.Length);
		   }
		   switch (mode) {
		   case 3:
		      if (segment != "") bits = bits.Insert(bits.Length, EncodeKanji(segment));
		      break;
		   case 2:
		      if (segment != "") bits = bits.Insert(bits.Length, EncodeByte(segment));
		      break;
		   case 1:
		      if (segment != "") bits = bits.Insert(bits.Length, EncodeAlphanumeric(segment));
		      break;
		   case 0:
		      if (segment != "") bits = bits.Insert(bits.Length, EncodeNumeric(segment));
		      break;
		   }
		   // Tries types 40 to 43 in order. The first type whose capacity the bits are below gets
		   // its terminator, and an exact fit is accepted with no terminator. If no type fits, the
		   // bits are packed as they are. The break at the top means symbolType still goes up once
		   // after a match, with no effect.
		   done = 0;
		   int symbolType = 40;
		   do {
		      if (done != 0) break;
		      MicroQR.QRSymbolAttributes entry = versionTable[symbolType][ecLevel];
		      int capacity = entry.TotalCodewords - entry.RSCodewords;
		      // Types 40 and 42 end in a half codeword, so they hold 4 bits fewer.
		      int half = (symbolType == 40 || symbolType == 42) ? 4 : 0;
		      if (bits.Length < capacity * 8 - half) {
			 if (symbolType == 40) {
			    if (bits.Length + 1 == capacity * 8 - 4) bits = bits.Insert(bits.Length, "0");
			    else if (bits.Length + 2 == capacity * 8 - 4) bits = bits.Insert(bits.Length, "00");
			    else bits = bits.Insert(bits.Length, "000");
			    done = 1;
			 } else if (symbolType == 41) {
			    if (bits.Length + 1 == capacity * 8) bits = bits.Insert(bits.Length, "0");
			    else if (bits.Length + 2 == capacity * 8) bits = bits.Insert(bits.Length, "00");
			    else if (bits.Length + 3 == capacity * 8) bits = bits.Insert(bits.Length, "000");
			    else if (bits.Length + 4 == capacity * 8) bits = bits.Insert(bits.Length, "0000");
			    else bits = bits.Insert(bits.Length, "00000");
			    done = 1;
			 } else if (symbolType == 42) {
			    if (bits.Length + 1 == capacity * 8 - 4) bits = bits.Insert(bits.Length, "0");
			    else if (bits.Length + 2 == capacity * 8 - 4) bits = bits.Insert(bits.Length, "00");
			    else if (bits.Length + 3 == capacity * 8 - 4) bits = bits.Insert(bits.Length, "000");
			    else if (bits.Length + 4 == capacity * 8 - 4) bits = bits.Insert(bits.Length, "0000");
			    else if (bits.Length + 5 == capacity * 8 - 4) bits = bits.Insert(bits.Length, "00000");
			    else if (bits.Length + 6 == capacity * 8 - 4) bits = bits.Insert(bits.Length, "000000");
			    else bits = bits.Insert(bits.Length, "0000000");
			    done = 1;
			 } else if (symbolType == 43) {
			    if (bits.Length + 1 == capacity * 8) bits = bits.Insert(bits.Length, "0");
			    else if (bits.Length + 2 == capacity * 8) bits = bits.Insert(bits.Length, "00");
			    else if (bits.Length + 3 == capacity * 8) bits = bits.Insert(bits.Length, "000");
			    else if (bits.Length + 4 == capacity * 8) bits = bits.Insert(bits.Length, "0000");
			    else if (bits.Length + 5 == capacity * 8) bits = bits.Insert(bits.Length, "00000");
			    else if (bits.Length + 6 == capacity * 8) bits = bits.Insert(bits.Length, "000000");
			    else if (bits.Length + 7 == capacity * 8) bits = bits.Insert(bits.Length, "0000000");
			    else if (bits.Length + 8 == capacity * 8) bits = bits.Insert(bits.Length, "00000000");
			    else bits = bits.Insert(bits.Length, "000000000");
			    done = 1;
			 }
		      } else if (bits.Length == capacity * 8 - half) done = 1;
		      symbolType++;
		   } while (symbolType < 44);
		   if (bits.Length % 8 != 0) {
		      chunk = PadString("", 8 - bits.Length % 8, 1, "0");
		      bits = bits.Insert(bits.Length, chunk);
		   }
		   result = "";
		   int offset = 0;
		   if (0 < bits.Length) {
		      do {
			 chunk = bits.Substring(offset, 8);
			 ch = (char) BinaryToInt(chunk);
			 result = result.Insert(result.Length, System.Convert.ToString(ch));
			 offset += 8;
		      } while (offset < bits.Length);
		   }
		   int index = 0;
		   if (0 < result.Length) do {
		      char current = result[index];
		      index++;
		   } while (index < result.Length);
		   return result;
		}
	    /// <summary>
	    /// Encodes a run in mode 0. For types 40–43, it writes the mode indicator and then the
	    /// count of characters produced by AppendMicroCountBits.
	    /// </summary>
	    private string EncodeNumeric(string data) {
		   string bits;
		   string countBits;
		   int mask;
		   int index;
		   int bit;
		   bits = "";
		   int length = data.Length;
		   // The micro header matches ModeIndicator(0, versionIndex), followed by the count field
		   // from AppendMicroCountBits.
		   if (versionIndex >= 40 && versionIndex <= 43) {
		      string modeIndicator;
		      if (versionIndex == 40) modeIndicator = "";
		      else if (versionIndex == 41) modeIndicator = "0";
		      else if (versionIndex == 42) modeIndicator = "00";
		      else if (versionIndex == 43) modeIndicator = "000";
		      else modeIndicator = "";
		      bits = bits.Insert(bits.Length, modeIndicator);
		      countBits = AppendMicroCountBits(0, length, "");
		      bits = bits.Insert(bits.Length, countBits);
		   } else {
		      // For other values of versionIndex, the length is written in a width set by the mask:
		      // 10 bits below 9, 12 bits below 26, and 14 bits above that.
		      bits = bits.Insert(bits.Length, "0001");
		      string lengthBits = "";
		      if (versionIndex < 9) mask = 512;
		      else if (versionIndex < 26) mask = 2048;
		      else mask = 8192;
		      for (; mask != 0; mask >>= 1) {
			 if ((mask & length) != 0) lengthBits = lengthBits.Insert(lengthBits.Length, "1");
			 else lengthBits = lengthBits.Insert(lengthBits.Length, "0");
		      }
		      bits = bits.Insert(bits.Length, lengthBits);
		   }
		   // Digits go in groups of three, each written as a 10-bit value; a final group of 1 or 2
		   // digits takes 4 or 7 bits. Example "12345": "123" gives 0001111011, and "45" gives
		   // 0000101101 cut to its last 7 bits, 0101101. Empty data produces only the header.
		   index = 0;
		   if (0 < length) {
		      for (int remaining = length; index < length; remaining -= 3) {
			 string groupOut = "";
			 // int.Parse throws FormatException on text that is not a number, so data is expected
			 // to hold digits only.
			 string key = ((remaining < 3) ? data.Substring(index) : data.Substring(index, 3));
			 int value = int.Parse(key);
			 string valueBits = "";
			 for (bit = 512; bit != 0; bit >>= 1) {
			    if ((bit & value) != 0) valueBits = valueBits.Insert(valueBits.Length, "1");
			    else valueBits = valueBits.Insert(valueBits.Length, "0");
			 }
			 if (remaining < 3) {
			    // When fewer than 3 digits remain, length mod 3 equals the number left, so rest is
			    // 1 or 2 here.
			    int rest = length - length / 3 * 3;
			    if (rest == 1) groupOut = groupOut.Insert(groupOut.Length, valueBits.Substring(6, 4));
			    else if (rest == 2) groupOut = groupOut.Insert(groupOut.Length, valueBits.Substring(3, 7));
			    else groupOut = valueBits;
			 } else groupOut = valueBits;
			 bits = bits.Insert(bits.Length, groupOut);
			 index += 3;
		      }
		   }
		   return bits;
		}
    }
}
