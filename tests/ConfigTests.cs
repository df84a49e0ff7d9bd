/*
 * Checks BaseConfig through a small subclass whose constructor seeds Count as 3 and Split as
 * false: a save and load keeps values with their types, a missing or malformed file makes
 * Deserialize return false without touching current values, and AllSettings lays the config's own
 * values over DefaultParams.
 */
using System.IO;
using NUnit.Framework;
using SharedTypes;

namespace Tests
{
    [TestFixture]
    public class ConfigTests
    {
        private class TestConfig : BaseConfig<XmlParamRoot>
        {
            public TestConfig()
            {
                Params.AddParam("Count", 3);
                Params.AddParam("Split", false);
            }
        }

        [Test]
        public void RoundTripKeepsValuesAndTheirTypes()
        {
            string file = Path.GetTempFileName();
            TestConfig config = new TestConfig();
            // Count and Split were already seeded by the constructor; the asserts below expect the
            // later value to be the one saved.
            config.Params.AddParam("Count", 7);
            config.Params.AddParam("Split", true);
            config.Params.AddParam("Signature", "Jane");
            Assert.IsTrue(config.Serialize(file));

            // A fresh config starts from 3 and false, so reading back 7 and true, which must equal
            // an int and a bool, shows the file keeps each value's type.
            TestConfig read = new TestConfig();
            Assert.IsTrue(read.Deserialize(file));
            Assert.AreEqual(7, read.Params.GetParamValue("Count"));
            Assert.AreEqual(true, read.Params.GetParamValue("Split"));
            Assert.AreEqual("Jane", read.Params.GetParamValue("Signature"));
            File.Delete(file);
        }

        [Test]
        public void MissingOrBrokenFileIsRefusedAndLeavesTheValues()
        {
            TestConfig config = new TestConfig();
            Assert.IsFalse(config.Deserialize(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())));

            string file = Path.GetTempFileName();
            File.WriteAllText(file, "<Config><Setting");
            Assert.IsFalse(config.Deserialize(file));
            Assert.AreEqual(3, config.Params.GetParamValue("Count"));
            File.Delete(file);
        }

        [Test]
        public void OwnValuesOverlayTheDefaults()
        {
            TestConfig config = new TestConfig();
            config.DefaultParams = new ParamList();
            config.DefaultParams.AddParam("Count", 10);
            config.DefaultParams.AddParam("Recent", 5);

            // Count is in both lists and the config's own 3 wins over the default 10; Recent
            // exists only in the defaults.
            Assert.AreEqual(3, config.AllSettings.GetParamValue("Count"));
            Assert.AreEqual(5, config.AllSettings.GetParamValue("Recent"));
            Assert.IsNull(config.AllSettings.GetParamValue("Missing"));
        }
    }
}
