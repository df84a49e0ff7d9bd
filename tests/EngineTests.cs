/*
 * Drives PluginEngine against the shipped Plugins.xml. Each test starts a fresh engine with an
 * empty ParamList and a StatusRecorder, chooses a plug-in by name with SetPlugin, then runs verbs
 * and inspects the panel, commands or saved configs. InitializeEngine must come before SetPlugin,
 * and SetPlugin decides which plug-in's Commands list and RunVerb calls apply to. One test
 * rewrites Plugins.xml on disk and puts it back in a finally block, so the other tests still see
 * the shipped file.
 */
using System.Linq;
using NUnit.Framework;
using SharedTypes;
using Engine;

namespace Tests
{
    [TestFixture]
    public class EngineTests
    {
        /// <summary>
        /// Shared start-up for tests that don't check the start itself; the assert fails the test
        /// at once if InitializeEngine returns false.
        /// </summary>
        private static PluginEngine StartEngine()
        {
            PluginEngine engine = new PluginEngine(new ParamList());
            Assert.IsTrue(engine.InitializeEngine(new StatusRecorder()));
            return engine;
        }

        [Test]
        public void ShippedConfigurationLoadsAddressBookAndDefaultShowsItsControl()
        {
            PluginEngine engine = new PluginEngine(new ParamList());
            bool initialized = false;
            engine.EngineInitilized += delegate { initialized = true; };
            StatusRecorder status = new StatusRecorder();
            engine.InitializeEngine(status);
            Assert.IsTrue(initialized);
            // A clean start reports no status texts; any text here means some configured plug-in
            // failed to load.
            CollectionAssert.IsEmpty(status.Texts);

            PluginHandle handle = engine.SetPlugin("AddressBook");
            Assert.IsNotNull(handle);
            CollectionAssert.Contains(engine.Commands.Select(c => c.CommandID).ToList(), "Default");

            Assert.IsTrue(engine.RunVerb("Default", ""));
            System.Windows.Forms.UserControl panel = handle.Plugin.GetPanel().PluginWinow;
            // Default puts exactly one control on the plug-in's panel, and that control is an
            // AddressBookControl.
            Assert.AreEqual(1, panel.Controls.Count);
            Assert.AreEqual("AddressBook.AddressBookControl", panel.Controls[0].GetType().FullName);

            // The control is shown while it is visible: running Default again keeps it.
            panel.Show();
            System.Windows.Forms.Control control = panel.Controls[0];
            Assert.IsTrue(engine.RunVerb("Default", ""));
            Assert.AreSame(control, panel.Controls[0]);
        }

        [Test]
        public void UnknownPluginIsNotChosenAndNoCommandRuns()
        {
            PluginEngine engine = StartEngine();
            // An unknown name gives a null handle and an empty, not null, command list, so RunVerb
            // has nothing to run and returns false.
            Assert.IsNull(engine.SetPlugin("NoSuchPlugin"));
            Assert.IsNotNull(engine.Commands);
            Assert.AreEqual(0, engine.Commands.Count);
            Assert.IsFalse(engine.RunVerb("Default", ""));
        }

        [Test]
        public void ConfigsWrittenAtExitAreReadAtNextStart()
        {
            PluginEngine engine = StartEngine();
            // The parameter is added to the live config object so that SaveConfigs writes it; the
            // second engine then reads it back from disk under the same plug-in name.
            engine.SetPlugin("AddressBook").Plugin.GetConfig().Params.AddParam("LastSender", "Jane");
            engine.SaveConfigs();

            PluginEngine next = StartEngine();
            IPluginConfig config = next.SetPlugin("AddressBook").Plugin.GetConfig();
            Assert.AreEqual("Jane", config.AllSettings.GetParamValue("LastSender"));
        }

        [Test]
        public void MissingPluginAssemblyIsReportedAndTheOthersStillLoad()
        {
            // The shipped configuration is replaced for this start only.
            string file = FileUtils.GetExePath("Plugins.xml");
            // The exact shipped text is kept so that the finally block can restore it even when an
            // assert fails.
            string shipped = System.IO.File.ReadAllText(file);
            System.IO.File.WriteAllText(file,
                "<Plugins><Plugin name='Gone' factory='Gone.Factory' className='' assembly='Gone.dll' description='' largeImage='' smallImage='' />" +
                "<Plugin name='Off' factory='AddressBook.Factory' className='' assembly='AddressBook.dll' description='' largeImage='' smallImage='' disabled='True' />" +
                "<Plugin name='AddressBook' factory='AddressBook.Factory' className='' assembly='AddressBook.dll' description='' largeImage='' smallImage=''><Command id='Default' param='' /></Plugin></Plugins>");
            try
            {
                PluginEngine engine = new PluginEngine(new ParamList());
                StatusRecorder status = new StatusRecorder();
                engine.InitializeEngine(status);

                // Of the three entries only Gone is reported, because its assembly is absent. Off
                // is skipped without a report because of disabled='True', and AddressBook still
                // loads after the failure.
                Assert.AreEqual(1, status.Texts.Count);
                StringAssert.StartsWith("StatysTypesError: Gone", status.Texts[0]);
                Assert.IsNull(engine.SetPlugin("Gone"));
                Assert.IsNull(engine.SetPlugin("Off"));
                Assert.IsNotNull(engine.SetPlugin("AddressBook"));
            }
            finally
            {
                System.IO.File.WriteAllText(file, shipped);
            }
        }
    }
}
