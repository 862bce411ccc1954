using System;
using System.Linq;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.BOL.Managers
{
    /// <summary>
    /// The program's command line, read as CommandLineParser reads it (switches with their own
    /// arguments), under the name the programs use.
    /// </summary>
    public class CommandLineManager : CommandLineParser
    {
        private static CommandLineManager _global;

        public CommandLineManager(System.Collections.Generic.IEnumerable<string> args)
            : base(args)
        {
        }

        /// <summary>
        /// The current process's arguments, without the program name.
        /// </summary>
        public static new CommandLineManager Global
        {
            get
            {
                if (_global == null)
                {
                    _global = new CommandLineManager(Environment.GetCommandLineArgs().Skip(1));
                }
                return _global;
            }
        }
    }
}
