/*
 * Text controller over a plain string, keeping a StringBuilder copy for edits. OnTextChanged
 * rebuilds the builder from Text, and deletes and replacements change the builder and then copy it
 * back into Text. Word navigation scans Text: the next position is the end of the next word, the
 * word start is found by scanning backward, the previous position is the end of the preceding
 * word, and punctuation is trimmed from word edges. Every position must be an IntPosition offset.
 */
#pragma warning disable 1591
using System;
using System.Text;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Parser;

namespace DevExpress.XtraSpellChecker.Parser
{
	public class SimpleTextController : TextControllerBase
	{
		/// <summary>
		/// Stays null until OnTextChanged runs, so reading or editing words before any text has
		/// been set throws.
		/// </summary>
		StringBuilder builder = null;
		UndoManagerBase fUndoManager;
		bool isUndoOperation = false;
		public SimpleTextController()
		{
		}
		protected virtual void OnTextModified()
		{
			this.Text = builder.ToString();
		}
		protected virtual UndoManagerBase CreateUndoManager()
		{
			return new UndoManagerBase(null);
		}
		protected virtual bool IsUndoOperation
		{
			get
			{
				return this.isUndoOperation;
			}
			set
			{
				this.isUndoOperation = value;
			}
		}
		protected virtual UndoManagerBase UndoManager
		{
			get
			{
				if (this.fUndoManager == null)
				{
					this.fUndoManager = this.CreateUndoManager();
				}
				return this.fUndoManager;
			}
		}
		protected virtual IntPosition GetIntPositionInstance(Position pos) {
			// Null maps to offset 0, and any other Position type throws.
			if (pos == null) return IntPosition.Null;
			IntPosition intPosition = pos as IntPosition;
			if (intPosition == null)
			{
				throw new NotSupportedException("Unsupported position class");
			}
			return intPosition;
		}

		#region Parser members implementation
		protected override char GetCharAtPos(Position pos)
		{
			IntPosition position = GetIntPositionInstance(pos);
			return Text[position.ActualIntPosition];
		}
		protected override Position GetTextLengthCore(string text)
		{
			if (text == null)
			{
				return Position.Null;
			}
			else
			{
				return new IntPosition(text.Length);
			}
		}
		protected override string GetWordCore(Position start, Position finish) {
			IntPosition startPos = GetIntPositionInstance(start);
			IntPosition finishPos = GetIntPositionInstance(finish);
			// The length is finish minus start, so finish must not precede start. Reads come from
			// the builder, not from Text.
			char[] result = new char[finishPos.ActualIntPosition - startPos.ActualIntPosition];
			builder.CopyTo(startPos.ActualIntPosition, result, 0, result.Length);
			return new string(result);
		}
		protected virtual void CalcPositionsForDelete(ref Position start, ref Position finish) 
		{
			// Widens the range by one character to take a neighbouring separator along. In "aa bb
			// cc", deleting 3–5 becomes 2–5 and leaves "aa cc". At offset 0, "aa" in "aa bb"
			// becomes 0–3 and leaves "bb".
			if (Position.IsGreater(start, Position.Null)) 
			{
				IntPosition startPos = GetIntPositionInstance(start);
				start = new IntPosition(startPos.ActualIntPosition - 1);
			} 
			else if (Position.IsLess(finish, FinishPosition)) 
			{
				IntPosition finishPos = GetIntPositionInstance(finish);
				finish = new IntPosition(finishPos.ActualIntPosition + 1);
			}
		}
		protected virtual void InternalDeleteWord(Position start, Position finish) 
		{
			IntPosition startPos = GetIntPositionInstance(start);
			IntPosition finishPos = GetIntPositionInstance(finish);
			builder = builder.Remove(startPos.ActualIntPosition, finishPos.ActualIntPosition - startPos.ActualIntPosition);
		}
		protected override void DeleteWordCore(ref Position start, ref Position finish)
		{
			CalcPositionsForDelete(ref start, ref finish);
			GetWord(start, finish);
			InternalDeleteWord(start, finish);
			OnTextModified();
		}

		protected override Position GetWordStartPositionCore(Position pos) 
		{
			IntPosition position = GetIntPositionInstance(pos);
			// Offset 0 is already a word start.
			if (position.ActualIntPosition == 0) 
				return position;
			Position result;
			// At the end of the text, on a separator or on punctuation, the start is searched from
			// a separator. Otherwise the scan begins inside a word.
			if (Text.Length == position.ActualIntPosition || IsCharIsSeparator(Text[position.ActualIntPosition]) || Char.IsPunctuation(Text[position.ActualIntPosition]))
			{
				result = GetWordStartPositionWhenPosIsSeparator(position);
			}
			else
			{
				result = GetWordStartPositionWhenPosIsLetter(position);
			}
			return CorrectForPunctuationInTheStart(result);
		}
		protected virtual Position GetWordStartPositionWhenPosIsLetter(Position pos) 
		{
			if (Position.Equals(pos, Position.Null)) return pos;
			// Moves forward to the end of the current word and then searches backward from there.
			return GetWordStartPositionWhenPosIsSeparator(GetNextPositionCore(pos));
		}
		bool IsPosIsTheEndOfTheWord(Position pos) 
		{
			IntPosition position = GetIntPositionInstance(pos);
			// True when the character just before pos is not a separator.
			return position.ActualIntPosition > 0 && ! IsCharIsSeparator(Text[position.ActualIntPosition - 1]);
		}
		protected virtual Position GetWordStartPositionWhenPosIsSeparator(Position pos) 
		{
			if (IsPosIsTheEndOfTheWord(pos)) return GetWordStartPositionWhenPosIsSeparatorInTheEndOfTheWord(pos);
			IntPosition thisPosition = GetIntPositionInstance(pos);
			IntPosition finishPosition = GetIntPositionInstance(FinishPosition);
			int index = thisPosition.ActualIntPosition;
			// Skips forward over separators and returns FinishPosition if only separators remain.
			for (; (index < finishPosition.ActualIntPosition) && IsCharIsSeparator(Text[index]); index++) ;
			if (index == finishPosition.ActualIntPosition)
			{
				return finishPosition;
			}
			return new IntPosition(index);
		}
		protected virtual Position GetWordStartPositionWhenPosIsSeparatorInTheEndOfTheWord(Position pos) 
		{
			IntPosition thisPosition = GetIntPositionInstance(pos);
			IntPosition startPosition = new IntPosition(0);
			int index = thisPosition.ActualIntPosition;
			// Walks back to the first separator and returns the offset after it, or 0. In "aa bb"
			// from 5, it stops at the space at 2 and returns 3.
			if (index > 0)
				while (--index >= startPosition.ActualIntPosition)
					if (IsCharIsSeparator(Text[index]))
					{
						index++;
						break;
					}
					else if (index == 0) break;
			return new IntPosition(index);
		}
		protected override void ReplaceWordCore(Position start, Position finish, string word)
		{
			// start must be an IntPosition, because the as-cast result is dereferenced. The old
			// word is removed and the new one inserted at the same offset.
			IntPosition startPos = start as IntPosition;
			GetWord(start, finish);
			InternalDeleteWord(start, finish);
			builder = builder.Insert(startPos.ActualIntPosition, word);
			OnTextModified();
		}
		/// <summary>
		/// Moves a word end back over trailing punctuation. In "hi!! x", separator 4 becomes 2.
		/// Once it moves, Text[0] is never tested, so the result is at least 1.
		/// </summary>
		int CorrectForPunctuation(int separatorPos)
		{
			if (separatorPos > 0)
			{
				int index = (separatorPos - 1);
				if (! Char.IsPunctuation(Text[index])) return separatorPos;
				do
				{
					index--;
				}
				while (index > 0 && Char.IsPunctuation(Text[index]));
				return ++index;
			}
			return separatorPos;
		}
		protected virtual Position CorrectForPunctuationInTheStart(Position pos) 
		{			
			// Skips leading punctuation forward. If punctuation runs to the end of the text, the
			// result is the last index.
			if (Position.IsLess(pos, FinishPosition) && Char.IsPunctuation(GetCharAtPos(pos))) {
				IntPosition result = GetIntPositionInstance(pos);
				int index = result.ActualIntPosition;
				for (; index < Text.Length; index++) 
				{
					if (! Char.IsPunctuation(Text[index])) break;
				}
				if (index == Text.Length) index--;
				return new IntPosition(index);
			}
			return pos;
		}
		protected virtual Position GetNextWordStartPosition(Position pos) 
		{
			int offset = GetIntPositionInstance(pos).ActualIntPosition;
			int finish = GetIntPositionInstance(FinishPosition).ActualIntPosition;
			// Finds the first letter or digit at or after pos, or returns FinishPosition if there
			// is none.
			for (int start = offset; start < finish; start++) 
				if (Char.IsLetterOrDigit(Text[start]))
					return new IntPosition(start);
			return FinishPosition;
		}
		protected override Position GetNextPositionCore(Position pos)
		{
			IntPosition position = GetIntPositionInstance(pos);
			// Clamps out-of-range input: beyond the end goes to the length, and negative goes to
			// 0.
			if (position.ActualIntPosition >= Text.Length) 
				return new IntPosition(Text.Length);
			if (position.ActualIntPosition < 0)
				return IntPosition.Null;
			position = GetIntPositionInstance(GetNextWordStartPosition(pos));
			// With no further word, pos is returned unchanged.
			if (Position.Equals(position, FinishPosition)) return pos;
			int separatorPos = Text.IndexOfAny(Separators, position.ActualIntPosition);
			// With no separator, the word runs to the end of the text.
			separatorPos = separatorPos == -1 ? Text.Length : separatorPos;
			separatorPos = CorrectForPunctuation(separatorPos);
			return new IntPosition(separatorPos);
		}
		protected override Position GetPrevPositionCore(Position pos) 
		{
			// Unlike the other members, this one does not map null to Null, so pos must be a
			// non-null IntPosition.
			IntPosition position = pos as IntPosition;
			if (position.ActualIntPosition > Text.Length)
				return new IntPosition(Text.Length);
			if (position.ActualIntPosition < 0)
				return IntPosition.Null;
			int index = (position.ActualIntPosition == Text.Length) ? position.ActualIntPosition - 1: position.ActualIntPosition;
			// Skips trailing separators, then the current word, then separators and other
			// non-alphanumerics, then runs forward to the end of the previous word. In "ab cd"
			// from 5, the result is 2.
			while (index > 0 && IsCharIsSeparator(Text[index]))
				index--;
			while (index > 0 && !IsCharIsSeparator(Text[index]))
				index--;
			while (index > 0 && ((IsCharIsSeparator(Text[index])) ? true : !Char.IsLetterOrDigit(Text[index])))
				index--;
			if (index != 0) while (index < Text.Length)
				{
					if (IsCharIsSeparator(Text[index])) break;
					index++;
				}
			index = CorrectForPunctuation(index);
			return new IntPosition(index);
		}
		protected override bool HasLettersCore(Position start, Position finish)
		{
			string result = GetWord(start, finish);
			// Whitespace-only ranges count as having no letters.
			result = result.Trim();
			if (result == String.Empty || result == null)
			{
				return false;
			}
			for (int i = 0; i < result.Length; i++)
			{
				if (Char.IsLetterOrDigit(result[i]))
				{
					return true;
				}
			}
			return false;
		}
		protected override string GetPreviouseWordCore(Position pos)
		{
			// The previous word spans from the word start of GetPrevPosition(pos) up to that
			// position.
			Position finishPos = GetPrevPosition(pos);
			Position startPos = GetWordStartPosition(finishPos);
			return GetWord(startPos, finishPos);
		}
		protected virtual void RecreateTextBuilder() 
		{
			builder = null;
			builder = new StringBuilder(Text);
		}
		#endregion

		protected override void  OnTextChanged()
		{
			// Rebuilds the builder before the base handler runs, so edits always start from the
			// current Text.
			RecreateTextBuilder();
			base.OnTextChanged();
		}
	}
}
