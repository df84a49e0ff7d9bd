/*
 * Exercises the Messages plug-in end to end through real WinForms controls. SetUp empties the user
 * folder, makes a fresh phone folder with a two-entry phonebook, connects it through the
 * Configurator's Scan and PhoneConnected verbs, then hosts the Messages panel in a shown Form.
 * Controls are looked up by name with Find, which takes the first visible match, so when several
 * thread pages exist it reaches the one on screen. Text, buttons and the grid are driven directly,
 * and Pump runs the message loop so that queued UI work has finished before the asserts. Files in
 * the phone folder act as the phone: sent.txt collects sent messages, and files dropped in inbox
 * arrive as received ones.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using SharedTypes;
using Engine;
using PhoneSupport;

namespace Tests
{
    /// <summary>
    /// The message plug-in as the launcher hosts it: PhoneA (Alice, Bob) is connected through
    /// the Configurator, the Messages panel is shown in a window, and Default opens the threads.
    /// </summary>
    [TestFixture]
    public class MessageSenderTests
    {
        private PluginEngine engine;
        private Form window;
        private string phone;

        [SetUp]
        public void StartMessages()
        {
            // Every user file is deleted first so that configs, history and recent contacts from
            // earlier tests can't affect this one.
            foreach (string file in Directory.GetFiles(FileUtils.GetUserPath("")))
            {
                File.Delete(file);
            }
            // A phone of its own: the processors of earlier tests still read their phone's inbox.
            string name = Guid.NewGuid().ToString("N");
            // The same GUID name is passed to PhoneConnected below to choose this folder.
            phone = Path.Combine(FileUtils.GetUserPath("Phones"), name);
            Directory.CreateDirectory(phone);
            // Each phonebook line is a name and a number separated by a tab; the tests send to
            // Alice and Bob by name and expect these numbers in sent.txt.
            File.WriteAllText(Path.Combine(phone, "phonebook.txt"), "Alice\t+1 555 0101\nBob\t+1 555 0102\n");
            Start();
            engine.SetPlugin("Configurator");
            // Scan runs first, and only the result of PhoneConnected is asserted.
            engine.RunVerb("Scan", "");
            Assert.IsTrue(engine.RunVerb("PhoneConnected", name));
            OpenMessages();
        }

        [TearDown]
        public void CloseWindow()
        {
            // Pumping before disposal lets pending UI work from the test run while the window
            // still exists.
            Pump();
            window.Dispose();
        }

        private void Start()
        {
            // A new engine over the same user folder acts as a restart: it reads back whatever
            // SaveConfigs wrote.
            engine = new PluginEngine(new ParamList());
            engine.InitializeEngine(new StatusRecorder());
        }

        /// <summary>
        /// Changes the general settings on the Configurator's page, then goes back to Messages.
        /// </summary>
        private void ChangeSettings(Action<Control.ControlCollection> change)
        {
            // After General, Controls[0] of the Configurator panel is the settings page, and the
            // callbacks reach its controls by index, so they depend on that page's control order.
            IPlugin configurator = engine.SetPlugin("Configurator").Plugin;
            engine.RunVerb("General", "");
            change(configurator.GetPanel().PluginWinow.Controls[0].Controls);
            // Choosing Messages again returns to the open thread, and later asserts show that it
            // picks up the new settings without being reopened.
            engine.SetPlugin("Messages");
        }

        private void OpenMessages()
        {
            UserControl panel = engine.SetPlugin("Messages").Plugin.GetPanel().PluginWinow;
            // Default runs with "False" as its parameter and must succeed. Any earlier Form is
            // disposed, so after Start the window hosts the new engine's panel.
            Assert.IsTrue(engine.RunVerb("Default", "False"));
            if (window != null)
            {
                window.Dispose();
            }
            window = new Form();
            window.Controls.Add(panel);
            window.Show();
            Pump();
        }

        private static void Pump()
        {
            // DoEvents runs in a loop for a fixed 400 ms rather than once, which gives timers and
            // posted work time to run.
            DateTime end = DateTime.Now.AddMilliseconds(400);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
            }
        }

        private T Find<T>(string name) where T : Control
        {
            // First throws when no visible control of that name and type exists, so a missing
            // control fails the test right here.
            return window.Controls.Find(name, true).OfType<T>().First(c => c.Visible);
        }

        private string Counter
        {
            get { return Find<Control>("m_labelCounter").Text; }
        }

        private void Send(string recipients, string text)
        {
            Control recipientBox = Find<Control>("m_ACCControl");
            // The box is focused before its text is set, just as the launcher test further down
            // does.
            recipientBox.Focus();
            recipientBox.Text = recipients;
            Find<Control>("m_memoText").Text = text;
            Find<Button>("m_buttonSend").PerformClick();
            Pump();
        }

        private IList History
        {
            get { return (IList)Find<DevExpress.XtraGrid.GridControl>("m_gridHistory").DataSource; }
        }

        private string[] Sent
        {
            get
            {
                string sent = Path.Combine(phone, "sent.txt");
                // The leading field up to the first tab is dropped, leaving "number\ttext" for the
                // tests to compare; for example "x\t+1 555 0101\tHello Alice" becomes "+1 555
                // 0101\tHello Alice". With no file, nothing was sent.
                return File.Exists(sent) ? File.ReadAllLines(sent).Select(l => l.Substring(l.IndexOf('\t') + 1)).ToArray() : new string[0];
            }
        }

        [Test]
        public void MessageToAContactAndToANumberIsSentAndKeptAsSent()
        {
            Send("Alice", "Hello Alice");
            // Alice is resolved through the phonebook to her number, while a raw number is sent as
            // given; both records get the sent status.
            Send("+1 555 0999", "Hello stranger");

            CollectionAssert.AreEqual(new[] { "+1 555 0101\tHello Alice", "+1 555 0999\tHello stranger" }, Sent);
            Assert.AreEqual(2, History.Count);
            Assert.IsTrue(History.Cast<MessageRecord>().All(r => r.StatusID == (int)MessageRecord.MessageStateEnum.eMessageWasSent));
            // The recipient box offers the recent contacts, the latest first.
            CollectionAssert.AreEqual(new[] { "+1 555 0999", "Alice" }, ((ComboBox)Find<Control>("m_ACCControl")).Items.Cast<string>().ToArray());
        }

        [Test]
        public void RecipientThatCantBeSentToStopsNoneOfTheOthers()
        {
            // Recipients are separated by ';'. Zed is not in the phonebook, so only the number
            // gets a line in sent.txt, and the first history record carries the failed status.
            Send("Zed;+1 555 0999", "Hello all");
            CollectionAssert.AreEqual(new[] { "+1 555 0999\tHello all" }, Sent);
            Assert.AreEqual((int)MessageRecord.MessageStateEnum.eMessageFailed, ((MessageRecord)History[0]).StatusID);
        }

        [Test]
        public void EmptyMessageOrNoRecipientIsRefused()
        {
            // Neither send may create a record or a sent line: the first has empty text, and the
            // second has an empty recipient box.
            Send("Alice", "");
            Find<Control>("m_ACCControl").Text = "";
            Send("", "Hello");
            Assert.AreEqual(0, History.Count);
            Assert.AreEqual(0, Sent.Length);
        }

        [Test]
        public void MessageFailsWhenThePhoneIsGone()
        {
            // With the phone folder gone, the send still adds a history record, marked failed.
            Directory.Delete(phone, true);
            Send("Alice", "Hello");
            Assert.AreEqual((int)MessageRecord.MessageStateEnum.eMessageFailed, ((MessageRecord)History[0]).StatusID);
        }

        [Test]
        public void CounterFollowsAlphabetSignatureAndSplitSetting()
        {
            // "Hello" leaves 155 on the counter, while six Cyrillic letters leave only 64, so the
            // alphabet of the text changes the limit.
            Find<Control>("m_memoText").Text = "Hello";
            StringAssert.Contains("155", Counter);
            Find<Control>("m_memoText").Text = "Привет";
            StringAssert.Contains("64", Counter);

            // page[1] holds the signature text; the two checkboxes change the counting settings
            // that the test name refers to.
            ChangeSettings(page =>
            {
                page[1].Text = " Jane";
                ((CheckBox)page[0]).Checked = true;
                ((CheckBox)page[2]).Checked = false;
            });
            Find<Control>("m_memoText").Text = "Hello";
            // 155 drops to 150, which is the five characters of " Jane".
            StringAssert.Contains("150", Counter);
            // MaxLength is the counter's 150 plus the five characters of "Hello" already typed.
            Assert.AreEqual(155, ((TextBox)Find<Control>("m_memoText")).MaxLength);

            // The signature's text alone changes: the open thread counts it too.
            ChangeSettings(page => page[1].Text = " Jane Doe");
            // " Jane Doe" is four characters longer than " Jane", so 150 becomes 146 without
            // reopening the thread.
            StringAssert.Contains("146", Counter);
        }

        [Test]
        public void EverySmileyShowsInItsDropDown()
        {
            // The drop-down content is taken before the button opens it. Each of its 18 children
            // must lie fully inside its client area, and the child's bounds serve as the failure
            // message.
            Control smileys = window.Controls.Find("m_smileyControl", true)[0].Controls[0];
            Find<Button>("m_buttonSmiley").PerformClick();
            Pump();
            Assert.AreEqual(18, smileys.Controls.Count);
            foreach (Control smiley in smileys.Controls)
            {
                Assert.IsTrue(smileys.ClientRectangle.Contains(smiley.Bounds), smiley.Bounds.ToString());
            }
        }

        [Test]
        public void HistoryIsFilteredByTheAddressee()
        {
            Send("Alice", "Hello Alice");
            Send("Bob", "Hello Bob");
            // Typing a name filters the grid's view to that addressee; the assertion reads the
            // view's rows, not the data source.
            Find<Control>("m_ACCControl").Text = "Alice";
            Pump();
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)Find<DevExpress.XtraGrid.GridControl>("m_gridHistory").MainView;
            Assert.AreEqual(1, view.RowCount);
            Assert.AreEqual("Hello Alice", ((MessageRecord)view.GetRow(0)).Message);
        }

        [Test]
        public void EncryptedHistorySurvivesRestartOnlyWithItsPassword()
        {
            // page[6] switches history encryption on and page[7] holds its password.
            ChangeSettings(page =>
            {
                ((CheckBox)page[6]).Checked = true;
                page[7].Text = "secret";
            });
            Send("Alice", "Hello Alice");
            engine.SaveConfigs();
            // Exactly one MessageHistory file is written, and the message must not appear in it as
            // plain text.
            string[] historyFiles = Directory.GetFiles(FileUtils.GetUserPath(""), "MessageHistory*");
            Assert.AreEqual(1, historyFiles.Length);
            StringAssert.DoesNotContain("Hello Alice", File.ReadAllText(historyFiles[0]));

            Start();
            OpenMessages();
            Assert.AreEqual("Hello Alice", ((MessageRecord)History[0]).Message);

            string configFile = FileUtils.GetUserPath("Configurator.config.xml");
            // The password is stored quoted in the Configurator's config file. Swapping it there
            // makes the next start use a wrong password, so the history reads as empty.
            File.WriteAllText(configFile, File.ReadAllText(configFile).Replace("\"secret\"", "\"wrong\""));
            Start();
            OpenMessages();
            Assert.AreEqual(0, History.Count);

            // Saved while it can't be read, the history is kept for the right password.
            engine.SaveConfigs();
            // The right password is put back after the history was saved under the wrong one; the
            // original message must still load.
            File.WriteAllText(configFile, File.ReadAllText(configFile).Replace("\"wrong\"", "\"secret\""));
            Start();
            OpenMessages();
            Assert.AreEqual("Hello Alice", ((MessageRecord)History[0]).Message);
        }

        [Test]
        public void ReceivedMessageIsKeptAndOpensItsSendersThread()
        {
            // Alice's thread is filtered to her, so a message from Bob opens a thread of his own.
            Send("Alice", "Hello Alice");
            Directory.CreateDirectory(Path.Combine(phone, "inbox"));
            // An inbox file holds the sender's number on its first line and the text after it.
            File.WriteAllText(Path.Combine(phone, "inbox", "1.txt"), "+1 555 0102\nHi there");
            DateTime end = DateTime.Now.AddSeconds(3);
            // The loop polls until a second record arrives or three seconds pass; the number is
            // then mapped back to Bob through the phonebook.
            while (History.Count == 1 && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            MessageRecord record = (MessageRecord)History[1];
            Assert.AreEqual("Bob", record.Addressees);
            Assert.AreEqual((int)MessageRecord.MessageStateEnum.eMessageRecieved, record.StatusID);
            // Two memo boxes mean that a second thread page was opened for Bob.
            Assert.IsTrue(window.Controls.Find("m_memoText", true).Length == 2);

            // A second message before Bob's thread is read: reading it stops the tab's flashing.
            File.WriteAllText(Path.Combine(phone, "inbox", "2.txt"), "+1 555 0102\nAre you there?");
            end = DateTime.Now.AddSeconds(3);
            while (History.Count == 2 && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            Control tabs = Find<Control>("m_memoText");
            // The walk goes up from the visible memo to its XtraTabControl, then selects page 1,
            // which is Bob's thread.
            while (!(tabs is DevExpress.XtraTab.XtraTabControl))
            {
                tabs = tabs.Parent;
            }
            ((DevExpress.XtraTab.XtraTabControl)tabs).SelectedTabPage = ((DevExpress.XtraTab.XtraTabControl)tabs).TabPages[1];
            Pump();
            // flashTimer is a private field of the tab control's parent, read by reflection; it
            // must be stopped once Bob's page is shown.
            Timer flash = (Timer)tabs.Parent.GetType().GetField("flashTimer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tabs.Parent);
            Assert.IsFalse(flash.Enabled);
        }

        [Test]
        public void ContactsAddedAndRemovedInThePickerAreKeptInThePhoneBook()
        {
            // RUContacts opens the contact picker. A name typed in the search box is written to
            // phonebook.txt at once by btnNew, and btnRemove takes it out again.
            engine.RunVerb("RUContacts", "");
            Pump();
            Find<Control>("tbSearch").Text = "Zed";
            Find<Button>("btnNew").PerformClick();
            StringAssert.Contains("Zed", File.ReadAllText(Path.Combine(phone, "phonebook.txt")));

            Find<Button>("btnRemove").PerformClick();
            StringAssert.DoesNotContain("Zed", File.ReadAllText(Path.Combine(phone, "phonebook.txt")));
        }

        [Test]
        public void SavedNoteIsKeptAndClosesItsPage()
        {
            engine.RunVerb("NewNote", "");
            Pump();
            Find<Control>("messageMemoEdit").Text = "Buy milk";
            // With text in the memo, this click closes the note page, so no messageMemoEdit
            // remains, and the first history record is a note.
            Find<Button>("buttonClearText").PerformClick();
            Pump();
            Assert.AreEqual(0, window.Controls.Find("messageMemoEdit", true).Length);
            Assert.IsTrue(((MessageRecord)History[0]).IsNote);
            // The page shown now keeps its title.
            Assert.AreEqual("New thread 1", MainWindow.All(window).OfType<DevExpress.XtraTab.XtraTabControl>().First().SelectedTabPage.Text);
        }

        [Test]
        public void OpenThreadsAreRestoredAtNextStart()
        {
            Send("Alice", "Hello Alice");
            // The window is disposed before SaveConfigs; after the restart Alice's thread must
            // still be open.
            window.Dispose();
            engine.SaveConfigs();

            Start();
            OpenMessages();
            Assert.AreEqual("Alice", Find<Control>("m_ACCControl").Text);
        }

        [Test]
        public void OpenThreadsAreKeptWhenAnotherPluginIsOnScreenAtExit()
        {
            // A separate engine is hosted in the launcher's MainForm. Messages is left with Alice
            // typed in, Configurator is on screen when the form closes, and SaveConfigs afterwards
            // must still keep the Messages thread.
            PluginEngine hosted = new PluginEngine(new ParamList());
            using (Launcher.MainForm form = new Launcher.MainForm(Launcher.ShieldHelper.CreateShield(), hosted))
            {
                form.Show();
                MainWindow.Run(form, "Messages", "Default");
                Pump();
                Control recipientBox = form.Controls.Find("m_ACCControl", true)[0];
                recipientBox.Focus();
                recipientBox.Text = "Alice";
                MainWindow.Run(form, "Configurator", null);
                form.Close();
            }
            hosted.SaveConfigs();

            Start();
            OpenMessages();
            Assert.AreEqual("Alice", Find<Control>("m_ACCControl").Text);
        }
    }
}
