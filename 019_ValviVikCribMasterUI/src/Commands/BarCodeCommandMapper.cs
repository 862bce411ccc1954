/*
 * Maps barcode strings to command names. The nested Singleton class builds a static list once
 * through its static field initializer, pairing each key with a delegate that dispatches the named
 * command. DispatchCommand scans that list for the first key equal to the scanned value, ignoring
 * case, and runs its delegate.
 */
using System;
using System.Collections.Generic;

namespace ValviVik.CribMaster.UI.Commands
{
    public class BarCodeCommandMapper
    {
        private class Singleton
        {
            internal static readonly List<KeyValuePair<string, Action>> _lookup = CreateMappedCommands();

            private static List<KeyValuePair<string, Action>> CreateMappedCommands()
            {
                var mappedCommands = new List<KeyValuePair<string, Action>>();

                AddDispatchedCommand(mappedCommands, "1358", "ExamineItem");
                AddDispatchedCommand(mappedCommands, "32820", "IssueItems");
                AddDispatchedCommand(mappedCommands, "32821", "ReturnItems");
                AddDispatchedCommand(mappedCommands, "32811", "ReceiveItems");
                AddDispatchedCommand(mappedCommands, "32789", "AuthorizePurchasing");
                AddDispatchedCommand(mappedCommands, "32825", "ShowItemLocation");

                return mappedCommands;
            }

            private static void AddDispatchedCommand(List<KeyValuePair<string, Action>> dictionary, string nID, string commandTag)
            {

                // Each delegate captures its own commandTag, so running the entry keyed "32820"
                // dispatches IssueItems.
                dictionary.Add(new KeyValuePair<string, Action>(nID, delegate { DispatchCommandHandler(commandTag); }));
            }

        }

        private static void DispatchCommandHandler(string commandName)
        {
            // The whole lookup list is passed to the dispatcher as the command target, together
            // with the command name.
            Dispatcher.ExecuteCommand(commandName, Singleton._lookup);
        }

        private static List<KeyValuePair<string, Action>> MappedCommands
        {
            get { return Singleton._lookup; }
        }

        /// <summary>
        /// Returns true after running the matched action and false when no key matches. A null
        /// barcodevalue throws, because Equals is called on it and the list always holds six
        /// entries.
        /// </summary>
        private bool DispatchCommand(string barcodevalue)
        {
            int index = MappedCommands.FindIndex(delegate (KeyValuePair<string, Action> x)
            {
                return (barcodevalue.Equals(x.Key, StringComparison.OrdinalIgnoreCase));
            }
                                );
            if (index >= 0)
            {
                MappedCommands[index].Value();
                return true;
            }
            return false;
        }

    }
}
