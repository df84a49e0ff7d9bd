/*
 * Writes dictionary files into a fresh temp folder for each test and loads them into the
 * DevExpress dictionary classes: a plain word list, an ISpell pair and an OpenOffice pair with
 * affix rules. Each test checks which words and derived forms are found and that a check suggests
 * the intended word. Suggest runs the library's search strategy over a single word with only the
 * given dictionary. Other tests check the DoubleMetaphone keys, and check that DictionariesLoader
 * signals completion even when one dictionary fails to load.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using DevExpress.XtraSpellChecker;
using DevExpress.XtraSpellChecker.Algorithms;
using DevExpress.XtraSpellChecker.Native;
using DevExpress.XtraSpellChecker.Parser;
using DevExpress.XtraSpellChecker.Strategies;
using NUnit.Framework;

namespace Tests
{
	/// <summary>
	/// The spell checker's dictionaries: each kind loads files made here, finds its words and the
	/// forms its affix rules give, and a check offers suggestions for a misspelling.
	/// </summary>
	[TestFixture]
	public class SpellCheckerDictionaryTests
	{
		static readonly CultureInfo English = new CultureInfo("en-US");
		string folder;

		[SetUp]
		public void CreateFolder()
		{
			// A GUID in the name gives each test its own folder, which TearDown deletes
			// recursively.
			folder = Path.Combine(Path.GetTempPath(), "spell" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
		}

		[TearDown]
		public void DeleteFolder()
		{
			Directory.Delete(folder, true);
		}

		string Write(string name, Encoding encoding, params string[] lines)
		{
			string path = Path.Combine(folder, name);
			File.WriteAllLines(path, lines, encoding);
			return path;
		}

		// The suggestions that a check of the word offers with only this dictionary.
		static SuggestionCollection Suggest(SpellCheckerDictionaryBase dictionary, string word)
		{
			SpellChecker checker = new SpellChecker();
			checker.UseSharedDictionaries = false;
			checker.Culture = dictionary.Culture;
			checker.Dictionaries.Add(dictionary);
			SimpleTextController text = new SimpleTextController();
			text.Text = word;
			// The word must be found as an error, since only a reported error carries suggestions;
			// the assert message names the word.
			SearchStrategy strategy = new SearchStrategy(checker, text);
			Assert.IsTrue(strategy.FindNextError(), word + " was not reported");
			return strategy.Error.Suggestions;
		}

		static void AssertWords(SpellCheckerDictionaryBase dictionary, bool expected, params string[] words)
		{
			// Each word serves as its own failure message.
			foreach (string word in words)
				Assert.AreEqual(expected, dictionary.FindWord(word), word);
		}

		[Test]
		public void WordListLoadsFindsAndSuggests()
		{
			SpellCheckerDictionary dictionary = new SpellCheckerDictionary(Write("words.dic", Encoding.UTF8, "house", "Mouse", "cat", "night"), English);
			dictionary.Load();
			Assert.IsTrue(dictionary.Loaded);
			// Lookup ignores case: "Mouse" is stored but "mouse" is found, and so is "CAT".
			AssertWords(dictionary, true, "house", "mouse", "CAT");
			AssertWords(dictionary, false, "huose", "hous");
			// huose is one transposition away from house.
			Assert.IsTrue(Suggest(dictionary, "huose").Contains("house"));
			// Two edits away: only the sound-alike (double metaphone) index finds it.
			Assert.IsTrue(Suggest(dictionary, "nite").Contains("night"));
		}

		[Test]
		public void ISpellPairLoadsWithAffixForms()
		{
			// Each rule line reads condition > strip,append. Through S, fly gives flies and boy
			// gives boys; through U, S and D, lock gives unlock, locks, unlocks and locked; bake
			// through D gives baked.
			string affixes = Write("en.aff", Encoding.ASCII,
				"# comment", "prefixes", "flag *U:", "    .   >   UN      # do > undo",
				"suffixes", "flag *S:", "    [^AEIOU]Y  >  -Y,IES", "    [AEIOU]Y  >  S", "    [^Y]  >  S",
				"flag D:", "    E  >  D", "    [^E]  >  ED");
			string words = Write("en.dic", Encoding.ASCII, "fly/S", "boy/S", "lock/USD", "bake/D");
			SpellCheckerISpellDictionary dictionary = new SpellCheckerISpellDictionary(words, affixes, English);
			dictionary.Load();
			Assert.IsTrue(dictionary.Loaded);
			AssertWords(dictionary, true, "fly", "flies", "boys", "lock", "locks", "unlock", "unlocks", "locked", "baked");
			// D does not combine with prefixes, and each rule applies only where its condition holds.
			AssertWords(dictionary, false, "flys", "boies", "unlocked", "bakeed", "unfly");
			// The suggestion must be the S form flies.
			Assert.IsTrue(Suggest(dictionary, "flyes").Contains("flies"));
		}

		[Test]
		public void OpenOfficePairLoadsWithItsEncodingAndAffixForms()
		{
			// Code page 28591 is ISO-8859-1, which matches the SET line, so é is written and read
			// back as a single byte.
			Encoding latin1 = Encoding.GetEncoding(28591);
			string affixes = Write("en.aff", latin1, "SET ISO8859-1", "TRY esianrtolcdugmphbyfvkwz\u00e9",
				"PFX A Y 1", "PFX A 0 re .",
				"SFX B Y 3", "SFX B y ied [^aeiou]y", "SFX B 0 ed [aeiou]y", "SFX B 0 ed [^y]");
			// try gets y→ied after a consonant plus y (tried), re (retry) and both at once
			// (retried). play keeps its y (played). work gets worked and reworked. replay fails
			// because play has no A flag.
			string words = Write("en.dic", latin1, "4", "try/AB", "play/B", "work/AB", "caf\u00e9");
			SpellCheckerOpenOfficeDictionary dictionary = new SpellCheckerOpenOfficeDictionary(words, affixes, English);
			dictionary.Load();
			Assert.IsTrue(dictionary.Loaded);
			Assert.AreEqual(28591, dictionary.Encoding.CodePage);
			AssertWords(dictionary, true, "caf\u00e9", "tried", "retry", "retried", "played", "worked", "reworked");
			// The first line is the word count, not a word.
			AssertWords(dictionary, false, "4", "tryed", "playied", "replay", "cafe");
			// The é from these files must appear in the dictionary's alphabet.
			Assert.IsTrue(dictionary.Alphabet.Contains('\u00e9'));
			Assert.IsTrue(Suggest(dictionary, "wrok").Contains("work"));
		}

		[Test]
		public void DoubleMetaphoneGivesThePublishedKeys()
		{
			// Each row is a word, its expected primary key and its expected alternate key; they
			// are compared joined as "primary/alternate", so one failure shows both.
			string[,] cases = {
				{ "Smith", "SM0", "XMT" }, { "Schmidt", "XMT", "SMT" }, { "Xavier", "SF", "SFR" },
				{ "Knight", "NT", "NT" }, { "Thumb", "0M", "TM" }, { "Caesar", "SSR", "SSR" } };
			DoubleMetaphoneAlgorithm algorithm = new DoubleMetaphoneAlgorithm();
			for (int i = 0; i < cases.GetLength(0); i++)
			{
				string primary = null, alternate = null;
				algorithm.DoubleMetaphone(cases[i, 0], ref primary, ref alternate, English);
				Assert.AreEqual(cases[i, 1] + "/" + cases[i, 2], primary + "/" + alternate, cases[i, 0]);
			}
		}

		[Test]
		public void LoaderFinishesAndSignals()
		{
			// Two word lists go into a checker without shared dictionaries, and both must be
			// loaded and searchable once the loader signals.
			SpellChecker checker = new SpellChecker();
			checker.UseSharedDictionaries = false;
			SpellCheckerDictionary first = new SpellCheckerDictionary(Write("a.dic", Encoding.UTF8, "alpha"), English);
			SpellCheckerDictionary second = new SpellCheckerDictionary(Write("b.dic", Encoding.UTF8, "beta"), English);
			checker.Dictionaries.Add(first);
			checker.Dictionaries.Add(second);
			AssertLoaderSignals(checker, "the loader never signalled");
			Assert.IsTrue(first.Loaded && second.Loaded);
			Assert.IsTrue(first.FindWord("alpha") && second.FindWord("beta"));

			// A dictionary whose file is held open by another writer fails to load; the loader
			// still finishes and the dictionary stays not loaded.
			SpellCheckerDictionary busy = new SpellCheckerDictionary(Write("c.dic", Encoding.UTF8, "gamma"), English);
			checker.Dictionaries.Add(busy);
			// FileShare.None keeps the file locked for the whole load, so the loader can't read
			// it.
			using (File.Open(busy.DictionaryPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
			{
				AssertLoaderSignals(checker, "a failed load stopped the loader");
			}
			Assert.IsFalse(busy.Loaded);
		}

		static void AssertLoaderSignals(SpellChecker checker, string message)
		{
			// The event is set from the loader's completion callback, and the 10 second WaitOne
			// keeps a loader that never finishes from hanging the test run; IsLoading must be
			// false once it has signalled.
			using (ManualResetEvent loaded = new ManualResetEvent(false))
			{
				DictionariesLoader loader = new DictionariesLoader(checker);
				loader.AllDictionariesLoaded += delegate { loaded.Set(); };
				loader.Load();
				Assert.IsTrue(loaded.WaitOne(10000), message);
				Assert.IsFalse(loader.IsLoading);
			}
		}
	}
}
