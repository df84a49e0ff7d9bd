/*
 * A modal dialog that collects a licensee name and a licence file path. The caller shows it,
 * checks for OK and then reads both properties, and nothing is validated here.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Launcher
{
    /// <summary>
    /// Asks for the licensee's name and the licence file.
    /// </summary>
    public class RegisterForm : Form
    {
        private readonly TextBox licenseeBox = new TextBox();
        private readonly TextBox licensePathBox = new TextBox();

        public RegisterForm()
        {
            Text = "Register";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 110);

            Label licenseeLabel = new Label();
            licenseeLabel.Text = "Licensee:";
            licenseeLabel.SetBounds(10, 13, 80, 20);
            licenseeBox.SetBounds(95, 10, 315, 20);

            Label licensePathLabel = new Label();
            licensePathLabel.Text = "Licence file:";
            licensePathLabel.SetBounds(10, 43, 80, 20);
            licensePathBox.SetBounds(95, 40, 235, 20);

            Button browseButton = new Button();
            browseButton.Text = "Browse...";
            browseButton.SetBounds(335, 38, 75, 24);
            // Only a confirmed choice overwrites the path; the box can also be typed into
            // directly.
            browseButton.Click += delegate
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        licensePathBox.Text = dialog.FileName;
                    }
                }
            };

            Button okButton = new Button();
            okButton.Text = "OK";
            // With DialogResult set, a click closes the modal dialog with that result, so no click
            // handler is needed.
            okButton.DialogResult = DialogResult.OK;
            okButton.SetBounds(255, 75, 75, 24);

            Button cancelButton = new Button();
            cancelButton.Text = "Cancel";
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.SetBounds(335, 75, 75, 24);

            Controls.AddRange(new Control[] { licenseeLabel, licenseeBox, licensePathLabel, licensePathBox, browseButton, okButton, cancelButton });
            // Enter confirms and Esc cancels.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// Returns the text as typed, possibly empty; read it after ShowDialog returns and before
        /// the form is disposed.
        /// </summary>
        public string Licensee
        {
            get { return licenseeBox.Text; }
        }

        public string LicensePath
        {
            get { return licensePathBox.Text; }
        }
    }
}
