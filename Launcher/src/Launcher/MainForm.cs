/*
 * Hosts plugins run by a PluginEngine. Once loaded, the form starts the engine and lists each
 * loaded plugin when the engine reports that it is initialized. Selecting a plugin asks the engine
 * to switch to it, shows that plugin's panel and builds one button per engine command. The form is
 * also the engine's status connection point, so status texts go to the status bar or the window
 * title. The licence label is refreshed from the shield at start and after each registration
 * attempt.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SharedTypes;
using Engine;

namespace Launcher
{
    /// <summary>
    /// The main window: the plugins on the left, the chosen plugin's commands and panel on the
    /// right, the status texts and the licence state in the status bar.
    /// </summary>
    public class MainForm : Form, IStatusConnectionPoint
    {
        /// <summary>
        /// Used as the window title and the message-box caption; SetStatus appends title parts to
        /// it.
        /// </summary>
        public const string Title = "PC Texting";

        private readonly IShield shield;
        private readonly PluginEngine engine;
        private readonly ListView pluginList = new ListView();
        private readonly FlowLayoutPanel commandBar = new FlowLayoutPanel();
        private readonly Panel pluginHost = new Panel();
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();
        private readonly ToolStripStatusLabel licenceLabel = new ToolStripStatusLabel();
        // Whether a status text was shown since the last command started: its own reason stays.
        private bool statusSet;

        public MainForm(IShield shield, PluginEngine engine)
        {
            this.shield = shield;
            this.engine = engine;

            Text = Title;
            Size = new Size(800, 560);

            pluginList.View = View.Details;
            pluginList.FullRowSelect = true;
            pluginList.HideSelection = false;
            pluginList.MultiSelect = false;
            pluginList.Dock = DockStyle.Left;
            pluginList.Width = 270;
            // Filled per plugin in OnEngineInitilized, with images keyed by the plugin name.
            pluginList.SmallImageList = new ImageList();
            pluginList.LargeImageList = new ImageList();
            pluginList.Columns.Add("Plugin", 110);
            pluginList.Columns.Add("Description", 150);
            pluginList.SelectedIndexChanged += OnPluginSelected;

            commandBar.Dock = DockStyle.Top;
            commandBar.AutoSize = true;
            pluginHost.Dock = DockStyle.Fill;

            Panel pluginArea = new Panel();
            pluginArea.Dock = DockStyle.Fill;
            pluginArea.Controls.Add(pluginHost);
            // Docking runs from the last added control, so commandBar takes the top first and
            // pluginHost fills what remains.
            pluginArea.Controls.Add(commandBar);

            ToolStrip toolStrip = new ToolStrip();
            toolStrip.Items.Add("Register...", null, delegate { Register(); });

            StatusStrip statusStrip = new StatusStrip();
            statusLabel.Spring = true;
            statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            statusStrip.Items.Add(statusLabel);
            statusStrip.Items.Add(licenceLabel);

            // The same rule applies here: the status strip and tool strip claim the edges first,
            // then the plugin list takes the left, and pluginArea fills the rest.
            Controls.Add(pluginArea);
            Controls.Add(pluginList);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);

            ShowLicenceState();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Subscribed before InitializeEngine so that a completion raised during the call is
            // not missed; passing this makes SetStatus the engine's status sink.
            engine.EngineInitilized += OnEngineInitilized;
            engine.InitializeEngine(this);
        }

        /// <summary>
        /// Disposes every plugin's panel, shown or not, so what their windows keep at their end
        /// reaches the configs before they are saved.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            foreach (PluginHandle handle in engine.Plugins)
            {
                // Handles without a loaded plugin have no panel to dispose.
                if (handle.Plugin != null)
                {
                    handle.Plugin.GetPanel().PluginWinow.Dispose();
                }
            }
            base.OnFormClosed(e);
        }

        /// <summary>
        /// Asks for the licensee and the licence file and registers them.
        /// </summary>
        /// <returns>Whether the registration was accepted.</returns>
        public bool Register()
        {
            using (RegisterForm registerForm = new RegisterForm())
            {
                // A cancelled dialog returns without calling the shield or changing the licence
                // label.
                if (registerForm.ShowDialog(this) != DialogResult.OK)
                {
                    return false;
                }

                bool registered;
                try
                {
                    registered = shield.Register(registerForm.Licensee, registerForm.LicensePath);
                }
                catch (Exception)
                {
                    registered = false;
                }
                MessageBox.Show(this, registered ? "The registration was accepted." : "The registration was refused.", Title);
                ShowLicenceState();
                return registered;
            }
        }

        private void ShowLicenceState()
        {
            // Order matters: a present licence wins over the trial state, which is shown only when
            // IsCodeSecured is true; otherwise the copy is plainly unregistered.
            if (shield.IsLicensePresent())
            {
                licenceLabel.Text = "Registered to " + shield.LicensedUser;
            }
            else if (shield.IsCodeSecured())
            {
                licenceLabel.Text = string.Format("Unregistered copy: {0} days left on trial", shield.DaysLeftOnTrial());
            }
            else
            {
                licenceLabel.Text = "Unregistered copy";
            }
        }

        private void OnEngineInitilized(object sender, EventArgs e)
        {
            foreach (PluginHandle handle in engine.Plugins)
            {
                // Handles with no loaded plugin are left out, so every listed name has a panel
                // behind it.
                if (handle.Plugin == null)
                {
                    continue;
                }
                ListViewItem item = new ListViewItem(handle.Name);
                item.SubItems.Add(handle.GUIProps.Description);
                // An icon is shown only when both sizes exist, which keeps the small and large
                // image lists in step.
                if (handle.GUIProps.SmallImage != null && handle.GUIProps.LargeImage != null)
                {
                    pluginList.SmallImageList.Images.Add(handle.Name, handle.GUIProps.SmallImage);
                    pluginList.LargeImageList.Images.Add(handle.Name, handle.GUIProps.LargeImage);
                    item.ImageKey = handle.Name;
                }
                pluginList.Items.Add(item);
            }
        }

        private void OnPluginSelected(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the old item is deselected, at which point
            // nothing is selected.
            if (pluginList.SelectedItems.Count == 0)
            {
                return;
            }
            // Column 0 holds handle.Name, so the item text names the plugin; a null handle leaves
            // the current panel and commands as they are.
            PluginHandle handle = engine.SetPlugin(pluginList.SelectedItems[0].Text);
            if (handle == null)
            {
                return;
            }

            // Clear detaches the old panel without disposing it; OnFormClosed disposes all of
            // them.
            pluginHost.Controls.Clear();
            UserControl window = handle.Plugin.GetPanel().PluginWinow;
            window.Dock = DockStyle.Fill;
            pluginHost.Controls.Add(window);

            commandBar.Controls.Clear();
            // Read after SetPlugin, so these are the newly chosen plugin's commands.
            foreach (CommandHandle command in engine.Commands)
            {
                // A per-iteration copy, so each click handler keeps its own command even where the
                // foreach variable is shared across iterations.
                CommandHandle verb = command;
                Button button = new Button();
                button.Text = verb.CommandID;
                button.AutoSize = true;
                button.Click += delegate
                {
                    // Cleared before each run so that a status text set by this run takes
                    // priority: if RunVerb returns false with no SetStatus call, a command Send
                    // shows "Send failed" instead.
                    statusSet = false;
                    if (!engine.RunVerb(verb.CommandID, verb.Param) && !statusSet)
                    {
                        SetStatus(StatusTypes.StatysTypesWarning, verb.CommandID + " failed", null);
                    }
                };
                commandBar.Controls.Add(button);
            }
        }

        #region IStatusConnectionPoint Members

        public void SetStatus(StatusTypes status, string statusText, ILongOpCancel cancelConnection)
        {
            // The engine may call from another thread; the call is queued to the UI thread and
            // this one returns at once.
            if (InvokeRequired)
            {
                BeginInvoke(new Action(delegate { SetStatus(status, statusText, cancelConnection); }));
                return;
            }
            // A title part replaces the title suffix, as in "PC Texting - x", and does not count
            // as a status text for statusSet.
            if (status == StatusTypes.StatusTypesTitlePart)
            {
                Text = Title + " - " + statusText;
            }
            else
            {
                statusLabel.Text = statusText;
                statusSet = true;
            }
        }

        #endregion
    }
}
