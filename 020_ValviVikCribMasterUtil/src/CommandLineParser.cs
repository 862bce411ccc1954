using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ValviVik.CribMaster.Util
{
    /// <summary>
    /// The program's command line as switches (arguments starting with '-' or '/', compared without
    /// regard to case), each followed by its own arguments up to the next switch.
    /// </summary>
    public class CommandLineParser
    {
        private static CommandLineParser _global;
        private readonly List<string> _args;

        public CommandLineParser(IEnumerable<string> args)
        {
            _args = new List<string>(args);
        }

        /// <summary>
        /// The current process's arguments, without the program name.
        /// </summary>
        public static CommandLineParser Global
        {
            get
            {
                if (_global == null)
                {
                    _global = new CommandLineParser(Environment.GetCommandLineArgs().Skip(1));
                }
                return _global;
            }
        }

        private static bool IsSwitch(string arg)
        {
            return arg.Length > 1 && (arg[0] == '-' || arg[0] == '/');
        }

        private int IndexOfSwitch(string name)
        {
            return _args.FindIndex(a => IsSwitch(a) && string.Equals(a, name, StringComparison.OrdinalIgnoreCase));
        }

        private List<string> GetArguments(string name)
        {
            List<string> list = new List<string>();
            int i = IndexOfSwitch(name);
            if (i >= 0)
            {
                for (i++; i < _args.Count && !IsSwitch(_args[i]); i++)
                {
                    list.Add(_args[i]);
                }
            }
            return list;
        }

        public bool HasSwitch(string name)
        {
            return IndexOfSwitch(name) >= 0;
        }

        /// <summary>
        /// The index-th argument after the switch, or defaultValue when the switch or that argument
        /// is absent.
        /// </summary>
        public string GetSafeArgument(string name, int index, string defaultValue)
        {
            List<string> list = GetArguments(name);
            return index >= 0 && index < list.Count ? list[index] : defaultValue;
        }

        public int GetArgumentCount(string name)
        {
            return GetArguments(name).Count;
        }

        /// <summary>
        /// Rebuilds the command line without the excluded switches and their arguments; arguments
        /// holding spaces are quoted.
        /// </summary>
        public string GetCommandLine(params string[] exclude)
        {
            StringBuilder sb = new StringBuilder();
            bool skipping = false;
            foreach (string arg in _args)
            {
                if (IsSwitch(arg))
                {
                    skipping = exclude != null && exclude.Any(x => string.Equals(x, arg, StringComparison.OrdinalIgnoreCase));
                }
                if (skipping)
                {
                    continue;
                }
                if (sb.Length > 0)
                {
                    sb.Append(' ');
                }
                sb.Append(arg.IndexOf(' ') >= 0 ? "\"" + arg + "\"" : arg);
            }
            return sb.ToString();
        }
    }
}
