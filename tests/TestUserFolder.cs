using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NUnit.Framework;

namespace Tests
{
    /// <summary>
    /// Points the user data folder at a fresh temporary folder for the whole run.
    /// </summary>
    [SetUpFixture]
    public class TestUserFolder
    {
        [SetUp]
        public void PointUserFolderAtTemp()
        {
            string folder = Path.Combine(Path.GetTempPath(), "texting-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }
    }

    /// <summary>
    /// Records the status texts the engine and the plugins report.
    /// </summary>
    public class StatusRecorder : SharedTypes.IStatusConnectionPoint
    {
        public readonly System.Collections.Generic.List<string> Texts = new System.Collections.Generic.List<string>();

        public void SetStatus(SharedTypes.StatusTypes status, string statusText, SharedTypes.ILongOpCancel cancelConnection)
        {
            Texts.Add(status + ": " + statusText);
        }
    }

    /// <summary>
    /// Uses the main window as a user does: chooses a plugin in its list and clicks a command.
    /// </summary>
    public static class MainWindow
    {
        public static void Run(Form form, string plugin, string command)
        {
            ListView list = form.Controls.OfType<ListView>().First();
            list.Items.Cast<ListViewItem>().First(i => i.Text == plugin).Selected = true;
            if (command != null)
            {
                All(form).OfType<Button>().First(b => b.Text == command).PerformClick();
            }
        }

        public static IEnumerable<Control> All(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }
    }
}
