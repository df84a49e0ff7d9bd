namespace MessageSender
{
    /// <summary>
    /// Names the config and the history storage share.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The history file, beside the plug-in's config file.
        /// </summary>
        public const string historyName = "MessageHistory.xml";

        /// <summary>
        /// The config parameter holding the open chat threads.
        /// </summary>
        public const string c_OpenThreadsParam = Const.OpenThreads;
    }
}
