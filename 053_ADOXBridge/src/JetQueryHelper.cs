using System;
using ADODB;

namespace ADOXBridge
{
    public static class JetQueryHelper
    {

        /// <summary>
        /// The connection is always closed on exit, even when opening or appending throws.
        /// </summary>
        public static void CreateView(string Connection, string ViewName, string ViewSQL)
        {
            ADOX.Catalog Cat;
            ADODB.Command Command;
            ADODB.Connection conn = null;

            try 
            {
                Cat = new ADOX.Catalog();
                conn = new ADODB.Connection();
                // Empty user and password are passed, so credentials must come from the connection
                // string.
                conn.Open(Connection, "", "", 0);
                Cat.ActiveConnection = conn;

                // Create a command object for the SQL query.
                Command = new Command();
                Command.CommandText = ViewSQL;

                //Remove any existing View objects with the same name.
                try
                {
                    // Any failure while removing the old view is swallowed, so a missing view is
                    // not an error; if removal fails for another reason, the Append call below is
                    // what surfaces it.
                    RemoveView(ViewName, Cat);
                }
                catch (Exception ex)
                {}

                // Create a new view object from the command object.
                Cat.Views.Append(ViewName, Command);

            }
            finally
            {
                // Close the connection if it was opened.

                if (conn != null)
                {
                    //Is Connection open?
                    if (conn.State == (int)ADODB.ObjectStateEnum.adStateOpen)
                        conn.Close();
                }
            }
        }

        private static void RemoveView(string ViewName, ADOX.Catalog cat)
        {
            ADOX.View oldView;

            foreach (object curObj in cat.Views)
            {
                oldView = (ADOX.View)curObj;
                // Jet object names are matched ignoring case, so the comparison uses
                // OrdinalIgnoreCase to find the view that Append would clash with.
                if (string.Equals(oldView.Name, ViewName, StringComparison.OrdinalIgnoreCase))
                {
                    cat.Views.Delete(oldView);
                }
            }
        }


    }
}
