/*
 * Carries the new strategy state; the Stop initializer is always replaced by the constructor's
 * argument.
 */
using System;
using DevExpress.XtraSpellChecker.Strategies;

namespace DevExpress.XtraSpellChecker
{
	public class StrategyStateChangedEventArgs : EventArgs {
		StrategyState state = StrategyState.Stop;
		public StrategyStateChangedEventArgs(StrategyState state) {
			this.state = state;
		}
		public StrategyState State { get { return state; } }
	}
}
