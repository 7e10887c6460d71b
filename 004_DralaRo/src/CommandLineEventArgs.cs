/*
 * Carries a command-line string as event data; the property remains settable after construction.
 */
using System;

namespace DralaRo
{
    [Serializable]
    public class CommandLineEventArgs : EventArgs
    {
        public CommandLineEventArgs(String commandLine)
        {
            this.CommandLine = commandLine;
        }

        public String CommandLine { get; set; }
    }
}
