/*
 * Checks that a shield created without a licence reports none, has no expired trial, and refuses
 * every registration.
 */
using System.IO;
using NUnit.Framework;
using SharedTypes;
using Launcher;

namespace Tests
{
    [TestFixture]
    public class ShieldTests
    {
        [Test]
        public void UnlicensedCopyRefusesEveryRegistration()
        {
            IShield shield = ShieldHelper.CreateShield();
            Assert.IsNotNull(shield);
            Assert.IsFalse(shield.IsLicensePresent());
            Assert.IsFalse(shield.IsTrialExpired());

            string licence = Path.GetTempFileName();
            File.WriteAllText(licence, "licence");
            // Registration with a plain text file fails for both a name and an empty name, and
            // LicensedUser stays empty.
            Assert.IsFalse(shield.Register("Jane Doe", licence));
            Assert.IsFalse(shield.Register("", licence));
            Assert.IsFalse(shield.IsLicensePresent());
            Assert.AreEqual("", shield.LicensedUser);
            File.Delete(licence);
        }
    }
}
