using System.Drawing;
using System.Resources;

namespace MessageSender.Properties
{
    /// <summary>
    /// The plug-in's resources: its strings come from Resources.resx; its images are blank
    /// placeholders.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;
        private static readonly Image blank = new Bitmap(16, 16);

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("MessageSender.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        /// <summary>
        /// The placeholder of an empty recipient box.
        /// </summary>
        internal static string GetRecipientPlaceholder()
        {
            return ResourceManager.GetString("RecipientPlaceholder");
        }

        // The chat tab's icon and its flash frame, and the history filter button's two states.
        internal static Image ChatIcon { get { return blank; } }
        internal static Image ChatIconFlash { get { return blank; } }
        internal static Image FilterOn { get { return blank; } }
        internal static Image FilterOff { get { return blank; } }

        // The smileys' images.
        internal static Image mc() { return blank; }
        internal static Image mk() { return blank; }
        internal static Image mu() { return blank; }
        internal static Image me() { return blank; }
        internal static Image mr() { return blank; }
        internal static Image ms() { return blank; }
        internal static Image mj() { return blank; }
        internal static Image ky() { return blank; }
        internal static Image ma() { return blank; }
        internal static Image mp() { return blank; }
        internal static Image kz() { return blank; }
        internal static Image mf() { return blank; }
        internal static Image lg() { return blank; }
        internal static Image le() { return blank; }
        internal static Image mb() { return blank; }
        internal static Image mt() { return blank; }
        internal static Image lp() { return blank; }
    }
}
