// Stand-in for the ADODB and ADOX COM libraries (Windows only, not served by any registry): the members that
// 053_ADOXBridge calls. There is no COM and no Jet/ACE engine on this machine: a connection opens the file that
// its "Data Source" names (it must exist), and the catalog keeps that database's views, each a name and its
// command text, in the file itself (an XML list of views; an empty file holds none).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Xml.Linq;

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

        /// <summary>The database file named by the connection string's Data Source.</summary>
        internal string FileName { get; private set; }

        public void Open(string ConnectionString, string UserID, string Password, int Options)
        {
            var builder = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
            object dataSource;
            builder.TryGetValue("Data Source", out dataSource);
            if (!File.Exists(dataSource as string))
                throw new FileNotFoundException(string.Format("Could not find file '{0}'.", dataSource), dataSource as string);
            FileName = (string)dataSource;
            State = (int)ObjectStateEnum.adStateOpen;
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

    /// <summary>The views of the catalog's database file; each change is written to the file at once.</summary>
    public class Views : IEnumerable
    {
        private readonly List<View> _views = new List<View>();
        private string _file;

        internal void Load(string file)
        {
            _file = file;
            _views.Clear();
            if (new FileInfo(file).Length > 0)
            {
                foreach (XElement view in XDocument.Load(file).Root.Elements("View"))
                    _views.Add(new View { Name = (string)view.Attribute("Name"), Command = new ADODB.Command { CommandText = view.Value } });
            }
        }

        private void Save()
        {
            new XDocument(new XElement("Views", _views.Select(v => new XElement("View", new XAttribute("Name", v.Name), ((ADODB.Command)v.Command).CommandText)))).Save(_file);
        }

        public void Append(string Name, object Command)
        {
            if (_views.Any(v => string.Equals(v.Name, Name, StringComparison.OrdinalIgnoreCase)))
                throw new InvalidOperationException(string.Format("Object '{0}' already exists.", Name));
            _views.Add(new View { Name = Name, Command = new ADODB.Command { CommandText = ((ADODB.Command)Command).CommandText } });
            Save();
        }

        public void Delete(object Item)
        {
            _views.Remove((View)Item);
            Save();
        }

        public IEnumerator GetEnumerator()
        {
            return _views.ToArray().GetEnumerator();
        }
    }

    public class Catalog
    {
        private object _activeConnection;

        /// <summary>Setting an open connection reads the views of its database file.</summary>
        public object ActiveConnection
        {
            get { return _activeConnection; }
            set
            {
                _activeConnection = value;
                Views.Load(((ADODB.Connection)value).FileName);
            }
        }

        public Views Views { get; } = new Views();
    }
}
