/*
 * Applies one kind of edit at each position of a word and keeps a lowercase candidate only when
 * its distance is within the limit and each piece is a dictionary word. Reset rebuilds the working
 * builder from the snapshot taken at construction before each position, so edits never pile up.
 */
#region using
using DevExpress.XtraSpellChecker.Native;
using System;
using System.Collections;
using System.Globalization;
using System.Text;
#endregion

namespace DevExpress.XtraSpellChecker.Algorithms {
	public abstract class OperationBase {
		StringBuilder input;
		DictionaryHelper helper;
		ArrayList badList;
		string inputString, loweredInputString;
		char[] separator;
		protected internal virtual bool IsFinished { get { return true; } }
		public OperationBase(StringBuilder input, DictionaryHelper helper) {
			this.input = input;
			this.helper = helper;
			badList = new ArrayList();
			inputString = input.ToString();
			loweredInputString = InputString.ToLower(Culture);
			separator = new char[] { ' ', '\t', '\n', '\r', '-' };
		}
		protected StringBuilder Input { get { return input; } }
		public DictionaryHelper Helper { get { return helper; } }
		public string InputString { get { return inputString; } }
		protected ArrayList BadList { get { return badList; } }
		protected string LoweredInputString { get { return loweredInputString; } }
		protected internal virtual void Reset() {
			// The capacity is one more than the word, so a single inserted character fits.
			input = new StringBuilder(inputString, inputString.Length + 1);
		}
		protected virtual bool NeedAddSuggestion(string suggestion, int distance, int maxDistance) {
			if(distance > maxDistance || BadList.Contains(suggestion)) return false;
			// A count of 2 gives at most two pieces, so a space from InsertSpaceOperation yields
			// two words to look up. A rejected candidate goes into BadList so it is not looked up
			// again.
			string[] splitted = suggestion.Split(separator, 2);
			foreach(string s in splitted) {
				if(s != "" && !Helper.FindWord(s)) {
					BadList.Add(suggestion);
					return false;
				}
			}
			return true;
		}
		protected CultureInfo Culture { get { return Helper.Culture; } }
		public abstract string GetNextSuggestion(int position);
		public virtual void GenerateSuggestions(StringBuilder input, SuggestionCollection suggestions, int maxDistance) {
			for(int i = 0, length = input.Length; i < length; i++) {
				Reset();
				do {
					string suggestion = GetNextSuggestion(i).ToLower(Culture);
					if(suggestion != string.Empty && !suggestions.Contains(suggestion)) {
						int distance = Helper.CalcDistance(LoweredInputString, suggestion);
						// In a do-while loop, continue jumps to the IsFinished check, so a
						// rejected candidate still moves the operation on.
						if(!NeedAddSuggestion(suggestion, distance, maxDistance)) continue;
						suggestions.Add(new SuggestionBase(suggestion, distance));
					}
				} while(!IsFinished);
			}
		}
	}
}
