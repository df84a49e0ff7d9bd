/*
 * An NUnit fixture for the shield and the plugin engine. The fixture setup builds the shield once,
 * and one test checks its licence state. Another test starts a PluginEngine, waits for its
 * initialized event, and checks that each listed plugin can be selected and offers commands. The
 * fixture acts as the engine's status connection point and ignores every status.
 */
using System.Collections.Generic;
using NUnit.Framework;
using System;
using System.Threading;
using Launcher;
using SharedTypes;
using Engine;

namespace Launcher
{
    [TestFixture]
    public class UnitTest : IStatusConnectionPoint
    {
        public UnitTest()
        {
        }

        private PluginEngine m_uut;
        private IShield m_Shield;

        [TestFixtureSetUp]
        public void StartUp()
        {
            // Created once per fixture; a null shield fails setup, so no test runs against it.
            m_Shield = ShieldHelper.CreateShield();

            if (m_Shield == null)
            {
                Assert.Fail(TextHelper.DecodeBase64Text("TABpAGMAZQBuAHMAaQBuAGcAIABmAGEAaQBsAGUAZAAgAHQAbwAgAGkAbgBpAHQAaQBhAHQAZQA="));
            }
        }

        [Test]
        public void TestLicensing()
        {
            try
            {
                // Expects a secured build with no licence installed; any exception is turned into
                // a failure with its own message.
                Assert.IsTrue(m_Shield.IsCodeSecured(), TextHelper.DecodeBase64Text("TABpAGMAZQBuAHMAaQBuAGcAIABoAGEAcwAgAG4AbwB0ACAAYgBlAGUAbgAgAGEAcABwAGwAaQBlAGQA"));
                Assert.IsFalse(m_Shield.IsLicensePresent(), TextHelper.DecodeBase64Text("UAByAJ2HZAJ8VKFSwPQmDO1AggFmNYBNuYKeQEwMSPJxAKJSBMNpOAhQhFHiIHBFHGTvBYVNycCiSY8QrCReZCNCLEDnGFMLPEKmNP=="));
            }
            catch (Exception e)
            {
                Assert.Fail(TextHelper.DecodeBase64Text("UAByAGUAcwBlAG4AYwBlACAAbwBmACAATABpAGMAZQBuAHMAaQBuAGcAIABjAGEAbgAnAHQAIABiAGUAIAB2AGUAcgBpAGYAaQBlAGQA"));
            }
        }

        [Test]
        public void TestEngine()
        {
            m_uut = new PluginEngine(new ParamList());

            // Subscribed before InitializeEngine so that a completion during the call sets the
            // flag at once.
            m_uut.EngineInitilized +=OnEngineInitilized;
            m_uut.InitializeEngine(this);

            // Polls once a second; timeout reaches 10 on the tenth check, so the wait gives up
            // after about nine seconds.
            int timeout = 0;
            while (!m_EngineInitilized)
            {
                if (++timeout == 10)
                {
                    Assert.Fail(TextHelper.DecodeBase64Text("UABsAHUAZwBpAG4AcwAgAGEAcgBlACAAbgBvAHQAIAB2AGUAcgBpAGYAaQBlAGQAIAB3AGkAdABoAGkAbgAgAGQAZQBmAGkAbgBlAGQAIAB0AGkAbQBlAGYAcgBhAG0AZQA="));
                    return;
                }
                Thread.Sleep(1000);
            }
            // Each name is selected in turn on the same engine instance.
            string[] plugins = {"", "", TextHelper.DecodeBase64Text("SABlAGwAcAA=")};
            foreach (string plugin in plugins)
            {
                TestPlugin(plugin);
            }
        }

        private void TestPlugin(string plugin)
        {
            // A null handle means the engine did not accept the plugin name.
            Assert.IsNotNull(m_uut.SetPlugin(plugin));
            IEnumerable<CommandHandle> commands = m_uut.Commands;
            Assert.IsNotNull(commands);
            int count = 0;
            foreach (CommandHandle commandHandle in commands)
            {
                // Only the command with this encoded ID is run, with its own parameter, and it
                // must succeed; the other commands are only counted.
                if (commandHandle.CommandID == TextHelper.DecodeBase64Text("VQBuAGkAdABUAGUAcwB0AA=="))
                {
                    Assert.IsTrue(m_uut.RunVerb(TextHelper.DecodeBase64Text("VQBuAGkAdABUAGUAcwB0AA=="), commandHandle.Param), TextHelper.DecodeBase64Text("VQBuAGkAdABUAGUAcwB0ACAAYwBvAG0AbQBhAG4AZAAgAGYAYQBpAGwAZQBkACAAbwBuACAAcABsAHUAZwBpAG4APQB7ADAAfQA="), plugin);
                }
                ++count;
            }
            // Every plugin must offer at least one command.
            Assert.IsTrue(count > 0);
        }

        /// <summary>
        /// Set by the engine's initialized event, and polled by TestEngine.
        /// </summary>
        private bool m_EngineInitilized;
        public void OnEngineInitilized(object sender, EventArgs e)
        {
            m_EngineInitilized = true;
        }

        #region IStatusConnectionPoint Members

        public void SetStatus(StatusTypes status, string statusText, ILongOpCancel cancelConnection)
        {
        }

        #endregion
    }
}
