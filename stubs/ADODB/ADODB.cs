// Stand-in for the ADODB and ADOX COM libraries (Windows only, not served by any registry): the members that
// 053_ADOXBridge calls. There is no COM and no Jet/ACE OLE DB provider on this machine, so opening a connection
// fails the way it does on a Windows machine without the provider; the catalog keeps its views in memory.
using System;
using System.Collections;
using System.Collections.Generic;

namespace ADODB
{
    public enum ObjectStateEnum
    {
        adStateClosed = 0,
        adStateOpen = 1
    }

    public class Connection
    {
        public int State { get; private set; } = (int)ObjectStateEnum.adStateClosed;

        public void Open(string ConnectionString, string UserID, string Password, int Options)
        {
            throw new NotSupportedException("No OLE DB provider for Jet databases on this machine: " + ConnectionString);
        }

        public void Close()
        {
            State = (int)ObjectStateEnum.adStateClosed;
        }
    }

    public class Command
    {
        public string CommandText { get; set; }
    }
}

namespace ADOX
{
    public class View
    {
        public string Name { get; internal set; }
        public object Command { get; internal set; }
    }

    public class Views : IEnumerable
    {
        private readonly List<View> _views = new List<View>();

        public void Append(string Name, object Command)
        {
            _views.Add(new View { Name = Name, Command = Command });
        }

        public void Delete(object Item)
        {
            _views.Remove((View)Item);
        }

        public IEnumerator GetEnumerator()
        {
            return _views.ToArray().GetEnumerator();
        }
    }

    public class Catalog
    {
        public object ActiveConnection { get; set; }
        public Views Views { get; } = new Views();
    }
}
