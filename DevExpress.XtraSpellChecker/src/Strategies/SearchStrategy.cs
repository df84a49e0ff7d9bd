#pragma warning disable 1591
using System;
using System.Collections.Generic;
using DevExpress.XtraSpellChecker.Native;
using DevExpress.XtraSpellChecker.Parser;
using DevExpress.XtraSpellChecker.Rules;

namespace DevExpress.XtraSpellChecker.Strategies
{
	/// <summary>
	/// Walks a text word by word and stops at each word that repeats the word before it or that is
	/// in no dictionary. A handler of the checker's events may answer the error (Handled); otherwise
	/// FindNextError returns true and the caller, such as the spelling form, applies an operation
	/// with DoOperation and asks for the next error. Every operation is one undo step.
	/// </summary>
	public class SearchStrategy
	{
		const int MaxSuggestionDistance = 4;
		SpellCheckerBase spellChecker;
		TextControllerBase textController;
		DictionaryHelper dictionaryHelper;
		UndoManagerBase undoManager;
		List<string> ignoredWords = new List<string>();
		StrategyState state = StrategyState.Stop;
		SpellCheckErrorBase error;
		Position currentPosition = Position.Null;
		Position wordStartPosition = Position.Null;
		Position wordFinishPosition = Position.Null;
		Position deltaPosition = Position.Null;
		public SearchStrategy(SpellCheckerBase spellChecker, TextControllerBase textController)
		{
			this.spellChecker = spellChecker;
			this.textController = textController;
			spellChecker.LoadDictionaries();
			dictionaryHelper = new DictionaryHelper(spellChecker.Dictionaries, spellChecker.Culture, spellChecker.UseSharedDictionaries);
			undoManager = new UndoManagerBase(this);
		}
		#region Properties
		public TextControllerBase TextController
		{
			get { return textController; }
		}
		public StrategyState State
		{
			get { return state; }
		}
		/// <summary>
		/// The error the strategy stopped at, or null.
		/// </summary>
		public SpellCheckErrorBase Error
		{
			get { return error; }
		}
		/// <summary>
		/// Where the walk goes on. While an error is pending it is the error's start.
		/// </summary>
		public Position CurrentPosition
		{
			get { return currentPosition; }
			set { currentPosition = value; }
		}
		public Position WordStartPosition
		{
			get { return wordStartPosition; }
		}
		public Position WordFinishPosition
		{
			get { return wordFinishPosition; }
		}
		/// <summary>
		/// New text length minus old text length after the last replace.
		/// </summary>
		public Position DeltaPosition
		{
			get { return deltaPosition; }
		}
		public bool CanUndo
		{
			get { return undoManager.CanUndo; }
		}
		public bool CanAddWord
		{
			get { return dictionaryHelper.GetCustomDictionary() != null; }
		}
		/// <summary>
		/// Ignore All words, lower-cased with the checker's culture.
		/// </summary>
		internal List<string> IgnoredWords
		{
			get { return ignoredWords; }
		}
		#endregion
		#region Walk
		public bool FindNextError()
		{
			SetState(StrategyState.Checking);
			StrategyState found;
			while ((found = FindNextWrongWord()) != StrategyState.Stop)
			{
				SetState(found);
				RepeatedWordFoundEventArgs e = RaiseErrorFound();
				if (!e.Handled) return true;
				DoOperation(e.Result, e.Suggestion);
				if (state == StrategyState.Stop) return false;
				SetState(StrategyState.Checking);
			}
			error = null;
			SetState(StrategyState.Stop);
			return false;
		}
		StrategyState FindNextWrongWord()
		{
			error = null;
			while (true)
			{
				Position finish = textController.GetNextPosition(currentPosition);
				if (Position.Equals(finish, currentPosition)) return StrategyState.Stop;
				Position start = textController.GetWordStartPosition(finish);
				string word = textController.GetWord(start, finish);
				currentPosition = finish;
				if (IsSkipped(word)) continue;
				StrategyState found;
				if (String.Compare(textController.GetPreviousWord(start), word, true, spellChecker.Culture) == 0)
				{
					error = new SpellCheckErrorBase(word, new SuggestionCollection());
					found = StrategyState.RepeatedWordFound;
				}
				else if (!dictionaryHelper.FindWord(word))
				{
					error = new SpellCheckErrorBase(word, GetSuggestions(word));
					found = StrategyState.NotInDictionaryWordFound;
				}
				else continue;
				wordStartPosition = currentPosition = start;
				wordFinishPosition = finish;
				return found;
			}
		}
		/// <summary>
		/// Words with digits, words a handler cancels and Ignore All words are not checked.
		/// </summary>
		bool IsSkipped(string word)
		{
			foreach (char c in word)
				if (Char.IsDigit(c)) return true;
			BeforeCheckWordEventArgs e = new BeforeCheckWordEventArgs(word, false);
			spellChecker.OnBeforeCheckWord(e);
			return e.Cancel || ignoredWords.Contains(word.ToLower(spellChecker.Culture));
		}
		/// <summary>
		/// Near misses (one edit away) and words that sound alike, closest first.
		/// </summary>
		SuggestionCollection GetSuggestions(string word)
		{
			SuggestionCollection suggestions = dictionaryHelper.GetNearMissSuggestions(word, MaxSuggestionDistance);
			SuggestionCollection soundAlike = new SuggestionCollection();
			dictionaryHelper.GetDoubleMetaphoneSuggs(word, soundAlike, MaxSuggestionDistance);
			suggestions.Merge(soundAlike);
			suggestions.Sort(new SuggestionComparer());
			spellChecker.OnPrepareSuggestions(new PrepareSuggestionsEventArgs(word, suggestions));
			return suggestions;
		}
		/// <summary>
		/// A repeated word proposes Delete; a word not in the dictionary proposes Change to the
		/// closest suggestion.
		/// </summary>
		RepeatedWordFoundEventArgs RaiseErrorFound()
		{
			Position length = Position.Subtract(wordFinishPosition, wordStartPosition);
			if (state == StrategyState.RepeatedWordFound)
			{
				RepeatedWordFoundEventArgs repeated = new RepeatedWordFoundEventArgs(error.WrongWord, SpellCheckOperation.Delete, String.Empty, wordStartPosition, length, false);
				spellChecker.OnRepeatedWordFound(repeated);
				return repeated;
			}
			string suggestion = error.Suggestions.Count > 0 ? error.Suggestions[0].Suggestion : error.WrongWord;
			NotInDictionaryWordFoundEventArgs e = new NotInDictionaryWordFoundEventArgs(error.WrongWord, error.Suggestions, SpellCheckOperation.Change, suggestion, wordStartPosition, length, false);
			spellChecker.OnNotInDictionaryWordFound(e);
			return e;
		}
		void SetState(StrategyState value)
		{
			if (state == value) return;
			state = value;
			spellChecker.OnStateChanged(new StrategyStateChangedEventArgs(value));
		}
		#endregion
		#region Operations
		/// <summary>
		/// Applies the operation to the pending error; the suggestion is the new text of a change.
		/// </summary>
		public void DoOperation(SpellCheckOperation operation, string suggestion)
		{
			if (operation == SpellCheckOperation.Undo)
			{
				Undo();
				return;
			}
			if (operation == SpellCheckOperation.Cancel)
			{
				error = null;
				SetState(StrategyState.Stop);
				return;
			}
			string word = error.WrongWord, result = suggestion;
			CompositeUndoItem step = undoManager.AddStep();
			currentPosition = wordFinishPosition;
			switch (operation)
			{
				case SpellCheckOperation.Ignore:
					AddUndoItem(step, new UndoIgnoreItem(this), word);
					result = word;
					break;
				case SpellCheckOperation.IgnoreAll:
					ignoredWords.Add(word.ToLower(spellChecker.Culture));
					AddUndoItem(step, new UndoIgnoreAllItem(this), word.ToLower(spellChecker.Culture));
					result = word;
					break;
				case SpellCheckOperation.AddToDictionary:
					dictionaryHelper.AddWord(word);
					AddUndoItem(step, new UndoAddWordItem(this), word);
					result = word;
					break;
				case SpellCheckOperation.Delete:
					Position start = wordStartPosition, finish = wordFinishPosition;
					UndoReplaceItem item = new UndoReplaceItem(this);
					item.OldText = textController.DeleteWord(ref start, ref finish);
					item.StartPosition = item.FinishPosition = currentPosition = start;
					step.AddUndoItem(item);
					result = String.Empty;
					break;
				case SpellCheckOperation.ChangeAll:
					currentPosition = Replace(step, new UndoReplaceItem(this), wordStartPosition, wordFinishPosition, suggestion);
					Position position = currentPosition;
					while (true)
					{
						Position next = textController.GetNextPosition(position);
						if (Position.Equals(next, position)) break;
						Position nextStart = textController.GetWordStartPosition(next);
						position = textController.GetWord(nextStart, next) == word ? Replace(step, new UndoSilentReplaceItem(this), nextStart, next, suggestion) : next;
					}
					break;
				default:
					currentPosition = Replace(step, new UndoReplaceItem(this), wordStartPosition, wordFinishPosition, suggestion);
					break;
			}
			spellChecker.OnAfterCheckWord(new AfterCheckWordEventArgs(word, result, operation, wordStartPosition));
			error = null;
		}
		void AddUndoItem(CompositeUndoItem step, UndoItemBase item, string oldText)
		{
			item.StartPosition = wordStartPosition;
			item.FinishPosition = wordFinishPosition;
			item.OldText = oldText;
			step.AddUndoItem(item);
		}
		/// <summary>
		/// Returns the end of the new text.
		/// </summary>
		Position Replace(CompositeUndoItem step, UndoReplaceItem item, Position start, Position finish, string text)
		{
			Position oldLength = textController.FinishPosition;
			item.OldText = textController.ReplaceWord(start, finish, text);
			deltaPosition = Position.Subtract(textController.FinishPosition, oldLength);
			item.StartPosition = start;
			item.FinishPosition = Position.Add(finish, deltaPosition);
			step.AddUndoItem(item);
			return item.FinishPosition;
		}
		/// <summary>
		/// Takes back the last operation. A pending error is dropped; the next FindNextError finds
		/// it again, or the word the undone operation touched when that word is checked again.
		/// </summary>
		public void Undo()
		{
			error = null;
			undoManager.Undo();
		}
		#endregion
		/// <summary>
		/// Undoing Ignore All takes the word off the list and checks it again.
		/// </summary>
		class UndoIgnoreAllItem : UndoIgnoreItem
		{
			public UndoIgnoreAllItem(SearchStrategy searchStrategy) : base(searchStrategy) { }
			protected override void DoAtomarUndoOperationCore()
			{
				SearchStrategy.IgnoredWords.Remove(OldText);
			}
		}
	}
}
