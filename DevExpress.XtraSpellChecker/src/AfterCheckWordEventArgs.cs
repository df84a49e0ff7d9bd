/*
 * Reports the outcome of checking one word: the word as found, the word after any change, the
 * operation applied and where the word starts. Every value is fixed at construction and read-only.
 */
using System;
using DevExpress.XtraSpellChecker.Parser;

namespace DevExpress.XtraSpellChecker
{
	public class AfterCheckWordEventArgs : EventArgs {
		string originalWord, changedWord;
		SpellCheckOperation operation;
		Position startPosition;
		/// <summary>
		/// The argument named result is what Operation later returns.
		/// </summary>
		public AfterCheckWordEventArgs(string originalWord, string changedWord, SpellCheckOperation result, Position startPosition) {
			this.changedWord = changedWord;
			this.originalWord = originalWord;
			this.operation = result;
			this.startPosition = startPosition;
		}
		public string OriginalWord { get { return originalWord; } }
		public string ChangedWord { get { return changedWord; } }
		public SpellCheckOperation Operation { get { return operation; } }
		public Position StartPosition { get { return startPosition; } }
	}
}
