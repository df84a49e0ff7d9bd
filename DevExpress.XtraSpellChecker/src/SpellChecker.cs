namespace DevExpress.XtraSpellChecker {
	using System.ComponentModel;
	using System.Windows.Forms;
	using DevExpress.XtraSpellChecker.Parser;
	using DevExpress.XtraSpellChecker.Strategies;
	#region SpellChecker
	/// <summary>
	/// Checks the text of an edit control in a modal spelling dialog and writes the corrected text
	/// back. The dialog opens only if an error is left that no event handler answered.
	/// </summary>
	public class SpellChecker : SpellCheckerBase {
		SpellingFormType spellingFormType = SpellingFormType.Word;
		public SpellChecker() {}
		public SpellChecker(IContainer container) : this() {
			container.Add(this);
		}
		[DefaultValue(SpellingFormType.Word)]
		public SpellingFormType SpellingFormType {
			get { return spellingFormType; }
			set { spellingFormType = value; }
		}
		/// <summary>
		/// A text box that is enabled and not read-only.
		/// </summary>
		public virtual bool CanCheck(Control editControl) {
			TextBoxBase textBox = editControl as TextBoxBase;
			return textBox != null && textBox.Enabled && !textBox.ReadOnly;
		}
		public virtual void Check(Control editControl) {
			BeforeCheckEventArgs e = new BeforeCheckEventArgs(editControl.Text, editControl, false);
			OnBeforeCheck(e);
			if (e.Cancel) return;
			SimpleTextController controller = new SimpleTextController();
			controller.Text = editControl.Text;
			SearchStrategy strategy = new SearchStrategy(this, controller);
			if (strategy.FindNextError()) {
				using (SpellingForm form = new SpellingForm(strategy))
					form.ShowDialog(editControl.FindForm());
			}
			if (editControl.Text != controller.Text)
				editControl.Text = controller.Text;
		}
	}
	#endregion
}
