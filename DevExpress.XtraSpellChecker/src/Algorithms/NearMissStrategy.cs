/*
 * Builds a fixed list of single-edit operations over the misspelled word and runs each in turn,
 * gathering the dictionary words they produce into one suggestion collection. Every operation gets
 * the strategy's Input builder when created but works on its own fresh copy after Reset.
 */
#region using
using DevExpress.XtraSpellChecker.Native;
#endregion

namespace DevExpress.XtraSpellChecker.Algorithms {
	public class NearMissStrategy : AlgorithmBase {
		public NearMissStrategy(string input, DictionaryHelper helper) : base(input, helper) {
			availableOperations = new OperationsCollection();
			RegisterOperations();
		}
		OperationsCollection availableOperations;
		/// <summary>
		/// Called from the constructor once availableOperations exists, so an override can refill
		/// the list through RegisterOperationsCore.
		/// </summary>
		protected virtual void RegisterOperations() {
			RegisterOperationsCore(AvailableOperations);
		}
		protected virtual void RegisterOperationsCore(OperationsCollection collection) {
			collection.Clear();
			collection.Add(new InsertLetterOperation(Input, Helper));
			collection.Add(new InsertSpaceOperation(Input, Helper));
			collection.Add(new DeleteLetterOperation(Input, Helper));
			collection.Add(new InterchangeTwoLetters(Input, Helper));
			collection.Add(new ChangeOneLetterOperation(Input, Helper));
		}
		public virtual OperationsCollection AvailableOperations {
			get { return availableOperations; }
		}
		/// <summary>
		/// Operations run in the order they were registered, and each skips a suggestion the
		/// collection already contains, so a word reached by two edits keeps the distance from the
		/// first operation that finds it.
		/// </summary>
		public override SuggestionCollection GetSuggestions(int distance) {
			SuggestionCollection suggestions = new SuggestionCollection();
			for(int i = 0; i < AvailableOperations.Count; i++) {
				AvailableOperations[i].GenerateSuggestions(Input, suggestions, distance);
			}
			return suggestions;
		}
	}
}
