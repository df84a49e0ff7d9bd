/*
 * Runs the DevExpress SpellChecker.Check over a multiline TextBox with a small custom English
 * dictionary, and answers each error from a queue of scripted operations instead of the dialog.
 * Answer records every reported word and sets the operation. Check wires Answer to both error
 * events, runs the check, and requires the queue to be empty afterwards, so every scripted answer
 * was used. The tests then compare the corrected text and the order of reported words.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraSpellChecker;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// SpellChecker.Check on a text box, with the errors answered by event handlers instead of the
	/// dialog: the words are reported in order and the operations give the right text.
	/// </summary>
	[TestFixture]
	public class SpellCheckerCheckTests
	{
		static readonly CultureInfo English = new CultureInfo("en-US");
		SpellCheckerCustomDictionary words;
		Queue<string> answers;
		List<string> reported;

		[SetUp]
		public void CreateDictionary()
		{
			// A custom dictionary with an empty path is loaded and then given six words, so only
			// those words count as spelled right.
			words = new SpellCheckerCustomDictionary("", English);
			words.Load();
			words.AddWords(new string[] { "the", "cat", "sat", "on", "mat", "end" });
			reported = new List<string>();
		}

		// Each answer is "Operation" or "Operation:new text".
		void Answer(object sender, RepeatedWordFoundEventArgs e)
		{
			reported.Add(e.Word);
			// "Change:The" gives the operation Change and the suggestion "The", while "Delete" has
			// no suggestion and gets null. Handled is set so that the handler's answer is used.
			string[] answer = answers.Dequeue().Split(':');
			e.Result = (SpellCheckOperation)Enum.Parse(typeof(SpellCheckOperation), answer[0]);
			e.Suggestion = answer.Length > 1 ? answer[1] : null;
			e.Handled = true;
		}

		string Check(SpellChecker checker, string text, params string[] answerList)
		{
			answers = new Queue<string>(answerList);
			checker.NotInDictionaryWordFound += Answer;
			checker.RepeatedWordFound += Answer;
			using (TextBox box = new TextBox())
			{
				box.Multiline = true;
				box.Text = text;
				Assert.IsTrue(checker.CanCheck(box));
				checker.Check(box);
				Assert.AreEqual(0, answers.Count, "errors not reported");
				return box.Text;
			}
		}

		SpellChecker CreateChecker()
		{
			SpellChecker checker = new SpellChecker();
			// Shared dictionaries are off, so only the test's own dictionary decides.
			checker.UseSharedDictionaries = false;
			checker.Culture = English;
			checker.Dictionaries.Add(words);
			return checker;
		}

		[Test]
		public void ChangeDeleteChangeAllIgnoreAllAndAdd()
		{
			// Teh is changed; the repeated "on" is deleted; ChangeAll at "teh" also fixes the
			// later one without a report; IgnoreAll hides "zorp"; AddToDictionary at blorf lets
			// its second copy pass and puts it in the dictionary.
			string text = Check(CreateChecker(), "Teh cat sat on on the mat, teh end teh. Zorp sat zorp blorf mat blorf",
				"Change:The", "Delete", "ChangeAll:the", "IgnoreAll", "AddToDictionary");
			Assert.AreEqual("The cat sat on the mat, the end the. Zorp sat zorp blorf mat blorf", text);
			CollectionAssert.AreEqual(new string[] { "Teh", "on", "teh", "Zorp", "blorf" }, reported);
			Assert.IsTrue(words.FindWord("blorf"));
		}

		[Test]
		public void UndoRestoresTheTextAndChecksTheWordAgain()
		{
			// Undo at cta reverts the Delete and reports the second "on" again; Undo there reverts
			// the Change and reports Teh again. Both are then ignored, and cta is changed, which
			// gives seven reports.
			string text = Check(CreateChecker(), "Teh on on cta.",
				"Change:The", "Delete", "Undo", "Undo", "Ignore", "Ignore", "Change:cat");
			Assert.AreEqual("Teh on on cat.", text);
			CollectionAssert.AreEqual(new string[] { "Teh", "on", "cta", "on", "Teh", "on", "cta" }, reported);
		}

		[Test]
		public void UndoOfIgnoreAllReportsTheWordAgain()
		{
			// Undo at blorf reverts IgnoreAll at zorp, so zorp is reported again and ignored.
			// blorf becomes mat, and the last zorp is reported once more and becomes end.
			string text = Check(CreateChecker(), "zorp cat blorf zorp",
				"IgnoreAll", "Undo", "Ignore", "Change:mat", "Change:end");
			Assert.AreEqual("zorp cat mat end", text);
			CollectionAssert.AreEqual(new string[] { "zorp", "blorf", "zorp", "blorf", "zorp" }, reported);
		}

		[Test]
		public void CheckRunsOverASharedDictionaryThatLoadedNothing()
		{
			// As the program does it: the dictionary is only in the shared storage, with empty paths.
			SharedDictionaryStorage storage = new SharedDictionaryStorage();
			try
			{
				SpellChecker checker = new SpellChecker();
				checker.Culture = English;
				SpellCheckerISpellDictionary dictionary = new SpellCheckerISpellDictionary("", "", checker.Culture);
				dictionary.Load();
				storage.Dictionaries.Add(dictionary);
				Assert.AreEqual("hello 42 world", Check(checker, "helo 42 wrld", "Change:hello", "Change:world"));
				CollectionAssert.AreEqual(new string[] { "helo", "wrld" }, reported);
			}
			finally
			{
				storage.Dispose();
			}
		}
	}
}
