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

        // The smileys' images, numbered as SmileyControl's smileys.
        internal static Image Smiley17() { return blank; }
        internal static Image Smiley11() { return blank; }
        internal static Image Smiley5() { return blank; }
        internal static Image Smiley16() { return blank; }
        internal static Image Smiley10() { return blank; }
        internal static Image Smiley4() { return blank; }
        internal static Image Smiley15() { return blank; }
        internal static Image Smiley14() { return blank; }
        internal static Image Smiley8() { return blank; }
        internal static Image Smiley13() { return blank; }
        internal static Image Smiley12() { return blank; }
        internal static Image Smiley7() { return blank; }
        internal static Image Smiley6() { return blank; }
        internal static Image Smiley3() { return blank; }
        internal static Image Smiley2() { return blank; }
        internal static Image Smiley1() { return blank; }
        internal static Image Smiley0() { return blank; }
    }
}
