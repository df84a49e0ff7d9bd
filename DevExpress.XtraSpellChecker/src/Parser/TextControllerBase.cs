#pragma warning disable 1591
using System;
namespace DevExpress.XtraSpellChecker.Parser
{
	/// <summary>
	/// A text and the means to walk it word by word and edit it. Words are separated by whitespace
	/// only; the derived controller trims punctuation. Every read goes through GetWord, which keeps
	/// the text it returned, so ReplaceWord and DeleteWord hand back the text they removed.
	/// </summary>
	public abstract class TextControllerBase
	{
		static char[] separators = new char[] { ' ', '\t', '\r', '\n' };
		string text;
		string lastWord = String.Empty;
		/// <summary>
		/// Every assignment raises OnTextChanged, the first one included.
		/// </summary>
		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				OnTextChanged();
			}
		}
		public Position FinishPosition
		{
			get { return GetTextLengthCore(Text); }
		}
		public char[] Separators
		{
			get { return separators; }
		}
		public bool IsCharIsSeparator(char c)
		{
			return Array.IndexOf(separators, c) >= 0;
		}
		public string GetWord(Position start, Position finish)
		{
			lastWord = GetWordCore(start, finish);
			return lastWord;
		}
		/// <summary>
		/// The end of the next word at or after the position, or the position itself when no word
		/// follows.
		/// </summary>
		public Position GetNextPosition(Position pos)
		{
			return GetNextPositionCore(pos);
		}
		public Position GetPrevPosition(Position pos)
		{
			return GetPrevPositionCore(pos);
		}
		public Position GetWordStartPosition(Position pos)
		{
			return GetWordStartPositionCore(pos);
		}
		public string GetPreviousWord(Position pos)
		{
			return GetPreviouseWordCore(pos);
		}
		public string ReplaceWord(Position start, Position finish, string word)
		{
			ReplaceWordCore(start, finish, word);
			return lastWord;
		}
		/// <summary>
		/// The controller may widen the range to take a separator along; start and finish come
		/// back as the range that was removed.
		/// </summary>
		public string DeleteWord(ref Position start, ref Position finish)
		{
			DeleteWordCore(ref start, ref finish);
			return lastWord;
		}
		protected abstract char GetCharAtPos(Position pos);
		protected abstract Position GetTextLengthCore(string text);
		protected abstract string GetWordCore(Position start, Position finish);
		protected abstract void DeleteWordCore(ref Position start, ref Position finish);
		protected abstract Position GetWordStartPositionCore(Position pos);
		protected abstract void ReplaceWordCore(Position start, Position finish, string word);
		protected abstract Position GetNextPositionCore(Position pos);
		protected abstract Position GetPrevPositionCore(Position pos);
		protected abstract bool HasLettersCore(Position start, Position finish);
		protected abstract string GetPreviouseWordCore(Position pos);
		protected virtual void OnTextChanged()
		{
		}
	}
}
