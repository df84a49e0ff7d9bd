namespace NoteEditor
{
using DevExpress.XtraSpellChecker;
using DevExpress.XtraEditors;

    internal partial class NoteEditorControl
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// buttonClearText saves the note (buttonSend_Click) and buttonSelectAll sets the
        /// font (buttonTextStyle_Click): no other fields match those handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelMain = new PanelControl();
            this.messageMemoEdit = new MemoEdit();
            this.panelGeneral = new PanelControl();
            this.buttonClearText = new SimpleButton();
            this.buttonClear = new SimpleButton();
            this.simpleButtonClearUp = new SimpleButton();
            this.simpleButtonCheck = new SimpleButton();
            this.buttonSelectAll = new SimpleButton();
            this.buttonCut = new SimpleButton();
            this.buttonCopy = new SimpleButton();
            this.buttonPaste = new SimpleButton();
            this.labelControlSMSCount = new LabelControl();
            this.spellChecker = new SpellChecker(this.components);
            this.sharedDictionaryStorage = new SharedDictionaryStorage(this.components);
            this.fontDialog = new System.Windows.Forms.FontDialog();
            this.panelMain.SuspendLayout();
            this.panelGeneral.SuspendLayout();
            this.SuspendLayout();
            //
            // messageMemoEdit
            //
            this.messageMemoEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageMemoEdit.Name = "messageMemoEdit";
            this.messageMemoEdit.TabIndex = 0;
            this.messageMemoEdit.EditValueChanged += new System.EventHandler(this.messageMemoEdit_EditValueChanged);
            //
            // buttonClearText
            //
            this.buttonClearText.Location = new System.Drawing.Point(4, 3);
            this.buttonClearText.Name = "buttonClearText";
            this.buttonClearText.Size = new System.Drawing.Size(60, 23);
            this.buttonClearText.TabIndex = 0;
            this.buttonClearText.Text = "Save";
            this.buttonClearText.Click += new System.EventHandler(this.buttonSend_Click);
            //
            // buttonClear
            //
            this.buttonClear.Location = new System.Drawing.Point(68, 3);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(60, 23);
            this.buttonClear.TabIndex = 1;
            this.buttonClear.Text = "Clear";
            this.buttonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
            //
            // simpleButtonClearUp
            //
            this.simpleButtonClearUp.Location = new System.Drawing.Point(132, 3);
            this.simpleButtonClearUp.Name = "simpleButtonClearUp";
            this.simpleButtonClearUp.Size = new System.Drawing.Size(60, 23);
            this.simpleButtonClearUp.TabIndex = 2;
            this.simpleButtonClearUp.Text = "Compact";
            this.simpleButtonClearUp.Click += new System.EventHandler(this.simpleButtonClearUp_Click);
            //
            // simpleButtonCheck
            //
            this.simpleButtonCheck.Location = new System.Drawing.Point(196, 3);
            this.simpleButtonCheck.Name = "simpleButtonCheck";
            this.simpleButtonCheck.Size = new System.Drawing.Size(60, 23);
            this.simpleButtonCheck.TabIndex = 3;
            this.simpleButtonCheck.Text = "Spelling";
            this.simpleButtonCheck.Click += new System.EventHandler(this.simpleButtonCheck_Click);
            //
            // buttonSelectAll
            //
            this.buttonSelectAll.Location = new System.Drawing.Point(260, 3);
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.Size = new System.Drawing.Size(60, 23);
            this.buttonSelectAll.TabIndex = 4;
            this.buttonSelectAll.Text = "Font";
            this.buttonSelectAll.Click += new System.EventHandler(this.buttonTextStyle_Click);
            //
            // buttonCut
            //
            this.buttonCut.Location = new System.Drawing.Point(4, 30);
            this.buttonCut.Name = "buttonCut";
            this.buttonCut.Size = new System.Drawing.Size(60, 23);
            this.buttonCut.TabIndex = 5;
            this.buttonCut.Text = "Cut";
            this.buttonCut.Click += new System.EventHandler(this.simpleButtonCut_Click);
            //
            // buttonCopy
            //
            this.buttonCopy.Location = new System.Drawing.Point(68, 30);
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.Size = new System.Drawing.Size(60, 23);
            this.buttonCopy.TabIndex = 6;
            this.buttonCopy.Text = "Copy";
            this.buttonCopy.Click += new System.EventHandler(this.simpleButtonCopy_Click);
            //
            // buttonPaste
            //
            this.buttonPaste.Location = new System.Drawing.Point(132, 30);
            this.buttonPaste.Name = "buttonPaste";
            this.buttonPaste.Size = new System.Drawing.Size(60, 23);
            this.buttonPaste.TabIndex = 7;
            this.buttonPaste.Text = "Paste";
            this.buttonPaste.Click += new System.EventHandler(this.simpleButtonPaste_Click);
            //
            // labelControlSMSCount
            //
            this.labelControlSMSCount.Location = new System.Drawing.Point(200, 34);
            this.labelControlSMSCount.Name = "labelControlSMSCount";
            this.labelControlSMSCount.Size = new System.Drawing.Size(120, 16);
            //
            // panelGeneral
            //
            this.panelGeneral.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelGeneral.Controls.Add(this.buttonClearText);
            this.panelGeneral.Controls.Add(this.buttonClear);
            this.panelGeneral.Controls.Add(this.simpleButtonClearUp);
            this.panelGeneral.Controls.Add(this.simpleButtonCheck);
            this.panelGeneral.Controls.Add(this.buttonSelectAll);
            this.panelGeneral.Controls.Add(this.buttonCut);
            this.panelGeneral.Controls.Add(this.buttonCopy);
            this.panelGeneral.Controls.Add(this.buttonPaste);
            this.panelGeneral.Controls.Add(this.labelControlSMSCount);
            this.panelGeneral.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(400, 57);
            this.panelGeneral.TabIndex = 1;
            //
            // panelMain
            //
            this.panelMain.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelMain.Controls.Add(this.messageMemoEdit);
            this.panelMain.Controls.Add(this.panelGeneral);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Name = "panelMain";
            this.panelMain.TabIndex = 0;
            //
            // fontDialog
            //
            this.fontDialog.ShowColor = true;
            //
            // NoteEditorControl
            //
            this.Controls.Add(this.panelMain);
            this.Name = "NoteEditorControl";
            this.Size = new System.Drawing.Size(400, 300);
            this.panelGeneral.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
