/*
 * Computes two sound keys for a word, a primary and an alternate, so that words sounding alike can
 * be grouped. DoubleMetaphone resets the per-word fields, uppercases and pads the word, handles a
 * few initial-letter cases and then calls Encode repeatedly. Encode and its letter helpers append
 * codes to both keys through Add and return the index of the next letter to code. The word, its
 * length and both builders live in fields, so one instance must encode one word at a time, though
 * it can be reused for many.
 */
#region using
using System;
using System.Globalization;
using System.Text;
#endregion

namespace DevExpress.XtraSpellChecker.Algorithms {
	/// <summary>
	/// Double Metaphone sound coding: a primary and an alternate key of at most four characters,
	/// so that words that sound alike share a key. "0" stands for "th", "X" for "sh".
	/// </summary>
	public class DoubleMetaphoneAlgorithm {
		const int KeyLength = 4;
		string word;
		/// <summary>
		/// length and last describe the word before padding, so the loop never codes the padding
		/// and last is the real final letter.
		/// </summary>
		int length, last;
		bool slavoGermanic;
		StringBuilder primary = new StringBuilder(), alternate = new StringBuilder();
		public void DoubleMetaphone(string word, ref string primaryKey, ref string secondaryKey, CultureInfo culture) {
			length = word.Length;
			last = length - 1;
			// Padding lets the rules look a few letters past the end.
			this.word = word.ToUpper(culture) + "     ";
			// Any W, K or CZ marks the word slavoGermanic, which several rules use to pick or drop
			// an alternate code.
			slavoGermanic = this.word.IndexOf('W') >= 0 || this.word.IndexOf('K') >= 0 || this.word.IndexOf("CZ") >= 0;
			primary.Length = 0;
			alternate.Length = 0;
			int current = 0;
			// Initial GN, KN, PN, WR and PS start coding at the second letter. For example, KNIGHT
			// begins at N.
			if(At(0, "GN", "KN", "PN", "WR", "PS")) current++;
			if(CharAt(0) == 'X') {
				Add("S");
				current++;
			}
			// Each step returns an index past i, so the loop always ends. It stops once both keys
			// hold four codes or the word runs out.
			while((primary.Length < KeyLength || alternate.Length < KeyLength) && current < length)
				current = Encode(current);
			// A step can append two codes at once, such as KS or TK, so a key may pass four
			// characters and is cut here.
			primaryKey = Cut(primary);
			secondaryKey = Cut(alternate);
		}
		static string Cut(StringBuilder key) {
			return key.Length > KeyLength ? key.ToString(0, KeyLength) : key.ToString();
		}
		char CharAt(int i) {
			// Outside the padded word this returns a NUL character, which matches no rule, so
			// look-behind at negative indexes needs no separate check.
			return i >= 0 && i < word.Length ? word[i] : '\0';
		}
		bool IsVowel(int i) {
			char c = CharAt(i);
			return c != '\0' && "AEIOUY".IndexOf(c) >= 0;
		}
		bool At(int start, params string[] values) {
			if(start < 0) return false;
			foreach(string value in values)
				if(start + value.Length <= word.Length && string.CompareOrdinal(word, start, value, 0, value.Length) == 0) return true;
			return false;
		}
		void Add(string code) {
			Add(code, code);
		}
		/// <summary>
		/// An empty code adds nothing to that key, which is how a letter is silent in one key only.
		/// </summary>
		void Add(string code, string alternateCode) {
			primary.Append(code);
			alternate.Append(alternateCode);
		}
		/// <summary>
		/// Codes the letter (or letters) at i and returns the index of the next letter to code.
		/// </summary>
		int Encode(int i) {
			char c = word[i];
			switch(c) {
				case 'A': case 'E': case 'I': case 'O': case 'U': case 'Y':
					// Only a vowel at the start is coded, always as A. For example, ANNA gives AN,
					// with the doubled N counted once.
					if(i == 0) Add("A");
					return i + 1;
				case 'B': return Single(i, "P");
				case 'F': return Single(i, "F");
				case 'K': return Single(i, "K");
				case 'N': return Single(i, "N");
				case 'Q': return Single(i, "K");
				case 'V': return Single(i, "F");
				case '\u00C7': Add("S"); return i + 1;
				case '\u00D1': Add("N"); return i + 1;
				case 'C': return EncodeC(i);
				case 'D':
					if(At(i, "DG")) {
						if(At(i + 2, "I", "E", "Y")) { Add("J"); return i + 3; }
						Add("TK");
						return i + 2;
					}
					Add("T");
					return At(i, "DT", "DD") ? i + 2 : i + 1;
				case 'G': return EncodeG(i);
				case 'H':
					if((i == 0 || IsVowel(i - 1)) && IsVowel(i + 1)) { Add("H"); return i + 2; }
					return i + 1;
				case 'J': return EncodeJ(i);
				case 'L':
					if(CharAt(i + 1) != 'L') { Add("L"); return i + 1; }
					// A double L in a Spanish-like ending, such as CABRILLO, gives L in the
					// primary key and nothing in the alternate.
					if((i == length - 3 && At(i - 1, "ILLO", "ILLA", "ALLE")) || ((At(last - 1, "AS", "OS") || At(last, "A", "O")) && At(i - 1, "ALLE")))
						Add("L", "");
					else Add("L");
					return i + 2;
				case 'M':
					Add("M");
					// The B of a final UMB, or of UMBER, is skipped together with the M. For
					// example, THUMB gives 0M as primary and TM as alternate.
					return (At(i - 1, "UMB") && (i + 1 == last || At(i + 2, "ER"))) || CharAt(i + 1) == 'M' ? i + 2 : i + 1;
				case 'P':
					if(CharAt(i + 1) == 'H') { Add("F"); return i + 2; }
					Add("P");
					return At(i + 1, "P", "B") ? i + 2 : i + 1;
				case 'R':
					if(i == last && !slavoGermanic && At(i - 2, "IE") && !At(i - 4, "ME", "MA")) Add("", "R");
					else Add("R");
					return CharAt(i + 1) == 'R' ? i + 2 : i + 1;
				case 'S': return EncodeS(i);
				case 'T': return EncodeT(i);
				case 'W': return EncodeW(i);
				case 'X':
					if(!(i == last && (At(i - 3, "IAU", "EAU") || At(i - 2, "AU", "OU")))) Add("KS");
					return At(i + 1, "C", "X") ? i + 2 : i + 1;
				case 'Z':
					if(CharAt(i + 1) == 'H') { Add("J"); return i + 2; }
					if(At(i + 1, "ZO", "ZI", "ZA") || (slavoGermanic && i > 0 && CharAt(i - 1) != 'T')) Add("S", "TS");
					else Add("S");
					return CharAt(i + 1) == 'Z' ? i + 2 : i + 1;
				default:
					return i + 1;
			}
		}
		/// <summary>
		/// One code for the letter, which may be doubled.
		/// </summary>
		int Single(int i, string code) {
			Add(code);
			return CharAt(i + 1) == word[i] ? i + 2 : i + 1;
		}
		int EncodeC(int i) {
			// ACH after a consonant gives a hard K, unless it is followed by I, or by E outside
			// BACHER and MACHER.
			if(i > 1 && !IsVowel(i - 2) && At(i - 1, "ACH") && CharAt(i + 2) != 'I' && (CharAt(i + 2) != 'E' || At(i - 2, "BACHER", "MACHER"))) { Add("K"); return i + 2; }
			if(i == 0 && At(i, "CAESAR")) { Add("S"); return i + 2; }
			if(At(i, "CHIA")) { Add("K"); return i + 2; }
			// CH is K in Greek-like or Germanic positions and X at the start otherwise. It is K
			// after an initial MC, and X with a K alternate anywhere else. Every branch consumes
			// both letters.
			if(At(i, "CH")) {
				if(i > 0 && At(i, "CHAE")) Add("K", "X");
				else if(i == 0 && (At(i + 1, "HARAC", "HARIS", "HOR", "HYM", "HIA", "HEM")) && !At(0, "CHORE")) Add("K");
				else if(At(0, "VAN ", "VON ", "SCH") || At(i - 2, "ORCHES", "ARCHIT", "ORCHID") || At(i + 2, "T", "S")
					|| ((At(i - 1, "A", "O", "U", "E") || i == 0) && At(i + 2, "L", "R", "N", "M", "B", "H", "F", "V", "W", " "))) Add("K");
				else if(i == 0) Add("X");
				else if(At(0, "MC")) Add("K");
				else Add("X", "K");
				return i + 2;
			}
			if(At(i, "CZ") && !At(i - 2, "WICZ")) { Add("S", "X"); return i + 2; }
			if(At(i + 1, "CIA")) { Add("X"); return i + 3; }
			// A double C before I, E or H (but not HU) gives KS after an initial A or in
			// UCCEE/UCCES, and X otherwise, consuming three letters. Elsewhere it is a single K,
			// except that an initial MCC is left to the later rules.
			if(At(i, "CC") && !(i == 1 && CharAt(0) == 'M')) {
				if(At(i + 2, "I", "E", "H") && !At(i + 2, "HU")) {
					if((i == 1 && CharAt(0) == 'A') || At(i - 1, "UCCEE", "UCCES")) Add("KS");
					else Add("X");
					return i + 3;
				}
				Add("K");
				return i + 2;
			}
			if(At(i, "CK", "CG", "CQ")) { Add("K"); return i + 2; }
			if(At(i, "CI", "CE", "CY")) {
				if(At(i, "CIO", "CIE", "CIA")) Add("S", "X");
				else Add("S");
				return i + 2;
			}
			// Any other C is K. A following space-separated C, Q or G is skipped, and so is a
			// doubled C, K or Q unless it starts CE or CI.
			Add("K");
			if(At(i + 1, " C", " Q", " G")) return i + 3;
			return At(i + 1, "C", "K", "Q") && !At(i + 1, "CE", "CI") ? i + 2 : i + 1;
		}
		int EncodeG(int i) {
			// GH is K after a consonant, and J or K at the start depending on the next letter. It
			// is silent with B, H or D two to four letters back, F in words like LAUGH, and
			// otherwise K unless it follows I.
			if(CharAt(i + 1) == 'H') {
				if(i > 0 && !IsVowel(i - 1)) Add("K");
				else if(i == 0) Add(CharAt(i + 2) == 'I' ? "J" : "K");
				else if((i > 1 && At(i - 2, "B", "H", "D")) || (i > 2 && At(i - 3, "B", "H", "D")) || (i > 3 && At(i - 4, "B", "H"))) { }
				else if(i > 2 && CharAt(i - 1) == 'U' && At(i - 3, "C", "G", "L", "R", "T")) Add("F");
				else if(CharAt(i - 1) != 'I') Add("K");
				return i + 2;
			}
			if(CharAt(i + 1) == 'N') {
				if(i == 1 && IsVowel(0) && !slavoGermanic) Add("KN", "N");
				else if(!At(i + 2, "EY") && !slavoGermanic) Add("N", "KN");
				else Add("KN");
				return i + 2;
			}
			if(At(i + 1, "LI") && !slavoGermanic) { Add("KL", "L"); return i + 2; }
			if(i == 0 && (CharAt(i + 1) == 'Y' || At(i + 1, "ES", "EP", "EB", "EL", "EY", "IB", "IL", "IN", "IE", "EI", "ER"))) { Add("K", "J"); return i + 2; }
			if((At(i + 1, "ER") || CharAt(i + 1) == 'Y') && !At(0, "DANGER", "RANGER", "MANGER") && !At(i - 1, "E", "I", "RGY", "OGY")) { Add("K", "J"); return i + 2; }
			if(At(i + 1, "E", "I", "Y") || At(i - 1, "AGGI", "OGGI")) {
				if(At(0, "VAN ", "VON ", "SCH") || At(i + 1, "ET")) Add("K");
				else if(At(i + 1, "IER ")) Add("J");
				else Add("J", "K");
				return i + 2;
			}
			return Single(i, "K");
		}
		int EncodeJ(int i) {
			if(At(i, "JOSE") || At(0, "SAN ")) {
				// The padding makes a lone JOSE end in a space, so JOSE as the whole first word
				// codes only H.
				if((i == 0 && CharAt(i + 4) == ' ') || At(0, "SAN ")) Add("H");
				else Add("J", "H");
				return i + 1;
			}
			if(i == 0) Add("J", "A");
			else if(IsVowel(i - 1) && !slavoGermanic && (CharAt(i + 1) == 'A' || CharAt(i + 1) == 'O')) Add("J", "H");
			else if(i == last) Add("J", "");
			else if(!At(i + 1, "L", "T", "K", "S", "N", "M", "B", "Z") && !At(i - 1, "S", "K", "L")) Add("J");
			return CharAt(i + 1) == 'J' ? i + 2 : i + 1;
		}
		int EncodeS(int i) {
			if(At(i - 1, "ISL", "YSL")) return i + 1;
			if(i == 0 && At(i, "SUGAR")) { Add("X", "S"); return i + 1; }
			if(At(i, "SH")) {
				Add(At(i + 1, "HEIM", "HOEK", "HOLM", "HOLZ") ? "S" : "X");
				return i + 2;
			}
			if(At(i, "SIO", "SIA")) {
				if(slavoGermanic) Add("S");
				else Add("S", "X");
				return i + 3;
			}
			if((i == 0 && At(i + 1, "M", "N", "L", "W")) || At(i + 1, "Z")) {
				Add("S", "X");
				return At(i + 1, "Z") ? i + 2 : i + 1;
			}
			if(At(i, "SC")) {
				if(CharAt(i + 2) == 'H') {
					if(At(i + 3, "ER", "EN")) Add("X", "SK");
					else if(At(i + 3, "OO", "UY", "ED", "EM")) Add("SK");
					else if(i == 0 && !IsVowel(3) && CharAt(3) != 'W') Add("X", "S");
					else Add("X");
				}
				else if(At(i + 2, "I", "E", "Y")) Add("S");
				else Add("SK");
				return i + 3;
			}
			if(i == last && At(i - 2, "AI", "OI")) Add("", "S");
			else Add("S");
			return At(i + 1, "S", "Z") ? i + 2 : i + 1;
		}
		int EncodeT(int i) {
			if(At(i, "TION", "TIA", "TCH")) { Add("X"); return i + 3; }
			if(At(i, "TH", "TTH")) {
				if(At(i + 2, "OM", "AM") || At(0, "VAN ", "VON ", "SCH")) Add("T");
				else Add("0", "T");
				return i + 2;
			}
			Add("T");
			return At(i + 1, "T", "D") ? i + 2 : i + 1;
		}
		int EncodeW(int i) {
			if(At(i, "WR")) { Add("R"); return i + 2; }
			if(i == 0 && IsVowel(i + 1)) Add("A", "F");
			else if(i == 0 && At(i, "WH")) Add("A");
			// A final W after a vowel, a W in an EWSKI-like ending, or any W in a word starting
			// SCH is silent in the primary key and F in the alternate.
			if((i == last && IsVowel(i - 1)) || At(i - 1, "EWSKI", "EWSKY", "OWSKI", "OWSKY") || At(0, "SCH")) { Add("", "F"); return i + 1; }
			if(At(i, "WICZ", "WITZ")) { Add("TS", "FX"); return i + 4; }
			return i + 1;
		}
	}
}
