/*
 * Static helpers for Vietnamese text and for general string chores. The encoding converters keep
 * static character tables that are aligned by index. A converter finds a character's position in
 * one table and reads the character at that same position in another, so every table used in a
 * pair must keep the same order. The ByMethod converters split text on spaces, convert each word,
 * then apply a casing style. The two template fillers replace @-prefixed names with dictionary
 * values or with the rows of each DataTable. The remaining helpers cover alignment, name
 * splitting, file-name trimming, number formatting and address prefixes; none of these depends on
 * the others' state.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Norvovan.Framework.Utils
{
	/// <summary>
	/// Summary description for String.
	/// </summary>
	public class String
	{
        #region "Constants"

        /// <summary>
        /// Plain ASCII letters, which IsUnicode and IsTCVN3 accept without looking in an encoding
        /// table.
        /// </summary>
        private static string LatinCharacters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        /// <summary>
        /// Pivot table for every converter. It holds the lowercase half, then the uppercase half,
        /// in the same order. Each vowel group lists its base letter and then five toned forms
        /// ordered grave, acute, hook above, tilde, dot below. TCVN3Characters, FoxproCharacters
        /// and UnicodeSimpleCharacters are read at the same index as this table.
        /// </summary>
        private static string UnicodeCharacters =
			"àáảãạâầấẩẫậăằắẳẵặèéẻẽẹêềếểễệìíỉĩịòóỏõọôồốổỗộơờớởỡợùúủũụưừứửữựỳýỷỹỵđ" +
			"ÀÁẢÃẠÂẦẤẨẪẬĂẰẮẲẴẶÈÉẺẼẸÊỀẾỂỄỆÌÍỈĨỊÒÓỎÕỌÔỒỐỔỖỘƠỜỚỞỠỢÙÚỦŨỤƯỪỨỬỮỰỲÝỶỸỴĐ";
        /// <summary>
        /// Only the toned letters, with no bare base letters, in consecutive groups of five ordered
        /// grave, acute, hook above, tilde, dot below. UnicodeToUnicodeSimple depends on that fixed
        /// five-per-group order to compute a position from a tone offset.
        /// </summary>
        private static string UnicodeCharacters2 =
            "àáảãạầấẩẫậằắẳẵặèéẻẽẹềếểễệìíỉĩịòóỏõọồốổỗộờớởỡợùúủũụừứửữựỳýỷỹỵ" +
            "ÀÁẢÃẠẦẤẨẪẬẰẮẲẴẶÈÉẺẼẸỀẾỂỄỆÌÍỈĨỊÒÓỎÕỌỒỐỔỖỘỜỚỞỠỢÙÚỦŨỤỪỨỬỮỰỲÝỶỸỴ";
        // Each letter of UnicodeCharacters2 as its base letter and a combining tone mark.
        private static string UnicodeCharacterUnions =
            "àáảãạầấẩẫậằắẳẵặèéẻẽẹềếểễệìíỉĩịòóỏõọồốổỗộờớởỡợùúủũụừứửữựỳýỷỹỵ" +
            "ÀÁẢÃẠẦẤẨẪẬẰẮẲẴẶÈÉẺẼẸỀẾỂỄỆÌÍỈĨỊÒÓỎÕỌỒỐỔỖỘỜỚỞỠỢÙÚỦŨỤỪỨỬỮỰỲÝỶỸỴ";

		/// <summary>
		/// Read by index against UnicodeCharacters. Because IndexOf returns the first match, a
		/// character that appears more than once here always maps to its first position.
		/// </summary>
		private static string TCVN3Characters =
			"µ¸¶·¹©ÇÊÈÉË¨»¾¼½ÆÌÐÎÏÑªÒÕÓÔÖ×ÝØÜÞßãáâä«åèæçé¬êíëìîïóñò" +
			"ô\u00ADõøö÷ùúýûüþ®µ¸¶·¹¢ÇÊÈÉË¡»¾¼½ÆÌÐÎÏÑ£ÒÕÓÔÖ×ÝØÜÞßãáâä¤å" +
			"èæçé¥êíëìîïóñòô¦õøö÷ùúýûüþ§"; 
		/// <summary>
		/// Read by index against UnicodeCharacters in CADDBToUnicode and UnicodeToCADDB, so its
		/// order must match that table position for position.
		/// </summary>
		private static string FoxproCharacters =
            "╡╕╢╖╣⌐╟╩╚╔╦¿╗╛╝╜╞╠╨╬╧╤¬╥╒╙╘╓╫▌╪▄▐▀πßΓΣ½σΦµτΘ¼Ωφ" +
            "δ∞ε∩≤±≥⌠¡⌡°÷≈∙·²√ⁿ■«╡╕╢╖╣ó╟╩╚╔╦í╗╛╝╜╞╠╨╬╧╤ú╥╒╙╘╓╫▌╪▄▐▀" +
            "πßΓΣñσΦµτΘÑΩφδ∞ε∩≤±≥⌠ª⌡°÷≈∙·²√ⁿ■º"; 
        /// <summary>
        /// Same order and length as UnicodeCharacters, with each letter reduced to its bare base
        /// letter. ClearHornUnicode and ClearHornTCVN read it at the index they find in their
        /// lookup table.
        /// </summary>
        private static string UnicodeSimpleCharacters =
            "aaaaaaaaaaaaaaaaa" +
            "eeeeeeeeeee" +
            "iiiiiooooooooooooooooo" +
            "uuuuuuuuuuu" +
            "yyyyy" +
            "d" +
            "AAAAAAAAAAAAAAAAA" +
            "EEEEEEEEEEE" +
            "IIIIIOOOOOOOOOOOOOOOOO" +
            "UUUUUUUUUUU" +
            "YYYYY" +
            "D";
        /// <summary>
        /// Mã password cho hàm mã hóa và giải mã
        /// </summary>
        private static string EncodeMask = "CHANGEME";

		#endregion
    
        #region Phương thức tách Full name thành FirstName và LastName

        /// <summary>
        /// Splits a full name at its last space. The final word goes to FirstName and everything
        /// before it goes to LastName. A null FullName throws.
        /// </summary>
        public static void NameSplit(string FullName, ref string LastName, ref string FirstName)
        {
            string[] arrName;
            // Split returns at least one element even for an empty string, so arrName.Length is
            // never zero here.
            arrName = FullName.Split(' ');
            if (arrName.Length > 0)
            {
                // For "A B C", FirstName becomes "C".
                FirstName = arrName[arrName.Length - 1];
                // LastName keeps the trailing space: for "A B C" it becomes "A B " (5 chars = 6 -
                // 1).
                LastName = FullName.Substring(0, FullName.Length - FirstName.Length);
            }
            else
            {
                FirstName = FullName;
                LastName = "";
            }
        }

        #endregion
        
        #region Phương thức align chuỗi thêm các ký tự xác định

        /// <summary>
        /// Pads the trimmed Source with spaces to Length. Text that is already at least Length long
        /// is returned trimmed but not cut. An Align value outside the four handled cases returns
        /// null.
        /// </summary>
        public static string Align(string Source, LISAlignType Align, int Length)
        {
            char c;
            // Trimming happens before the length test, so leading and trailing spaces never count
            // toward Length.
            Source = Source.Trim();
            if (Source.Length >= Length) return Source;
            if (Align == LISAlignType.LISLeft)
            {
                c = Convert.ToChar(" ");
                return Source.PadRight(Length, c);
            }
            
            if (Align == LISAlignType.LISRight)
            {
                c = Convert.ToChar(" ");
                return Source.PadLeft(Length, c);
            }
            
            if (Align == LISAlignType.LISCenter)
            {
                int Position;
                string Temp;
                c = Convert.ToChar(" ");
                // Left padding takes the rounded-down half of the free space and the right side
                // gets the rest. For "ab" with Length 7: Position = 2, giving "  ab   ".
                Position = (Length - Source.Length) / 2;
                Temp = Source.PadLeft(Position + Source.Length, c);
                return Temp.PadRight(Length, c);
            }
            
            if (Align == LISAlignType.LISJustify)
            {
                c = Convert.ToChar(" ");
                // Justify spreads TotalSpace over the gaps between letters. Each gap gets Space
                // spaces, and the first Div gaps get one extra. For "abc" with Length 8:
                // TotalSpace 5, LetterSpace 2, Div 1, Space 2, giving "a   b  c".
                int TotalSpace = Length - Source.Length;
                int LetterSpace = Source.Length - 1;
                // A one-character Source has no gaps, so it is simply left-aligned.
                if (LetterSpace == 0) return Source.PadRight(Length, c);
                int Div = TotalSpace%LetterSpace;
                int Space = (TotalSpace - Div)/LetterSpace;

                string Temp = "";
                for (int i = 0; i < Source.Length - 1; i++)
                {
                    string Char = Source[i].ToString();
                    // PadRight width counts the letter itself, so Space + 1 means the letter
                    // followed by Space spaces, and Space + 2 adds one extra space.
                    if (i < Div) Char = Char.PadRight(Space + 2, c);
                    else Char = Char.PadRight(Space + 1, c);

                    Temp += Char;
                }

                // The last letter is added without padding so the result is exactly Length
                // characters.
                return Temp + Source[Source.Length - 1].ToString();
            }

            return null;
        }

        #endregion
        
        #region Phương thức check string có phải là Unicode
        /// <summary>
        /// Returns true when every letter is either an ASCII letter or one of the precomposed
        /// letters in UnicodeCharacters. Digits, spaces and punctuation are never checked, so an
        /// empty string or a string with no letters returns true.
        /// </summary>
        public static bool IsUnicode(string Source)
		{
			char[] Temp = Source.ToCharArray();
			for(int i = 0; i < Temp.Length; i++)
			{
				// Non-letters are skipped. Only letters can make the method return false.
				if(Char.IsLetter(Temp[i]))
				{
					if(String.LatinCharacters.IndexOf(Temp[i]) == -1)
					{
						if(String.UnicodeCharacters.IndexOf(Temp[i]) == -1)
							return false;
					}
				}
			}
			return true;
		}

        /// <summary>
        /// Returns false as soon as any separate combining tone mark (grave, acute, tilde, hook
        /// above, dot below) appears, and true otherwise. The isUnion argument does not affect the
        /// result.
        /// </summary>
        public static bool IsUnicode(string Source, bool isUnion)
        {
            char[] Temp = Source.ToCharArray();
            for (int i = 0; i < Temp.Length; i++)
            {
                if (Temp[i] == '\u0300'
                    || Temp[i] == '\u0301'
                    || Temp[i] == '\u0303'
                    || Temp[i] == '\u0309'
                    || Temp[i] == '\u0323')
                {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region Phương thức viết lại chuỗi chuẩn Unicode
         /// <summary>
         /// Title-cases a phrase. It removes every comma and period, uppercases the first character
         /// of each word, lowercases the rest, and joins the words with single spaces. For "hELLO,
         /// wORLD." the result is "Hello World".
         /// </summary>
         public static string ChuanHoa(string Source)
		{
			string Temp = "";
            Source = Source.Replace(",", "");
            Source = Source.Replace(".", "");

            // Splitting on a single space turns runs of spaces into empty pieces. The empty branch
            // below drops them, so repeated spaces collapse to one.
            string[] charSource = Source.Split(Convert.ToChar(" "));

            string strChar;

            for (int i = 0; i < charSource.Length; i++)
			{
                strChar = charSource[i].ToString();
                if (strChar == "")
				{

				}
				else
				{
                    // Invariant casing is used so that the current culture's case rules do not
                    // affect the result.
                    strChar = strChar.Substring(0, 1).ToUpperInvariant() + strChar.Substring(1).ToLowerInvariant();
                    Temp = Temp + strChar + " ";
				}
			}
			return Temp.Trim();
		}

        #endregion
        
        #region Phương thức chuyển số ra chuỗi
        
        /// <summary>
        /// Returns the number formatted with the current culture; no words are produced.
        /// </summary>
        public static string NumberToWord(Double DoubleValue)
        {
            return DoubleValue.ToString();
        }

        #endregion
        
        #region Phương thức mã hóa chuỗi
        /// <summary>
        /// Encrypts the UTF-16 bytes of Source with the algorithm that SymmetricAlgorithm.Create
        /// returns. The cipher bytes are read back as a UTF-16 string. Any exception, including a
        /// null Source or an unsuitable key length, is swallowed and null is returned.
        /// </summary>
        public static string Encode(string Source)
        {
		    try
		    {
			    UnicodeEncoding ByteConverter = new UnicodeEncoding();
			    // The same UTF-16 bytes of EncodeMask serve as both the key and the IV, so Decode
			    // must derive them the same way to reverse the result.
			    byte[] Password = ByteConverter.GetBytes(EncodeMask);
			    byte[] Key		= ByteConverter.GetBytes(EncodeMask);
			    byte[] plainBytes	= ByteConverter.GetBytes(Source);
			    byte[] encryptedBytes;

			    SymmetricAlgorithm crypt;
			    ICryptoTransform transform;

			    // The algorithm is chosen by the framework's default, and Decode calls the same
			    // factory. Both methods must therefore run on a framework that returns the same
			    // algorithm.
			    crypt = SymmetricAlgorithm.Create();
			    transform = crypt.CreateEncryptor(Password, Key);

			    encryptedBytes = transform.TransformFinalBlock(plainBytes, 0, plainBytes.Length);

			    // The ciphertext is stored as UTF-16 text, and Decode turns it back into bytes
			    // with the same UnicodeEncoding.
			    return ByteConverter.GetString(encryptedBytes);
		    }
		    catch
		    {
			    return null;
		    }
        }
        #endregion
        
        #region Phương thức giải mã chuỗi
        /// <summary>
        /// Reverses Encode. It takes the UTF-16 bytes of Source as ciphertext and decrypts them
        /// with the same key and IV. It returns null on any failure, such as a wrong padding or a
        /// null input.
        /// </summary>
        public static string Decode(string Source)
		{
		    try
			{
				UnicodeEncoding ByteConverter = new UnicodeEncoding();
				byte[] Password	= ByteConverter.GetBytes(EncodeMask);
				byte[] Key		= ByteConverter.GetBytes(EncodeMask);
				// These bytes are the ciphertext rather than plain text. The variable name is
				// shared with Encode.
				byte[] plainBytes = ByteConverter.GetBytes(Source);

				byte[]  encryptedBytes;

				SymmetricAlgorithm crypt;
				ICryptoTransform transform;

				crypt = SymmetricAlgorithm.Create();
				transform = crypt.CreateDecryptor(Password, Key);

				encryptedBytes = transform.TransformFinalBlock(plainBytes, 0, plainBytes.Length);

				return ByteConverter.GetString(encryptedBytes);
			}
			catch
			{
				return null;
			}
		}
        #endregion
        
        #region Phương thức chuyển TCVNTOUnicode
        // Method = 0: Thường
        // Method = 1: Hoa toàn bộ
        // Method = 2: Thường toàn bộ
        // Method = 3: Chỉ chữ đầu viết hoa
        // Method = 4: Các chữ đầu câu viết hoa
        // Method = 5: Viết thường không giữ dấu


        public static string TCVN3ToUnicodeByMethod(string strSource, int Method)
		{
			// Converts TCVN3 text to Unicode word by word and applies a casing style. Method 0
			// keeps the case, 1 uppercases, 2 lowercases, 3 capitalizes each word, 4 applies
			// sentence case, and 5 strips tones. Any other Method value returns an empty string
			// because no branch appends anything.
			string Result = "";
			string[] arrStr =strSource.Split(' ');
			for (int i = 0; i < arrStr.Length ; i++)
			{
				string strDestination;
                // TCVNToUnicode trims each word. Runs of spaces give empty words, which are
                // skipped, so the output always uses single spaces.
                strDestination = TCVNToUnicode(arrStr[i]);

                if (strDestination.Length == 0)
				{					
					continue;
				}				

				if (Method == 0) Result = Result + " " + strDestination;
				if (Method == 1) Result = Result + " " + strDestination.ToUpper();
				if (Method == 2) Result = Result + " " + strDestination.ToLower();
				// Method 3 capitalizes every word, not just the first one: "abc def" becomes "Abc
				// Def".
				if (Method == 3) Result = Result + " " + strDestination.Substring(0,1).ToUpper()+strDestination.Substring(1).ToLower();
				if (Method == 4) Result = Result + " " + strDestination.ToLower();
                if (Method == 5) 
                {
                    // Method 5 works on the raw TCVN3 word rather than strDestination.
                    // ClearHornTCVN maps TCVN3 letters straight to bare base letters.
                    strDestination = ClearHornTCVN(arrStr[i]);
                    Result = Result + " " + strDestination;
                }
			}

			Result = Result.Trim();

			// Sentence case is applied after all words are joined, so a sentence can start in the
			// middle of a word list.
			if (Method == 4 && !Result.Equals(""))
			{
				// Each sentence between periods is trimmed, capitalized, lowercased after its
				// first letter and given back a period. Empty pieces such as those from ".." are
				// dropped. For "abc. def" this builds " Abc. Def.".
				arrStr =Result.Split('.');

				string ChuoiSau ="";

				for (int i = 0; i < arrStr.Length; i++)
				{
					string Temp = arrStr[i].Trim();

					if (!Temp.Equals(""))
						ChuoiSau = ChuoiSau + " " + Temp.Substring(0,1).ToUpper()+Temp.Substring(1).ToLower()+".";

				}
  
				// Checks whether the joined text originally ended with a period.
				string PhayCuoi = Result.Substring(Result.Length - 1);

				// If the text did not end with a period, the final period added by the loop is
				// removed. "abc. def" therefore becomes "Abc. Def", while "abc." stays "Abc.".
				if (PhayCuoi != ".")
					Result = ChuoiSau.Substring(0,ChuoiSau.Length-1).Trim();
				else
					Result = ChuoiSau.Trim();

			}
			return Result;
		}

		/// <summary>
		/// Mirror of TCVN3ToUnicodeByMethod in the opposite direction, with the same Method codes
		/// and the same handling of spaces and empty words.
		/// </summary>
		public static string UnicodeToTCVN3ByMethod(string strSource, int Method)
		{
			string Result = "";
			string[] arrStr =strSource.Split(' ');
			for (int i = 0; i < arrStr.Length ; i++)
			{
				string strDestination;
				// UnicodeToTCVN trims the word and replaces every letter found in
				// UnicodeCharacters with its TCVN3 counterpart.
				strDestination = UnicodeToTCVN(arrStr[i]);				

				if (strDestination.Length == 0)
				{					
					continue;
				}				

				if (Method == 0) Result = Result + " " + strDestination;
				if (Method == 1) Result = Result + " " + strDestination.ToUpper();
				if (Method == 2) Result = Result + " " + strDestination.ToLower();
				if (Method == 3) Result = Result + " " + strDestination.Substring(0,1).ToUpper()+strDestination.Substring(1).ToLower();
				if (Method == 4) Result = Result + " " + strDestination.ToLower();
                if (Method == 5)
                {
                    // Method 5 strips tones from the original Unicode word, so the output is bare
                    // letters rather than TCVN3.
                    strDestination = ClearHornUnicode(arrStr[i]);
                    Result = Result + " " + strDestination;
                }
			}

			Result = Result.Trim();

			// Same sentence-case pass as in TCVN3ToUnicodeByMethod: split on periods, capitalize
			// each part, then drop the added final period if the text did not end with one.
			if (Method == 4 && !Result.Equals(""))
			{
				arrStr =Result.Split('.');

				string ChuoiSau ="";

				for (int i = 0; i < arrStr.Length; i++)
				{
					string Temp = arrStr[i].Trim();
					if (!Temp.Equals(""))
						ChuoiSau = ChuoiSau + " " + Temp.Substring(0,1).ToUpper()+Temp.Substring(1).ToLower()+".";

				}
  
				string PhayCuoi = Result.Substring(Result.Length - 1);

				if (PhayCuoi != ".")
					Result = ChuoiSau.Substring(0,ChuoiSau.Length-1).Trim();
				else
					Result = ChuoiSau.Trim();

			}
			return Result;
		}

        /// <summary>
        /// Trims the input, then replaces each character found in TCVN3Characters with the Unicode
        /// letter at the same index. Characters not found pass through unchanged.
        /// </summary>
        public static string TCVNToUnicode(string Source)
        {
            string Temp = Source.Trim();
            char[] Chars = Temp.ToCharArray();
            Temp = "";
            for (int i = 0; i < Chars.Length; i++)
            {
                // IndexOf takes the first match, so the result depends on the order of
                // TCVN3Characters as well as its contents.
                int Index = String.TCVN3Characters.IndexOf(Chars[i]);
                if (Index != -1)
                {
                    Chars[i] = String.UnicodeCharacters[Index];
                }
                Temp += Chars[i].ToString();
            }
            return Temp;
        }

        // Hàm chuyển TCVN ra mã Unicode nhưng không trim space
        public static string TCVNToUnicodeNotTrimSpace(string Source)
        {
            // Same table lookup as TCVNToUnicode. Leading and trailing spaces are kept, so
            // positions in the output line up with the input.
            string Temp = Source;
            char[] Chars = Temp.ToCharArray();
            Temp = "";
            for (int i = 0; i < Chars.Length; i++)
            {
                int Index = String.TCVN3Characters.IndexOf(Chars[i]);
                if (Index != -1)
                {
                    Chars[i] = String.UnicodeCharacters[Index];
                }
                Temp += Chars[i].ToString();
            }
            return Temp;
        }

        /// <summary>
        /// Trims the input, then replaces each character found in FoxproCharacters with the Unicode
        /// letter at the same index.
        /// </summary>
        public static string CADDBToUnicode(string Source)
        {
            string Temp = Source.Trim();
            char[] Chars = Temp.ToCharArray();
            Temp = "";
            for (int i = 0; i < Chars.Length; i++)
            {
                int Index = String.FoxproCharacters.IndexOf(Chars[i]);
                if (Index != -1)
                {
                    Chars[i] = String.UnicodeCharacters[Index];
                }
                Temp += Chars[i].ToString();
            }
            return Temp;
        }

		/// <summary>
		/// Inverse of CADDBToUnicode: each letter found in UnicodeCharacters is replaced by the
		/// FoxproCharacters entry at that index.
		/// </summary>
		public static string UnicodeToCADDB(string Source)
		{
			string Temp=Source.Trim();
			char[] Chars = Temp.ToCharArray();
			Temp="";
			for(int i=0;i<Chars.Length;i++)
			{
				int Index=String.UnicodeCharacters.IndexOf(Chars[i]);
				if(Index!=-1)
				{
					Chars[i]=String.FoxproCharacters[Index];                    
				}	
				Temp+=Chars[i].ToString();
			}
			return Temp;
		}

        /// <summary>
        /// Inverse of TCVNToUnicode: each letter found in UnicodeCharacters is replaced by the
        /// TCVN3Characters entry at that index, and other characters are copied as they are.
        /// </summary>
        public static string UnicodeToTCVN(string Source)
        {
            string Temp = Source.Trim();
            char[] Chars = Temp.ToCharArray();
            Temp = "";
            for (int i = 0; i < Chars.Length; i++)
            {
                int Index = String.UnicodeCharacters.IndexOf(Chars[i]);
                if (Index != -1)
                {
                    Chars[i] = String.TCVN3Characters[Index];
                }
                Temp += Chars[i].ToString();
            }
            return Temp;
        }

        /// <summary>
        /// Merges each base letter followed by a separate combining tone mark into the single
        /// precomposed letter from UnicodeCharacters2. Letters without a mark are copied as they
        /// are.
        /// </summary>
        public static string UnicodeToUnicodeSimple(string Source)
        {
            string Temp = Source.Trim();
            char[] Chars = Temp.ToCharArray();
            Temp = "";
            int Index;

            for (int i = 0; i < Chars.Length; i++)
				{
                    // Only these five tone marks are merged. Any other combining character is
                    // copied unchanged.
                    if (Chars[i] == '\u0300' 
                        || Chars[i] == '\u0301'
                        || Chars[i] == '\u0303'
                        || Chars[i] == '\u0309' 
                        || Chars[i] == '\u0323')
					{
                        // Looks up the letter before the mark. IndexOf returns the first entry
                        // that starts with that base letter, which is the grave form at the start
                        // of its group.
                        Index = String.UnicodeCharacterUnions.IndexOf(Chars[i - 1]);
                        if (Index != -1)
						{
                            // Each entry in UnicodeCharacterUnions takes two chars, so halving the
                            // position gives the group start in UnicodeCharacters2. Tone offsets
                            // follow that group order: grave 0, acute 1, hook 2, tilde 3, dot 4.
                            // For "a" followed by U+0301: the position is 0, half of it is 0, plus
                            // 1 gives index 1, which is "á".
                            Index = Index / 2;
                            if (Chars[i] == '\u0300')
                                Index = Index;
                            else if (Chars[i] == '\u0301')
                                Index++;
                            else if (Chars[i] == '\u0303')
                                Index += 3;
                            else if (Chars[i] == '\u0309')
                                Index += 2;
                            else if (Chars[i] == '\u0323')
                                Index += 4;
                            // The base letter was already appended in the previous step, so it is
                            // removed and replaced by the merged letter.
                            Temp = Temp.Substring(0, Temp.Length - 1) + String.UnicodeCharacters2[Index];
                        }
						else
							Temp += Chars[i].ToString();				
					}
					else
					{
						Temp+=Chars[i].ToString();				
					}
				}
            return Temp;
        }

		/// <summary>
		/// Replaces every precomposed letter in UnicodeCharacters with its bare base letter from
		/// UnicodeSimpleCharacters, so "ấ" becomes "a" and "Đ" becomes "D". Separate combining
		/// marks are not in the table and are left in place.
		/// </summary>
		public static string ClearHornUnicode(string Source)
		{
			string  Temp=Source.Trim();
			char[] Chars=Temp.ToCharArray();
			Temp="";
			for(int i=0;i<Chars.Length;i++)
			{
				int Index=String.UnicodeCharacters.IndexOf(Chars[i]);
				if(Index!=-1)
				{
                    Chars[i] = String.UnicodeSimpleCharacters[Index];
				}
				Temp+=Chars[i].ToString();
			}
			return Temp;
		}

        /// <summary>
        /// Maps TCVN3 letters directly to bare base letters without going through Unicode.
        /// Characters not found in TCVN3Characters, including plain ASCII, are copied unchanged.
        /// </summary>
        public static string ClearHornTCVN(string Source)
        {
            string Temp = Source.Trim();
            char[] Chars = Temp.ToCharArray();
            Temp = "";
            for (int i = 0; i < Chars.Length; i++)
            {
                int Index = String.TCVN3Characters.IndexOf(Chars[i]);
                if (Index != -1)
                {
                    Chars[i] = String.UnicodeSimpleCharacters[Index];
                }
                Temp += Chars[i].ToString();
            }
            return Temp;
        }
        
        /// <summary>
        /// Same test as IsUnicode, checked against TCVN3Characters. It returns true for empty or
        /// letter-free input.
        /// </summary>
        public static bool IsTCVN3(string Source)
        {
            char[] Temp = Source.ToCharArray();
            for (int i = 0; i < Temp.Length; i++)
            {
                // Characters that Char.IsLetter rejects are never looked up, even if they appear
                // in TCVN3Characters.
                if (Char.IsLetter(Temp[i]))
                {
                    if (String.LatinCharacters.IndexOf(Temp[i]) == -1)
                    {
                        if (String.TCVN3Characters.IndexOf(Temp[i]) == -1)
                            return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region Phương thức đảo ngược chuỗi

        /// <summary>
        /// Reverses UTF-16 code units. A combining mark or the two halves of a surrogate pair end
        /// up in the opposite order.
        /// </summary>
        public static string Reverse(string Source)
        {
            char[] charArray = Source.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        #endregion

        #region Encode HTML... encode Css, Script,... 
        public static string EncodeHtml(string source)
        {
            // Null and empty inputs are returned as they are instead of going through HtmlEncode.
            if (string.IsNullOrEmpty(source))
                return source;

            return System.Web.HttpUtility.HtmlEncode(source);
        }
        #endregion

        #region Kiểm tra email hợp lệ

        public static bool IsValidEmail(string email)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(email);
                // MailAddress also accepts forms such as a display name followed by an address in
                // angle brackets. Comparing Address with the input rejects anything that is not a
                // bare address.
                return addr.Address == email;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region cắt chuỗi có độ dài để cho phép
        /// <summary>
        /// Returns at most maxLength leading characters. Null or empty input gives an empty string.
        /// </summary>
        public static string TrimLength(string inputString, int maxLength)
        {
            if (string.IsNullOrEmpty(inputString))
                return string.Empty;

            var inputLength = inputString.Length;
            if (inputLength > maxLength)
            {
                var outputString = inputString.Substring(0, maxLength);

                return outputString;
            }
            else
                return inputString;
        }
        #endregion

        #region cắt chuỗi có độ dài để cho phép --2
        /// <summary>
        /// Cuts the string into consecutive pieces of maxLength characters, with the last piece
        /// holding the remainder. For "abcdefg" with 3 the result is ["abc", "def", "g"]. Null or
        /// empty input gives an empty list.
        /// </summary>
        public static List<string> TrimLength2(string inputString, int maxLength)
        {
            var outputStrings = new List<string>();

            if (string.IsNullOrEmpty(inputString))
                return outputStrings;

            var inputLength = inputString.Length;
            if (inputLength > maxLength)
            {
                var firstString = inputString.Substring(0, maxLength);
                outputStrings.Add(firstString);

                var missingString = inputString.Substring(maxLength);

                // Recursion handles the rest of the string, so the recursion depth grows with
                // input length divided by maxLength.
                outputStrings.AddRange(TrimLength2(missingString, maxLength));

            }
            else
                outputStrings.Add(inputString);

            return outputStrings;
        }
        #endregion

        #region Remove Illegal Character FileName cho phép trong ra file pdf plugin

        /// <summary>
        /// Removes every character that the platform reports as invalid in a file name or a path.
        /// The check is per character, not a regular expression.
        /// </summary>
        public static string RemoveIllegalCharacterFileName(string inputString)
        {
            if (string.IsNullOrEmpty(inputString))
                return string.Empty;
            
            
            // The string is only used as a set of characters to strip; a character that appears in
            // both lists is removed twice with no extra effect.
            var regexSearch = new string(Path.GetInvalidFileNameChars()) + new string(Path.GetInvalidPathChars());

            foreach (var charText in regexSearch)
            {                 
                inputString = inputString.Replace(charText.ToString(), "");
            }            

            return inputString;
        }

        #endregion

        #region Get File Server Icon By File Extension: Nếu không nhỏ hơn độ dài cho phép thì giữ lại extention
        /// <summary>
        /// Maps a file extension to CSS icon class names. The comparison ignores case but needs the
        /// leading dot, so "pdf" without a dot falls through to the generic icon.
        /// </summary>
        public static string GetFileIconByFileExt(string fileExt)
        {
            // A null fileExt throws here.
            fileExt = fileExt.ToUpper();
            string result = string.Empty;
            if (fileExt == ".PDF")
                result = "fa fa-file-pdf-o";
            else if (fileExt == ".XLS" || fileExt == ".XLSX" || fileExt == ".CSV")
                result = "fa fa-file-excel-o";
            else if (fileExt == ".DOC" || fileExt == ".DOCX" || fileExt == ".RTF")
                result = "fa fa-file-word-o";
            else if (fileExt == ".PPT" || fileExt == ".PPTX")
                result = "fa fa-file-powerpoint-o";
            else if (fileExt == ".PNG" || fileExt == ".GIF" || fileExt == ".JPG" || fileExt == ".JPEG" )
                result = "fa fa-file-image-o";
            else if (fileExt == ".MP4" || fileExt == ".FLV" || fileExt == ".AVI")
                result = "fa fa-file-video-o";
            else if (fileExt == ".MP3")
                result = "fa fa-file-audio-o";
            else if (fileExt == ".ZIP" || fileExt == ".RAR")
                result = "fa fa-file-archive-o";
            else if (fileExt == ".TXT")
                result = "fa fa-file-text-o ";
            else if (fileExt == ".HTML" || fileExt == ".XML" || fileExt == ".CS" || fileExt == ".VB")
                result = "fa fa-file-code-o";
            else
                result = "fa fa-file-o";

            return result;
        }
        /// <summary>
        /// Shortens a file name to maxLength characters while keeping its extension. Only the base
        /// name is cut.
        /// </summary>
        public static string TrimFileName(string inputFileName, int maxLength)
        {
            if (string.IsNullOrEmpty(inputFileName))
                return string.Empty;

            var inputLength = inputFileName.Length;
            if (inputLength > maxLength)
            {
                // Path helpers also drop any directory part, so the shortened result is a bare
                // file name.
                var fileExt = Path.GetExtension(inputFileName);
                var fileName = Path.GetFileNameWithoutExtension(inputFileName);

                // For "report.pdf" with 8: the extension ".pdf" takes 4 characters, so "report" is
                // cut to "repo", giving "repo.pdf".
                fileName = fileName.Substring(0, maxLength - fileExt.Length);

                return fileName + fileExt;
            }
            else
                return inputFileName;
        }
        #endregion

        #region check string contains delimiter char
        /// <summary>
        /// Splits s on c and trims each piece. Empty pieces are dropped before trimming, so for "a,
        /// ,b" split on ',' the result is ["a", "", "b"].
        /// </summary>
        public static List<string> SplitOnCharAndTrim(string s, char c)
        {
            var result = new List<string>();

            if (string.IsNullOrEmpty(s))
            {
                return result;
            }

            var splitValue = s.Split(c);

            foreach (var item in splitValue)
            {
                // Whitespace-only items pass this test and become empty strings after Trim.
                if (!string.IsNullOrEmpty(item))
                {
                    result.Add(item.Trim());
                }
            }

            return result;
        }
        #endregion

        #region TrimFileNameWithSpace; Nếu độ dài tên file quá maxLength ký tự thì cắt chuỗi theo space và tách dài maxLength ký tự ra 2 hay nhiều đoạn
        /// <summary>
        /// Leaves names within maxLength unchanged. Longer names are rebuilt word by word, with any
        /// word longer than maxLength broken into maxLength-sized pieces. For "ab abcdefg" with 3
        /// the result is "ab abc def g".
        /// </summary>
        public static string TrimFileNameWithSpace(string inputFileName, int maxLength)
        {
            var inputLength = inputFileName.Length;
            if(inputLength <= maxLength)
                return inputFileName;

            var resultString = new StringBuilder();
            
            // Splitting also collapses repeated spaces, because empty pieces are dropped.
            var inputNames = SplitOnCharAndTrim(inputFileName, ' ');
            foreach (var item in inputNames)
            {
                if (item.Length > maxLength)
                {
                    // Every piece is prefixed with a space, and the final Trim removes only the
                    // leading one.
                    var outputStrings = TrimLength2(item, maxLength);
                    foreach (var outputString in outputStrings)
                    {
                        resultString.AppendFormat(" {0}", outputString);
                    }                    
                }
                else
                {
                    resultString.AppendFormat(" {0}", item);
                }

            }

            return resultString.ToString().Trim();
        }
        #endregion

        #region lấy chuỗi normal từ content có chứa chuỗi razor syntax. Loại bỏ những chuỗi @BIEU_DIEN_VAN_THUC_HIEN
        public static string GetContentRazorExpressionByDataSeed(string contentWithRazor, Dictionary<string, string> model)
        {
            var result = string.Empty;

            if (!string.IsNullOrEmpty(contentWithRazor))
            {
                result = contentWithRazor;
                if (model != null)
                {
                    foreach (var item in model)
                    {
                        // Replace is case-sensitive and changes every occurrence.
                        result = result.Replace("@" + item.Key, item.Value);
                    }
                }
            }

            return result;
        }
        #endregion

        #region lấy chuỗi normal từ content có chứa chuỗi razor syntax; chú ý các biến cần lặp lại với @foreach(tablename){...} đặt ngụi vào sẽ liệt kê tất cả column name cũng như row data cho một table khi build ra file pdf
        public static string GetContentRazorExpressionByTablesDataSeed(string contentWithRazor, DataSet tablesDataSeed)
        {
            if(tablesDataSeed != null && tablesDataSeed.Tables != null && tablesDataSeed.Tables.Count > 0 && !string.IsNullOrEmpty(contentWithRazor))
            {
                //@foreach(quyetdinh){abc@so_quyet_dinh; }
                foreach (DataTable table in tablesDataSeed.Tables)
                {
                    // Repeats until no block tag for this table remains, so a table can be
                    // expanded in several places.
                    while (true)
                    {
                        string tagForeach = "@foreach(" + table.TableName + ")";
                        var indexOfTagForeach = contentWithRazor.IndexOf(tagForeach);
                        if (indexOfTagForeach < 0)
                        {
                            break;
                        }

                        string contentFrontTagForeach = contentWithRazor.Substring(0, indexOfTagForeach);

                        // The block ends at the first "}" after the tag, so the body cannot
                        // contain "}" or nested blocks.
                        int indexEndTagForeach = contentWithRazor.IndexOf("}", indexOfTagForeach);
                        if (indexEndTagForeach < 0)
                        {
                            break;
                        }
                        // Text after the closing brace is kept so that it can be spliced back
                        // after the expanded rows.
                        string contentEndTagForeach = contentWithRazor.Substring(indexEndTagForeach + 1);

                        string contentForeach = contentWithRazor.Substring(indexOfTagForeach, indexEndTagForeach - indexOfTagForeach + 1);

                        // The body lies between the block's first "{" and its closing "}". For
                        // "@foreach(t){@id;}" with rows id=1 and id=2 the block becomes "1;2;".
                        var indexFirstOfForeach = contentForeach.IndexOf("{");
                        var indexLastOfForeach = contentForeach.IndexOf("}");

                        string foreachItemContent = contentForeach.Substring(indexFirstOfForeach + 1, indexLastOfForeach - indexFirstOfForeach - 1);
 
                        //Danh sách column name cần replace cho từng record
                        StringBuilder foreachItemContentResult = new StringBuilder();

                        //sắp xếp giảm dần thứ tự theo độ dài khi replace để chuỗi a đã thay thế rồi và do chuỗi lặp b lại bắt đầu bằng chuỗi a nên ko phải trường hợp replace đúng ... bởi thế thay theo thứ tự giảm dần độ dài column name
                        Dictionary<int, int> columnNameLength = new Dictionary<int, int>();
                        // Column names are ordered by length, longest first. With columns "ma" and
                        // "ma_so", "@ma_so" is replaced before "@ma" can consume its prefix. LINQ
                        // orderby is stable, so names of equal length keep their column order.
                        for (int columnIndex = 0; columnIndex < table.Columns.Count; columnIndex++)
                        {
                            columnNameLength.Add(columnIndex, table.Columns[columnIndex].ColumnName.Length);
                        }

                        //sort value desc
                        var sortedColumnNameLengths = from entry in columnNameLength orderby entry.Value descending select entry;

                        // Rows are appended with no separator. A table with no rows removes the
                        // block entirely.
                        foreach (DataRow row in table.Rows)
                        {
                            string foreachItemValueResult = foreachItemContent;
                            foreach (var kvp in sortedColumnNameLengths)
                            {
                                // Values are written with ToString, so DBNull becomes an empty
                                // string.
                                foreachItemValueResult = foreachItemValueResult.Replace("@" + table.Columns[kvp.Key].ColumnName, row[table.Columns[kvp.Key].ColumnName].ToString());
                            }

                            foreachItemContentResult.Append(foreachItemValueResult);
                        }

                        // The rebuilt content replaces contentWithRazor, and the next IndexOf
                        // search starts from its beginning.
                        StringBuilder sp = new StringBuilder();
                        sp.Append(contentFrontTagForeach); 
                        sp.Append(foreachItemContentResult.ToString());
                        sp.Append(contentEndTagForeach);
                        contentWithRazor = sp.ToString();
                    }
                }
            }

            return contentWithRazor;
        }
        #endregion
        
        #region định dạng số có số chữ số sau dấu phẩy và có dấu phẩy
        /// <summary>
        /// Định dạng số có số chữ số sau dấu phẩy và có dấu phẩy
        /// </summary>
        /// <param name="floatIn">Số đầu vào</param>
        /// <param name="numberOfDigitAfterDecimal">Số chữ số phần thập phân lấy làm tròn</param>
        /// <param name="decimalSymbol">Ký hiệu số phần thập phân</param>
        /// <returns></returns>
        public static string DinhDangSoIn(double floatIn,byte numberOfDigitAfterDecimal, char decimalSymbol)
        {
            try
            {
                string Result = string.Empty;
                decimal value;   
                int LocDau=-1;
                // Math.Round on a decimal uses banker's rounding by default. Converting NaN or
                // infinity to decimal throws, and that exception reaches the caller.
                value = Math.Round(Convert.ToDecimal(floatIn),Convert.ToInt16(numberOfDigitAfterDecimal));
                string decimalsymbol = decimalSymbol.ToString();
             
                // The rounded value is printed with the current culture, so its own decimal
                // separator is searched for and then replaced by decimalSymbol.
                LocDau = Convert.ToString(value).LastIndexOf(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                // This branch means the value has no fractional part, for example 3 stored as a
                // whole decimal.
                if (LocDau == -1)
                {
                    if (Convert.ToInt16(numberOfDigitAfterDecimal) == 0)
                    {
                        Result = Convert.ToString(value);
                    }
                    else if (Convert.ToInt16(numberOfDigitAfterDecimal) == 1)
                    {
                        Result = Convert.ToString(value) + decimalsymbol + "0";
                    }
                    else
                    {
                        // Two zeros are appended for any requested precision of 2 or more, so 3
                        // with 4 digits and ',' gives "3,00".
                        Result = Convert.ToString(value) + decimalsymbol + "00";
                    }
                }
                else if (LocDau > 0)
                {
                    // Splits the printed value into the integer part and the fraction digits
                    // around the separator.
                    string sp_chan = Convert.ToString(value).Substring(0, LocDau);
                    string sp_thap_phan = Convert.ToString(value).Substring(LocDau + 1, Convert.ToString(value).Length - (LocDau + 1));

                    if (Convert.ToInt16(numberOfDigitAfterDecimal) == 0)
                    {
                        Result = sp_chan;
                    }
                    else if (Convert.ToInt16(numberOfDigitAfterDecimal) == 1)
                    {
                        // With one requested digit, the rounded value has at most one fraction
                        // digit, so the first digit is all there is.
                        Result = sp_chan + decimalsymbol + sp_thap_phan.Substring(0, 1);
                    }
                    else
                    {
                        // A single fraction digit is padded to two. For 2.5 with 2 digits and ','
                        // the result is "2,50". Longer fractions are kept whole.
                        if (sp_thap_phan.Length == 1)
                            Result = sp_chan + decimalsymbol + sp_thap_phan + "0";
                        else if (sp_thap_phan.Length == 2)
                            Result = sp_chan + decimalsymbol + sp_thap_phan.Substring(0, 2);
                        else
                            Result = sp_chan + decimalsymbol + sp_thap_phan;
                    }                 
                }
                return Result;
            }
            catch (Exception ex)
            {
                // Any formatting exception is passed on to the caller rather than returning a
                // fallback.
                throw ex;
            }           
        }
        #endregion

        #region lowercase và uppercase các chữ cái đầu


        /// <summary>
        /// lower first letter
        /// </summary>
        /// <param name="input">ABC DEF</param>
        /// <returns>aBC DEF</returns>
        public static string lowercaseFirstLetter(string input)
        {
            // Null or empty input is returned as it is. Only the first character changes case, and
            // the rest is copied verbatim.
            if (string.IsNullOrEmpty(input)) return input;

            var builder = new StringBuilder();

            var pathIn = input.ToArray();

            // Lowercasing uses the current culture.
            builder.Append(pathIn[0].ToString().ToLower());
            builder.Append(new string(pathIn, 1, pathIn.Length - 1));
            return builder.ToString();
        }

        /// <summary>
        /// upper first letter
        /// </summary>
        /// <param name="input">abc def</param>
        /// <returns>Abc def</returns>
        public static string uppercaseFirstLetter(string input)
        {
            // Null or empty input is returned as it is. Only the first character is uppercased
            // with the current culture.
            if (string.IsNullOrEmpty(input)) return input;

            var builder = new StringBuilder();

            var pathIn = input.ToArray();

            builder.Append(pathIn[0].ToString().ToUpper());
            builder.Append(new string(pathIn, 1, pathIn.Length - 1));
            return builder.ToString();
        }
        #endregion

        #region trim start tinh, huyen, xa


        //tỉnh, thành phố
        public static string trimStartTinh(string input)
        {
            // Removes the first matching province or city prefix, ignoring case, and returns the
            // rest of the original string with its casing kept.
            if (string.IsNullOrEmpty(input)) return input;

            // Each prefix includes its trailing space, so "Tỉnh X" becomes "X".
            var rules = new string[3] { "tỉnh ", "thành phố ", "tp " };

            var inpts = input.ToLower();

            foreach (var item in rules)
            {
                if (inpts.StartsWith(item))
                {
                    // The cut is made on the original input using the prefix length. This relies
                    // on ToLower leaving the length unchanged.
                    return input.Substring(item.Length);
                }
            }

            return input;
        }

        //quận/huyện, thị xã
        public static string trimStartHuyen(string input)
        {
            // Same approach as trimStartTinh for district-level prefixes. Rules are checked in
            // array order and the first match wins.
            if (string.IsNullOrEmpty(input)) return input;

            // Most of these prefixes have no trailing space, so "Quận 1" becomes " 1" with its
            // leading space kept.
            var rules = new string[4] { "quận", "huyện", "thị xã", "tx " };

            var inpts = input.ToLower();

            foreach (var item in rules)
            {
                if (inpts.StartsWith(item))
                {
                    return input.Substring(item.Length);
                }
            }

            return input;
        }


        //xã, phường, thị trấn
        public static string trimStartXa(string input)
        {
            // Same approach for commune-level prefixes. Because there is no trailing space, any
            // word that merely starts with a listed prefix is also cut.
            if (string.IsNullOrEmpty(input)) return input;

            var rules = new string[3] { "xã", "phường", "thị trấn" };

            var inpts = input.ToLower();

            foreach (var item in rules)
            {
                if (inpts.StartsWith(item))
                {
                    return input.Substring(item.Length);
                }
            }

            return input;
        }
        #endregion
	}
}
