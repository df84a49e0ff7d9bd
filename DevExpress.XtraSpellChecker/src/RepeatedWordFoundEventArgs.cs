/*
 * Describes a found word with the operation to apply, a suggested replacement and a handled flag.
 * Result, Suggestion and Handled have setters, so a handler can change them; Word, StartPosition
 * and Length stay as constructed.
 */
using System;
using DevExpress.XtraSpellChecker.Parser;

namespace DevExpress.XtraSpellChecker
{
	public class RepeatedWordFoundEventArgs : EventArgs {
		SpellCheckOperation result;
		string suggestion;
		string word;
		bool handled;
		/// <summary>
		/// Length is typed as a Position, not an int.
		/// </summary>
		Position startPosition, length;
		public RepeatedWordFoundEventArgs(string word, SpellCheckOperation result, string suggestion, Position startPosition, Position length, bool handled) {
			this.word = word;
			this.result = result;
			this.suggestion = suggestion;
			this.startPosition = startPosition;
			this.length = length;
			this.handled = handled;
		}
		public string Word { get { return word; } }
		public SpellCheckOperation Result { 
			get { return result; }
			set { result = value; }
		}
		public string Suggestion { 
			get { return suggestion; }
			set { suggestion = value; }
		}
		public Position StartPosition { get { return startPosition; } }
		public Position Length { get { return length; } }
		public bool Handled { 
			get { return handled; }
			set { handled = value; }
		}
	}
}
