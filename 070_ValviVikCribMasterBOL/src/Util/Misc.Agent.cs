using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Csla.WORMapper;

namespace ValviVik.CribMaster.BOL.Util
{
    public static partial class Misc
    {
        private static readonly Regex _goLine = new Regex(@"^\s*GO\s*;?\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline);

        /// <summary>
        /// Runs a SQL script file dropped for the agent: its batches, split at lines that hold only GO,
        /// one after the other in the given transaction.
        /// </summary>
        public static void ExecuteSQLFile(TransactionContext context, string fileName)
        {
            string script = File.ReadAllText(fileName, Encoding.Default);
            foreach (string batch in _goLine.Split(script))
            {
                if (batch.Trim().Length > 0)
                    context.ExecuteCommand(batch);
            }
        }

        /// <summary>The index of the first element that matches, -1 when none does.</summary>
        public static int FindIndex<T>(this IList<T> list, Predicate<T> match)
        {
            for (int i = 0; i < list.Count; i++)
            {
                if (match(list[i]))
                    return i;
            }
            return -1;
        }
    }
}
