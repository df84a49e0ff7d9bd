/*
 * Carries a spell-check error and the start and finish positions it spans. All three are set once
 * by the only constructor, which replaces the Position.Null initial values, and are exposed
 * read-only.
 */
using System;
using DevExpress.XtraSpellChecker.Parser;
using DevExpress.XtraSpellChecker.Rules;

namespace DevExpress.XtraSpellChecker
{
	public class ActiveErrorChangedEventArgs : EventArgs {
		SpellCheckErrorBase error;
		Position start = Position.Null, finish = Position.Null;
		public ActiveErrorChangedEventArgs(Position start, Position finish, SpellCheckErrorBase error) {
			this.start = start;
			this.finish = finish;
			this.error = error;
		}
		public SpellCheckErrorBase Error { get { return error; } }
		public Position Start { get { return start; } }
		public Position Finish { get { return finish; } }
	}
}
