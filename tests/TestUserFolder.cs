using System;
using System.IO;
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
}
