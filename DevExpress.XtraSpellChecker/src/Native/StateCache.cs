/*
 * Caches one state object per StrategyState value. The first Add for a value wins and later ones
 * are ignored; GetState gives null for a value never added, and removing an absent value does
 * nothing.
 */
using System.Collections.Generic;
using DevExpress.XtraSpellChecker.Strategies;

namespace DevExpress.XtraSpellChecker.Native {
	public class StateCache {
		Dictionary<StrategyState, SpellCheckerStateBase> states;
		public StateCache() {
			this.states = new Dictionary<StrategyState, SpellCheckerStateBase> ();
		}
		public SpellCheckerStateBase GetState(StrategyState state) {
			SpellCheckerStateBase result = null;
			states.TryGetValue(state, out result);
			return result;
		}
		public void Add(StrategyState state, SpellCheckerStateBase scState) {
			if(states.ContainsKey(state)) return;
			states.Add(state, scState);
		}
		public void Remove(StrategyState state) {
			if(states.ContainsKey(state))
				states.Remove(state);
		}
		public void Clear() {
			states.Clear();
		}
	}
}
