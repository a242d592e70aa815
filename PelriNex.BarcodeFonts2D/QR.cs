/*
 * Builds a QR symbol from a message in two phases. The constructors call Setup, which encodes the
 * message, picks the smallest version that holds it, allocates the module matrices, pads the data
 * and appends error correction codewords block by block. Encode then relies on the codewords,
 * matrices and flags that Setup left: it places the data, applies a mask, adds version and format
 * information and fills the output string. Verify is independent of that state and checks or
 * filters characters by their low byte.
 */
using System;

namespace PelriNex.BarcodeFonts2D
{
    /// <summary>
    /// The QR class can encode Quick Response codes.
    /// </summary>

    public partial class QR : IDisposable
    {

  private static short[] ALOG;
  private static short[] LOG;
  private static int[] Generator7;
  private static int[] Generator10;
  private static int[] Generator13;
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
  private static string[] FormatInfo;
  private static int[] VersionInfo;
  private static int[][] AlignmentPatterns;
  /// <summary>
  /// Set to 1 by Setup when no version can hold the encoded data; Encode then returns an empty
  /// string and LengthExceeded reports 1.
  /// </summary>
  private int lengthExceededFlag;
  private int moduleColumns;
  private int moduleRows;
  private int matricesAllocated;
  /// <summary>
  /// Sized Width times Height of the chosen entry in Setup; after masking in Encode it refers to
  /// the same array as workMatrix.
  /// </summary>
  private int[] matrix;
  private int[] workMatrix;
  private string codewords;
  private string verifiedInput;
  private int setting1;
  private int fieldModulus;
  private int[] generatorPolynomial;
  private static int sharedValue1;
  private static int sharedValue2;
  private static int sharedValue3;
  private static int sharedValue4;
  /// <summary>
  /// Indexed as [version][eccLevel]; an entry's TotalCodewords minus RSCodewords is its data
  /// capacity in codewords.
  /// </summary>
  private QR.QRSymbolAttributes[][] versionTable;
  /// <summary>
  /// Zero-based index into versionTable, so 0 means version 1; it holds -1 while Setup is searching
  /// automatically.
  /// </summary>
  private int version;
  private int eccLevel;
  /// <summary>
  /// 8 asks SelectMask to choose a pattern, 9 leaves the matrix unmasked, and any other value goes
  /// straight to MaskMatrix.
  /// </summary>
  private int maskPattern;
  private string output;

  /// <summary>
  /// Always requests automatic version selection by passing 0. Only the first character of ecl is
  /// read, so "Medium" acts like "M", and an empty ecl throws on the index.
  /// </summary>
  public QR(string csInputMessage, string ecl, int mask)
  {
    InitializeVersionTable();
    Setup(csInputMessage, 0, (sbyte)ecl[0], mask);
  }

        /// <summary>
        /// Create a new instance of the QR class.
        /// 
        /// Default values for encoding:
        /// input: 12345678
        /// ecl: M
        /// mask: 8
        /// </summary>

  public QR()
  {
    InitializeVersionTable();
    Setup("12345678", 0, (sbyte)'M', 8);
  }

  private void Clear()
  {
  }

  //
  //  ***  Encode character string  *****************************************
  //
  

  public string Encode()
  {
    // With no version chosen, no matrix was allocated, so placement must not run.
    if ((lengthExceededFlag == 1))
    {
      output = "";
      return output;
    };
    
    PlaceData();

    // Mask 9 skips masking, and the format and version steps that follow it; mask 8 lets SelectMask
    // pick the pattern.
    if ((maskPattern != 9))
    {
        if ((maskPattern == 8))
        {
          maskPattern = SelectMask();
        }

        MaskMatrix(maskPattern);

        // From here both fields refer to the same masked array rather than to separate copies.
        matrix = workMatrix;

        AddVersionInformation();
        AddFormatInformation();
    };

    output = "";
    BuildOutput();

    return output;
  }

  //
  //  ***  Verify character string  ******************************************
  //

  public string Verify(string input, int strict)
  {
    string result;
    int i, value;
    
    int length = input.Length;
    
    // Strict mode rejects bad input by throwing instead of filtering it.
    if (strict == 1)
    {
      if (HasDoubleByteChar(input) == 1)
      {
        // Every character must lead a double-byte sequence and be followed by another character
        for (i = 0; i < input.Length; i += 2)
        {
          // The mask keeps the low byte, so U+0181 and U+0081 both give 0x81 and pass the range
          // test.
          value = input[i] & 0xFF;

          if (!(((value >= 0x80) && (value <= 0x9F)) || ((value >= 0xE0) && (value <= 0xFF))))
          {
            throw new BarcodeException(4);
          }

          if ((i + 1) >= input.Length)
          {
            throw new BarcodeException(4);
          }
        }
      }
      else
      {
        for (i = 0; i < input.Length; i++)
        {
          value = input[i] & 0xFF;

          // A character above 255 passes only when its low byte is 160 to 223; U+30A0 has low byte
          // 160 and is accepted.
          if ((input[i] > 255) && ((value < 160) || (value > 223)))
          {
            throw new BarcodeException(4);
          }
        }
      };

      // Strict mode returns the verifiedInput field, not the input it checked.
      return verifiedInput;
    };
    
    if (length <= 0)
    {
      return verifiedInput;
    };
    
    result = "";
    
    if (HasDoubleByteChar(input) == 1)
    {
      for (i = 0; i < input.Length; i++)
      {
        value = input[i] & 0xFF;

        if (((value >= 0x80) && (value <= 0x9F)) || ((value >= 0xE0) && (value <= 0xFF)))
        {
          if ((i + 1) < input.Length)
          {
            result = result.Insert(result.Length, input.Substring(i, 1));
            i++;
            result = result.Insert(result.Length, input.Substring(i, 1));
          }
        }
      }
    }
    else
    {
      for (i = 0; i < input.Length; i++)
      {
        value = input[i] & 0xFF;

        if ((input[i] <= 255) || ((value >= 160) && (value <= 223)))
        {
          result = result.Insert(result.Length, input.Substring(i, 1));
        }
      }
    };
    
    // Longer results are cut to their first 7089 characters.
    if (result.Length > 7089)
      result = result.Remove(7089, result.Length - 7089);
    
    return result;
  }

  public int LengthExceeded()
  {
    int result;

    result = 0;  // Default

    if ((lengthExceededFlag == 1))
    {
      result = 1;
    };

    return result;
  }

  private void Setup(string message, int requestedVersion, sbyte eclCharacter, int mask)
  {
    string data;
    string errorCorrection;
    string blockData;
    int requested;
    int position;
    int padCount;
    int padByte;
    QR.QRSymbolAttributes entry;

    codewords = "";

    // Versions 1 to 40 become zero-based indexes, 0 requests automatic selection, and any other
    // value falls back to index 0.
    if ((requestedVersion >= 1) && (requestedVersion <= 40))
    {
      version = requestedVersion - 1;
    }
    else if (requestedVersion == 0)
    {
      version = -1;
    }
    else
    {
      version = 0;
    };

    // Any letter other than L, M, Q or H is treated as L.
    if (eclCharacter == 'L')
    {
      eccLevel = 0;
    }
    else if (eclCharacter == 'M')
    {
      eccLevel = 1;
    }
    else if (eclCharacter == 'Q')
    {
      eccLevel = 2;
    }
    else if (eclCharacter == 'H')
    {
      eccLevel = 3;
    }
    else
    {
      eccLevel = 0;
    };

    maskPattern = mask;

    // Remembers whether the caller asked for automatic selection before the search overwrites
    // version.
    requested = version;
    data = EncodeData(message);

    // Pick the smallest version whose data capacity holds the encoded message
    if (version == -1)
    {
      // Take the first version, in ascending order, whose data capacity (entry.TotalCodewords minus
      // entry.RSCodewords) holds the encoded data; if none of the 40 fits, set the length flag and
      // stop before any matrix is allocated.
      for (int candidate = 0; (candidate < 40) && (version == -1); candidate++)
      {
        entry = versionTable[candidate][eccLevel];
        if (data.Length <= entry.TotalCodewords - entry.RSCodewords)
          version = candidate;
      }

      if (version == -1)
      {
        lengthExceededFlag = 1;
        return;
      }
    };

    // Only an automatic choice is re-encoded: the encoded length depends on the version, so
    // version is forced to 9 or 26 before EncodeData runs again and the search is repeated from the
    // start with the new length.
    if (requested == -1)
    {
      // The two range checks run in order on the current version. If re-encoding at index 9 moves
      // the choice to 26 or higher, the message is encoded again at index 26 and the search
      // repeats.
      if ((version > 8) && (version < 26))
      {
        version = 9;
        data = EncodeData(message);
        version = -1;

        for (int candidate = 0; (candidate < 40) && (version == -1); candidate++)
        {
          entry = versionTable[candidate][eccLevel];
          if (data.Length <= entry.TotalCodewords - entry.RSCodewords)
            version = candidate;
        }

        if (version == -1)
        {
          lengthExceededFlag = 1;
          return;
        }
      }

      if ((version > 25) && (version < 40))
      {
        version = 26;
        data = EncodeData(message);
        version = -1;

        for (int candidate = 0; (candidate < 40) && (version == -1); candidate++)
        {
          entry = versionTable[candidate][eccLevel];
          if (data.Length <= entry.TotalCodewords - entry.RSCodewords)
            version = candidate;
        }

        if (version == -1)
        {
          lengthExceededFlag = 1;
          return;
        }
      }
    };

    // Matrices exist only once a version is fixed; an early return above leaves matricesAllocated
    // unset.
    entry = versionTable[version][eccLevel];
    moduleRows = entry.Height;
    moduleColumns = entry.Width;
    matrix = new int[moduleColumns * moduleRows];
    workMatrix = new int[moduleColumns * moduleRows];
    matricesAllocated = 1;
    AddFunctionPatterns();

    errorCorrection = "";

    // Fill the remaining data capacity with alternating pad bytes
    entry = versionTable[version][eccLevel];
    // Alternating 236 and 17 fills the gap between data length and capacity. With a capacity of 16
    // and 13 data codewords, the three pads are 236, 17, 236.
    padCount = entry.TotalCodewords - entry.RSCodewords - data.Length;
    padByte = 236;

    for (int pad = 0; pad < padCount; pad++)
    {
      data = data.Insert(data.Length, Convert.ToString((char)padByte));
      padByte = (padByte == 236) ? 17 : 236;
    }

    hr(data);

    // Compute the error correction codewords block by block
    position = 0;

    // The block sizes of the entry must add up to the padded length, because Substring throws if a
    // block runs past the end of data.
    while (position < data.Length)
    {
      // Group 1 is only processed when entry.MultiPartBlock is 84; each block takes
      // entry.RSDataCodewordsPerBlock[group] data codewords and gets
      // entry.RSTotalCodewordsPerBlock[group] minus entry.RSDataCodewordsPerBlock[group] correction
      // codewords from ComputeCheckCodewords.
      for (int group = 0; group < 2; group++)
      {
        entry = versionTable[version][eccLevel];

        if ((group == 0) || ((group == 1) && (entry.MultiPartBlock == 84)))
        {
          for (int block = 0; block < entry.NumRSBlocks[group]; block++)
          {
            blockData = data.Substring(position, entry.RSDataCodewordsPerBlock[group]);
            errorCorrection = errorCorrection.Insert(errorCorrection.Length, ComputeCheckCodewords(blockData, entry.RSTotalCodewordsPerBlock[group] - entry.RSDataCodewordsPerBlock[group]));
            position = position + blockData.Length;
          }
        }
      }
    }

    // codewords holds all data codewords followed by all error correction codewords, each in block
    // order and simply concatenated.
    codewords = codewords.Insert(codewords.Length, data);
    codewords = codewords.Insert(codewords.Length, errorCorrection);
  }
	}
}
