/*
 * Starts a file through the Windows shell with an optional verb, defaulting to "open", and passes
 * parameter as the arguments. A start failure shows a system error dialog and is otherwise
 * ignored.
 */
using System;
using System.Diagnostics;

namespace ValviVik.CribMaster.UI.Util
{
	public static class Shell
	{
        public static void Execute(string fileName, string command, string parameter)
		{
            if (string.IsNullOrEmpty(command))
            {
                command = "open";
            }
			ProcessStartInfo psi = new ProcessStartInfo(fileName);
			psi.UseShellExecute=true;
			psi.Verb=command;
			psi.Arguments=parameter;
			psi.ErrorDialog=true;

			try
			{
				Process.Start(psi);
			}
			catch(Exception)
			{
				// ignore error
			}
		}

	}
}
