/*
 * Drives the Configurator plugin through a real PluginEngine: each test starts an engine on an
 * empty parameter list, with a StatusRecorder catching status texts, and works the plugin by
 * verbs, by its panel's controls and through the main window. The tests depend on the per-user
 * Phones folder, whose subfolders a scan reports as phones, so setup deletes it first. Setup does
 * not clear saved configs, which the restart step in the first test relies on.
 */
using System.IO;
using System.Linq;
using NUnit.Framework;
using SharedTypes;
using Engine;

namespace Tests
{
    [TestFixture]
    public class ConfiguratorTests
    {
        private StatusRecorder status;
        private PluginEngine engine;
        private IPlugin configurator;
        private string phones;

        [SetUp]
        public void StartEngineWithConfigurator()
        {
            phones = FileUtils.GetUserPath("Phones");
            if (Directory.Exists(phones))
            {
                Directory.Delete(phones, true);
            }
            status = new StatusRecorder();
            engine = new PluginEngine(new ParamList());
            engine.InitializeEngine(status);
            configurator = engine.SetPlugin("Configurator").Plugin;
        }

        private IPluginConfig Options
        {
            get { return configurator.GetConfig(); }
        }

        [Test]
        public void GeneralSettingIsTheMasterConfigAndSurvivesRestartUntilDefault()
        {
            Assert.IsTrue(engine.RunVerb("General", ""));
            Assert.AreSame(Options, engine.SetPlugin("AddressBook").Plugin.GetConfig().MasterConfig);
            // Asking for AddressBook moved the engine off the Configurator, so it is selected
            // again before its panel is used.
            engine.SetPlugin("Configurator");

            int changes = 0;
            Options.DataChange += delegate { changes++; };
            System.Windows.Forms.Control page = configurator.GetPanel().PluginWinow.Controls[0];
            // Index 6 of the page's controls is taken to be the encryption check box; reordering
            // the page breaks this test.
            System.Windows.Forms.CheckBox encrypt = (System.Windows.Forms.CheckBox)page.Controls[6];
            encrypt.Checked = true;
            Assert.AreEqual(1, changes);
            engine.SaveConfigs();

            // Calling the setup again builds a new engine, so the value read next can only come
            // from the configs saved just above.
            StartEngineWithConfigurator();
            Assert.AreEqual(true, Options.AllSettings.GetParamValue("UseEmailMessageEncryption"));
            Assert.IsTrue(engine.RunVerb("Default", ""));
            Assert.AreEqual(false, Options.AllSettings.GetParamValue("UseEmailMessageEncryption"));
        }

        [Test]
        public void ScanReportsFoundAndLostPhonesThenDone()
        {
            Directory.CreateDirectory(Path.Combine(phones, "PhoneA"));
            Directory.CreateDirectory(Path.Combine(phones, "PhoneB"));
            Assert.IsTrue(engine.RunVerb("Scan", ""));
            // Each status text is the status type's name, a colon and the message; a first scan
            // reports every folder as found, then the count.
            CollectionAssert.AreEqual(new[] { "StatusTypesInfo: Phone found: PhoneA", "StatusTypesInfo: Phone found: PhoneB", "StatusTypesInfo: 2 phone(s) found" }, status.Texts);

            status.Texts.Clear();
            Directory.Delete(Path.Combine(phones, "PhoneB"));
            engine.RunVerb("Scan", "");
            CollectionAssert.AreEqual(new[] { "StatusTypesInfo: Phone lost: PhoneB", "StatusTypesInfo: 1 phone(s) found" }, status.Texts);

            status.Texts.Clear();
            Directory.Delete(Path.Combine(phones, "PhoneA"));
            engine.RunVerb("Scan", "");
            CollectionAssert.AreEqual(new[] { "StatusTypesInfo: Phone lost: PhoneA", "StatusTypesInfo: No phone found" }, status.Texts);
        }

        [Test]
        public void ConnectingMakesADetectedPhoneThePhoneInUse()
        {
            // Before any scan nothing is detected, so even an empty name fails.
            Assert.IsFalse(engine.RunVerb("PhoneConnected", ""));

            Directory.CreateDirectory(Path.Combine(phones, "PhoneA"));
            Directory.CreateDirectory(Path.Combine(phones, "PhoneB"));
            engine.RunVerb("Scan", "");
            Assert.IsFalse(engine.RunVerb("PhoneConnected", "PhoneC"));
            Assert.IsTrue(engine.RunVerb("PhoneConnected", "PhoneB"));
            Assert.AreEqual("PhoneB", Options.AllSettings.GetParamValue("ConnectedPhone"));

            // With no name, the phone chosen in the list is connected.
            System.Windows.Forms.ListBox list = (System.Windows.Forms.ListBox)configurator.GetPanel().PluginWinow.Controls[0].Controls[1];
            list.SelectedIndex = 0;
            Assert.IsTrue(engine.RunVerb("PhoneConnected", ""));
            Assert.AreEqual("PhoneA", Options.AllSettings.GetParamValue("ConnectedPhone"));
        }

        [Test]
        public void MainWindowShowsTheReasonAConnectFailed()
        {
            // SetUp has already removed the Phones folder and this engine never scanned, so the
            // connect must fail, and its reason lands in the first item of the form's status
            // strip.
            using (Launcher.MainForm form = new Launcher.MainForm(Launcher.ShieldHelper.CreateShield(), new PluginEngine(new ParamList())))
            {
                form.Show();
                MainWindow.Run(form, "Configurator", "PhoneConnected");
                StringAssert.Contains("No detected phone to connect", form.Controls.OfType<System.Windows.Forms.StatusStrip>().First().Items[0].Text);
            }
        }
    }
}
