/*
 * A note-editing control built around a memo box. The host calls SetProcessor first: it subscribes
 * to the processor's DataChange, queues the spell-check dictionary load on the thread pool, and
 * applies the stored font and color. Sending locks the editor and passes the text to ProcessNote.
 * A failed call unlocks it at once; otherwise it stays locked until a DataChange parameter with a
 * particular name arrives, whose bool value decides whether the text is cleared. Each edit raises
 * ContentChanged and recounts message segments; the dictionary is loaded at most once under a lock
 * on the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace NoteEditor
{
using DevExpress.XtraSpellChecker;
using DevExpress.XtraEditors;
using SharedTypes;
using MessageSenderUI;
using ProcessorSettings;

    internal partial class NoteEditorControl : XtraUserControl, ISettingsInitializer, IProcessorControl
    {
        private IContainer components = null;
        private PanelControl panelGeneral;
        private MemoEdit messageMemoEdit;
        private SimpleButton buttonClearText;
        private SimpleButton buttonPaste;
        private SimpleButton buttonCut;
        private SimpleButton buttonCopy;
        private SimpleButton buttonSelectAll;
        private SimpleButton buttonClear;
        private PanelControl panelMain;
        private SpellChecker spellChecker;
        private SharedDictionaryStorage sharedDictionaryStorage;
        private FontDialog fontDialog;
        private SimpleButton simpleButtonCheck;

        /// <summary>
        /// Set only by SetProcessor, and most handlers use it without a null check, so SetProcessor
        /// must run before the user can interact. The processor passed in must implement
        /// IMessageSenderView, or the cast yields null and the subscription throws.
        /// </summary>
        private IMessageSenderView _processor;
        private LabelControl labelControlSMSCount;
        private SimpleButton simpleButtonClearUp;
        /// <summary>
        /// The font in use when a send starts, restored by UnlockMessageText.
        /// </summary>
        private Font _defaultMessageFont;
        // The italic font of a note being sent; UnlockMessageText disposes it.
        private Font _lockedMessageFont;
        /// <summary>
        /// Backing delegate for ContentChanged, invoked from messageMemoEdit_EditValueChanged.
        /// </summary>
        private EventHandler _textChanged;
        /// <summary>
        /// Sent as the ContentChanged value in place of the text whenever the memo is empty.
        /// </summary>
        string _initialTabID;

        public NoteEditorControl(string initialTabID)
        {
            InitializeComponent();
            _initialTabID = initialTabID;
        }

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Composants

        public event EventHandler ContentChanged
        {
            add { _textChanged += value; }
            remove { _textChanged -= value; }
        }

        public System.Windows.Forms.UserControl ControlWindow
        {
            get { return this; }
        }

        public void SetProcessor(IProcessorDataChange processor)
        {
            _processor = processor as IMessageSenderView;
            _processor.DataChange += new ProcessorDataChange(processor_DataChange);
            // Loading on a worker thread keeps the UI responsive; the lock and the count check in
            // async_spellChecker_Load make a later call from the Check button wait for this load
            // or return at once.
            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(async_spellChecker_Load));
            InitFromProcessorSettings();
        }

        public void SetFocus()
        {
            messageMemoEdit.Focus();
        }

        public void Cleanup()
        {
            // A new delegate for the same method on the same instance compares equal, so this
            // removes the handler added in SetProcessor.
            if (_processor != null)
                _processor.DataChange -= new ProcessorDataChange(processor_DataChange);
        }


        void processor_DataChange(PluginParameter param)
        {
            // DataChange may be raised off the UI thread; BeginInvoke queues the same call on the
            // UI thread without waiting and this call returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ProcessorDataChange(processor_DataChange), new object[] { param });
                return;
            }


            // Only this one parameter is handled; its Value must be a bool or the cast throws, and
            // true clears the text on unlock.
            if (param.Name == StringHelper.DecodeBase64String("UwBlAG4AdABOAG8AdABlAEMAbQBkAA=="))
                UnlockMessageText((bool)param.Value);
        }

        public void InitFromProcessorSettings()
        {
            // With no stored font, the designer font stays; the color is always applied.
            if (_processor.MessageFont != null)
            {
                messageMemoEdit.Font = _processor.MessageFont;
            }

            messageMemoEdit.Properties.Appearance.ForeColor = _processor.MessageFontColor;
        }

        #endregion

        #region UI Events

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // The editor is disabled and italic while ProcessNote runs. On false it is unlocked
            // immediately with the text kept; on true it stays locked until the DataChange
            // notification unlocks it.
            LockMessageText();

            if (!_processor.ProcessNote(messageMemoEdit.Text))
            {
                UnlockMessageText(false);
            }

            messageMemoEdit.Focus();
        }

        private void simpleButtonClearUp_Click(object sender, EventArgs e)
        {
            // Newlines and tabs become spaces, then runs of spaces collapse to one and a trailing
            // space is dropped.
            string messageText = messageMemoEdit.Text.Replace(System.Environment.NewLine, " ");
            messageText = messageText.Replace('\t', ' ');

            StringBuilder newText = new StringBuilder();
            for (int i = 0; i < messageText.Length; i++)
            {
                char newChar = messageText[i];
                // A space is kept only when it is not last and the next character is not a space.
                // For "a  b " the space at index 1 is dropped, the one at index 2 kept, and the
                // final one dropped, giving "a b".
                if (newChar != ' ' || (i != (messageText.Length - 1) && messageText[i + 1] != ' '))
                    newText.Append(newChar);
            }
            messageMemoEdit.Text = newText.ToString();
            messageMemoEdit.Focus();
        }

        private void messageMemoEdit_EditValueChanged(object sender, EventArgs e)
        {
            int charCount = messageMemoEdit.Text.Length;

            if (_textChanged != null)
                _textChanged(this, new ValueArgs<string>(charCount == 0 ? _initialTabID : messageMemoEdit.Text));

            if (charCount == 0)
            {
                labelControlSMSCount.Text = string.Empty;
                return;
            }

            // The segment length depends on whether the text fits the GSM 7-bit set. For 170
            // characters at 160 per segment: ceiling(1.0625) = 2 segments, and 2*160-170 = 150
            // characters remain free in the last one. GetMaxSMSLength must return a positive
            // value, since a zero gives an infinite quotient that the decimal conversion cannot
            // hold.
            int charPerSMS = _processor.GetMaxSMSLength(StringUtils.IsGSM7String(messageMemoEdit.Text));
            int numSMSInt = (int)Math.Ceiling((decimal)((double)charCount / charPerSMS));
            labelControlSMSCount.Text = String.Format(StringHelper.DecodeBase64String("ewAwAH0AIABtAHMAZwAgADoAIAB7ADEAfQA="), numSMSInt, (numSMSInt * charPerSMS) - charCount);
        }

        private void simpleButtonClear_Click(object sender, EventArgs e)
        {
            messageMemoEdit.Text = string.Empty;
            messageMemoEdit.Focus();
        }

        private void simpleButtonPaste_Click(object sender, EventArgs e)
        {
            messageMemoEdit.Paste();
            messageMemoEdit.Focus();
        }

        private void simpleButtonCut_Click(object sender, EventArgs e)
        {
            messageMemoEdit.Cut();
            messageMemoEdit.Focus();
        }

        private void simpleButtonCopy_Click(object sender, EventArgs e)
        {
            messageMemoEdit.Copy();
            messageMemoEdit.Focus();
        }

        private void buttonTextStyle_Click(object sender, EventArgs e)
        {
            // The dialog opens on the current look; cancelling leaves both the editor and the
            // processor settings unchanged.
            fontDialog.Font = messageMemoEdit.Font;
            fontDialog.Color = messageMemoEdit.Properties.Appearance.ForeColor;

            if (fontDialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            messageMemoEdit.Font = fontDialog.Font;
            messageMemoEdit.Properties.Appearance.ForeColor = fontDialog.Color;
            messageMemoEdit.Update();
            messageMemoEdit.Focus();
            // Storing the choice on the processor makes InitFromProcessorSettings reapply it
            // later.
            _processor.MessageFont = messageMemoEdit.Font;
            _processor.MessageFontColor = fontDialog.Color;
        }

        private void simpleButtonCheck_Click(object sender, EventArgs e)
        {
            // Loads the dictionary synchronously if the thread-pool load has not yet run; if it is
            // running, the lock makes this call wait for it.
            async_spellChecker_Load(null);
            spellChecker.SpellingFormType = SpellingFormType.Word;
            if (spellChecker.CanCheck(messageMemoEdit))
            {
                spellChecker.Check(messageMemoEdit);
            }
            messageMemoEdit.Focus();
        }

        #endregion

        #region Private Methods

        void LockMessageText()
        {
            ResetMessageTextManuel(false);
            _defaultMessageFont = messageMemoEdit.Font;
            // Each lock creates a new italic font, which UnlockMessageText disposes after
            // restoring the saved font.
            _lockedMessageFont = new Font(_defaultMessageFont, FontStyle.Italic);
            messageMemoEdit.Font = _lockedMessageFont;
        }

        void UnlockMessageText(bool success)
        {
            ResetMessageTextManuel(true);

            if (success)
                messageMemoEdit.Text = string.Empty;

            messageMemoEdit.Font = _defaultMessageFont;
            if (_lockedMessageFont != null)
                _lockedMessageFont.Dispose();
            _lockedMessageFont = null;
            SetFocus();
        }

        void ResetMessageTextManuel(bool status)
        {
            // Every editing control is toggled together, so while locked the text cannot change
            // during a send.
            buttonClearText.Enabled = status;
            buttonPaste.Enabled = status;
            buttonCut.Enabled = status;
            buttonCopy.Enabled = status;
            buttonSelectAll.Enabled = status;
            buttonClear.Enabled = status;
            messageMemoEdit.Enabled = status;
            simpleButtonCheck.Enabled = status;
            simpleButtonClearUp.Enabled = status;
        }

        void async_spellChecker_Load(object param)
        {
            // Serializes the thread-pool load and the Check button's call; a non-empty dictionary
            // list marks the load as done.
            lock (this)
            {
                if (sharedDictionaryStorage.Dictionaries.Count > 0)
                    return;

                spellChecker.Culture = new CultureInfo(StringHelper.DecodeBase64String("RQBuAC0AdQBzAA=="));

                SpellCheckerISpellDictionary dictionary = new SpellCheckerISpellDictionary("", "", spellChecker.Culture);
                dictionary.AlphabetPath = StringHelper.DecodeBase64String("RQBuAGcAbABpAHMAaABBAGwAcABoAGEAYgBlAHQALgB0AHgAdAA=");
                dictionary.Load();
                // Once added, every later call returns at the count check above.
                sharedDictionaryStorage.Dictionaries.Add(dictionary);
            }
        }

        #endregion
    }
}
