using System.Diagnostics;

namespace Engine
{
    /// <summary>
    /// A command of a plugin as the configuration file names it: its ID and the parameter
    /// passed with it.
    /// </summary>
    [DebuggerDisplay("Command={CommandID}")]
    public sealed class CommandHandle
    {
        public CommandHandle(string commandID, string param)
        {
            this.commandID = commandID;
            this.param = param;
        }

        public string CommandID
        {
            get { return commandID; }
        }

        public string Param
        {
            get { return param; }
        }

        private readonly string commandID;
        private readonly string param;
    }
}
