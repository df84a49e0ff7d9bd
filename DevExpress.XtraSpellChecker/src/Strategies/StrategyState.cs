namespace DevExpress.XtraSpellChecker.Strategies
{
	/// <summary>
	/// Stop: not checking (before the start, at the end or after a cancel). Checking: walking the
	/// text. The two found states: stopped on a wrong word, waiting for an operation.
	/// </summary>
	public enum StrategyState {
		Stop,
		Checking,
		NotInDictionaryWordFound,
		RepeatedWordFound
	}
	/// <summary>
	/// Per-state data that StateCache can hold; the search strategy keeps its state in the enum and
	/// needs none.
	/// </summary>
	public class SpellCheckerStateBase {
	}
}
