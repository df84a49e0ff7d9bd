namespace Configurator
{
    public static class Const
    {
        /// <summary>
        /// Restores default behaviour
        /// </summary>
        public const string DefaultCommand = "Default";

        public const string GeneralCommand = "General";

        /// <summary>
        /// Scan for all attached phones
        /// </summary>
        public const string ScanCommand = "Scan";

        /// <summary>
        /// Connect to the detected phone
        /// </summary>
        public const string ConnectCommand = "PhoneConnected";

        /// <summary>
        /// Send a command back to my configuration 
        /// plugin to let it know the lastest state of
        /// devices.
        /// </summary>
        public const string DeviceFoundCommand = "DeviceFound";

        public const string DeviceLostCommand = "DeviceLost";

        /// <summary>
        /// Used to let the plugin it's done running
        /// </summary>
        public const string DetectDoneCommand = "DetectDone";

        public const string WizRolbackCommand = "WizRolbackCommand";

        public const string ImplicitDefault = "ImplicitDefault";
    }
}
