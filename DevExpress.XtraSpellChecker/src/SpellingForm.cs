/*
 * Runs one spell-check session in a dialog. The dialog shows the strategy's current error and
 * hands each chosen operation, with the Change to text, back to the strategy. It then moves the
 * strategy to its next error or closes. The form keeps no error state of its own, and each
 * ShowError call rebuilds every control from the strategy. The strategy must already stand on an
 * error when the form is built.
 */
namespace DevExpress.XtraSpellChecker {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.XtraSpellChecker.Parser;
	using DevExpress.XtraSpellChecker.Strategies;
	#region SpellingForm
	/// <summary>
	/// Word-style spelling dialog. It shows the strategy's pending error in its text and passes the
	/// chosen operation back to the strategy, which does all the work; then it asks for the next
	/// error, and says so when there is none.
	/// </summary>
	class SpellingForm : Form {
		/// <summary>
		/// Holds the checking position and makes every change; the form only reads it and forwards
		/// operations to it.
		/// </summary>
		SearchStrategy strategy;
		Label errorLabel = new Label();
		TextBox contextBox = new TextBox();
		TextBox changeToBox = new TextBox();
		ListBox suggestionsBox = new ListBox();
		Button ignoreAllButton, addButton, changeButton, changeAllButton, deleteButton, undoButton;
		public SpellingForm(SearchStrategy strategy) {
			this.strategy = strategy;
			Text = "Spelling";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(470, 300);
			errorLabel.SetBounds(10, 10, 330, 16);
			contextBox.Multiline = true;
			contextBox.ReadOnly = true;
			// Keeps the highlighted wrong word visible while focus is in another control.
			contextBox.HideSelection = false;
			contextBox.ScrollBars = ScrollBars.Vertical;
			contextBox.SetBounds(10, 28, 330, 70);
			AddLabel("Change &to:", 106);
			changeToBox.SetBounds(10, 124, 330, 20);
			AddLabel("Suggestio&ns:", 152);
			suggestionsBox.SetBounds(10, 170, 330, 120);
			// Copies the chosen suggestion into Change to, which is the text DoOperation passes
			// on; ShowError relies on this when it selects the first suggestion.
			suggestionsBox.SelectedIndexChanged += delegate {
				if (suggestionsBox.SelectedItem != null) changeToBox.Text = (string)suggestionsBox.SelectedItem;
			};
			// A double-click first selects the item, so Change applies the suggestion that was
			// clicked.
			suggestionsBox.DoubleClick += delegate { DoOperation(SpellCheckOperation.Change); };
			Controls.AddRange(new Control[] { errorLabel, contextBox, changeToBox, suggestionsBox });
			AddButton("&Ignore Once", 28, SpellCheckOperation.Ignore);
			ignoreAllButton = AddButton("I&gnore All", 58, SpellCheckOperation.IgnoreAll);
			addButton = AddButton("&Add to Dictionary", 88, SpellCheckOperation.AddToDictionary);
			changeButton = AddButton("&Change", 124, SpellCheckOperation.Change);
			changeAllButton = AddButton("Change A&ll", 154, SpellCheckOperation.ChangeAll);
			deleteButton = AddButton("&Delete", 184, SpellCheckOperation.Delete);
			undoButton = AddButton("&Undo", 230, SpellCheckOperation.Undo);
			CancelButton = AddButton("Cancel", 265, SpellCheckOperation.Cancel);
			// Must come after the buttons exist, since ShowError sets their Enabled states.
			ShowError();
		}
		void AddLabel(string text, int top) {
			Label label = new Label();
			label.Text = text;
			label.SetBounds(10, top, 330, 16);
			Controls.Add(label);
		}
		Button AddButton(string text, int top, SpellCheckOperation operation) {
			Button button = new Button();
			button.Text = text;
			button.SetBounds(350, top, 110, 25);
			// The handler captures this call's operation parameter, so each button keeps its own
			// operation.
			button.Click += delegate { DoOperation(operation); };
			Controls.Add(button);
			return button;
		}
		void DoOperation(SpellCheckOperation operation) {
			// Change to is passed with every operation; the strategy decides whether to use it.
			strategy.DoOperation(operation, changeToBox.Text);
			// Cancel closes without looking for another error; every other operation, Undo
			// included, moves on to the next one.
			if (operation == SpellCheckOperation.Cancel)
				Close();
			else if (strategy.FindNextError())
				ShowError();
			else {
				MessageBox.Show(this, "The spelling check is complete.", Text);
				Close();
			}
		}
		/// <summary>
		/// The whole text with the wrong word selected, and the operations that fit the error.
		/// </summary>
		void ShowError() {
			bool repeated = strategy.State == StrategyState.RepeatedWordFound;
			// Both positions must be IntPosition, or the cast throws.
			int start = ((IntPosition)strategy.WordStartPosition).ActualIntPosition;
			int finish = ((IntPosition)strategy.WordFinishPosition).ActualIntPosition;
			errorLabel.Text = repeated ? "Repeated word:" : "Not in dictionary:";
			contextBox.Text = strategy.TextController.Text;
			// Finish is exclusive: a start of 4 and a finish of 9 select five characters.
			contextBox.Select(start, finish - start);
			contextBox.ScrollToCaret();
			suggestionsBox.Items.Clear();
			for (int i = 0; i < strategy.Error.Suggestions.Count; i++)
				suggestionsBox.Items.Add(strategy.Error.Suggestions[i].Suggestion);
			// Set before the first suggestion is selected, which then overwrites it; when there
			// are no suggestions, the wrong word stays here for editing.
			changeToBox.Text = repeated ? String.Empty : strategy.Error.WrongWord;
			if (suggestionsBox.Items.Count > 0) suggestionsBox.SelectedIndex = 0;
			ignoreAllButton.Enabled = changeButton.Enabled = changeAllButton.Enabled = !repeated;
			addButton.Enabled = !repeated && strategy.CanAddWord;
			deleteButton.Enabled = repeated;
			undoButton.Enabled = strategy.CanUndo;
			// Enter deletes a repeated word and changes a misspelled one.
			AcceptButton = repeated ? deleteButton : changeButton;
		}
	}
	#endregion
}
