using System;
using System.Collections.Generic;
using System.ComponentModel;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Util;

namespace ValviVik.CribMaster.Data
{
    /// <summary>
    /// A permission: a group row (FunctionName empty) and its functions, granted to security groups through SecurityGrpAccess.
    /// </summary>
    [Serializable()]
    [DataObject(true)]
    public partial class FunctionNames : PersistBase<FunctionNames>, Wilson.ORMapper.IObjectHelper, IComparable<FunctionNames>
    {
        #region fields
        private int _functionId;
        private string _functionGrpName;
        private string _functionName;
        private byte? _functionType;
        #endregion

        #region Public Properties
        [DataObjectField(true, true)]
        public int FunctionId
        {
            get { return _functionId; }
            set
            {
                if (!(_functionId == value))
                {
                    OnPropertyChanging("FunctionId", _functionId, "_functionId");
                    _functionId = value;
                    OnPropertyChanged("FunctionId");
                }
            }
        }

        public string FunctionGrpName
        {
            get { return _functionGrpName; }
            set
            {
                if (!(_functionGrpName == value))
                {
                    OnPropertyChanging("FunctionGrpName", _functionGrpName, "_functionGrpName");
                    _functionGrpName = value;
                    OnPropertyChanged("FunctionGrpName");
                }
            }
        }

        public string FunctionName
        {
            get { return _functionName; }
            set
            {
                if (!(_functionName == value))
                {
                    OnPropertyChanging("FunctionName", _functionName, "_functionName");
                    _functionName = value;
                    OnPropertyChanged("FunctionName");
                }
            }
        }

        public byte? FunctionType
        {
            get { return _functionType; }
            set
            {
                if (!(System.Object.Equals(_functionType, value)))
                {
                    OnPropertyChanging("FunctionType", _functionType, "_functionType");
                    _functionType = value;
                    OnPropertyChanged("FunctionType");
                }
            }
        }

        #endregion

        protected FunctionNames() { /* require use of factory methods */ }

        #region Cache

        /// <summary>
        /// All permission rows, looked up by "group" (the group row) and "group:name".
        /// </summary>
        public class Cache
        {
            public class CacheObj
            {
                public readonly FunctionNames _cacheObj;
                private readonly List<CacheObj> _childList = new List<CacheObj>();

                internal CacheObj(FunctionNames function)
                {
                    _cacheObj = function;
                }

                /// <summary>
                /// The functions of a group row.
                /// </summary>
                public List<CacheObj> ChildList
                {
                    get { return _childList; }
                }
            }

            /// <summary>
            /// A lookup that answers null for a missing name.
            /// </summary>
            public class Lookup : Dictionary<string, CacheObj>
            {
                public Lookup() : base(StringComparer.OrdinalIgnoreCase) { }

                public new CacheObj this[string key]
                {
                    get
                    {
                        CacheObj obj;
                        return TryGetValue(key, out obj) ? obj : null;
                    }
                }
            }

            private readonly Lookup _stringLookupTable = new Lookup();

            internal Cache(IEnumerable<FunctionNames> functions)
            {
                List<FunctionNames> all = new List<FunctionNames>(functions);
                foreach (FunctionNames f in all)
                    if (string.IsNullOrEmpty(f.FunctionName) && !_stringLookupTable.ContainsKey(f.FunctionGrpName ?? string.Empty))
                        _stringLookupTable.Add(f.FunctionGrpName ?? string.Empty, new CacheObj(f));
                foreach (FunctionNames f in all)
                {
                    if (string.IsNullOrEmpty(f.FunctionName))
                        continue;
                    string key = f.FunctionGrpName + ":" + f.FunctionName;
                    if (_stringLookupTable.ContainsKey(key))
                        continue;
                    CacheObj obj = new CacheObj(f);
                    _stringLookupTable.Add(key, obj);
                    CacheObj group = _stringLookupTable[f.FunctionGrpName ?? string.Empty];
                    if (group != null)
                        group.ChildList.Add(obj);
                }
            }

            public Lookup StringLookupTable
            {
                get { return _stringLookupTable; }
            }
        }

        /// <summary>
        /// The permission rows as they are now (read again on each call).
        /// </summary>
        public static Cache GetCache
        {
            get { return new Cache(GetList(string.Empty, "FunctionId")); }
        }

        /// <summary>
        /// Deletes the rows that repeat an earlier row's group and name, keeping the lowest ID.
        /// </summary>
        public static void RemoveDuplicates()
        {
            HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (FunctionNames f in GetList(string.Empty, "FunctionId"))
            {
                if (!seen.Add(f.FunctionGrpName + ":" + f.FunctionName))
                    DeleteAllDirect("FunctionId = {0}", f.FunctionId);
            }
        }

        #endregion

        #region Bindable list

        /// <summary>
        /// The kinds of grant a permission node is asked about: held through the employee's
        /// primary or secondary security groups, or denied there.
        /// </summary>
        public enum GrantType
        {
            Primary,
            PrimaryDeny,
            Secondary,
            SecondaryDeny
        }

        public enum PermissionAssignType
        {
            None,
            Explicit
        }

        /// <summary>
        /// Asks the list's owner how a permission node is granted; the handler sets AssignType.
        /// </summary>
        public class NodePermissionEventArgs : EventArgs
        {
            public readonly GrantType GrantType;
            public readonly BindableObject PermissionObject;
            public PermissionAssignType AssignType { get; set; }

            public NodePermissionEventArgs(BindableObject obj, GrantType grantType)
            {
                PermissionObject = obj;
                GrantType = grantType;
            }
        }

        /// <summary>
        /// One permission row as a node of the permission list; Ordinal is its place in the list,
        /// the bit of an employee's permission sets.
        /// </summary>
        public class BindableObject
        {
            private readonly FunctionNames _function;
            private readonly int _ordinal;

            internal BindableObject(FunctionNames function, int ordinal)
            {
                _function = function;
                _ordinal = ordinal;
            }

            public int Ordinal { get { return _ordinal; } }
            public int FunctionId { get { return _function.FunctionId; } }
            public string FunctionGrpName { get { return _function.FunctionGrpName; } }
            public string FunctionName { get { return _function.FunctionName; } }
        }

        /// <summary>
        /// Every permission row ordered by group and name (a group row before its functions).
        /// The owner answers through GetNodePermissionEvent how a node is granted.
        /// </summary>
        public class BindableList : List<BindableObject>
        {
            public delegate void GetNodePermissionEventHandler(object sender, NodePermissionEventArgs e);
            public event GetNodePermissionEventHandler GetNodePermissionEvent;
            public event GetNodePermissionEventHandler SetNodePermissionEvent;

            /// <summary>
            /// How the node is granted, as the handler answers; None with no handler.
            /// </summary>
            public PermissionAssignType GetNodePermission(BindableObject node, GrantType type)
            {
                if (GetNodePermissionEvent == null)
                    return PermissionAssignType.None;
                NodePermissionEventArgs e = new NodePermissionEventArgs(node, type);
                GetNodePermissionEvent(this, e);
                return e.AssignType;
            }

            /// <summary>
            /// Tells the owner to grant (Explicit) or remove a node's permission.
            /// </summary>
            public void SetNodePermission(BindableObject node, GrantType type, bool bPermit)
            {
                if (SetNodePermissionEvent != null)
                {
                    NodePermissionEventArgs e = new NodePermissionEventArgs(node, type);
                    e.AssignType = bPermit ? PermissionAssignType.Explicit : PermissionAssignType.None;
                    SetNodePermissionEvent(this, e);
                }
            }

            /// <summary>
            /// The node of a "group" or "group:function" name; null when there is none.
            /// </summary>
            public BindableObject Find(string permission)
            {
                int colon = permission.IndexOf(':');
                string group = colon < 0 ? permission : permission.Substring(0, colon);
                string name = colon < 0 ? null : permission.Substring(colon + 1);
                return Find(o => string.Equals(o.FunctionGrpName ?? string.Empty, group, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(o.FunctionName ?? string.Empty, name ?? string.Empty, StringComparison.OrdinalIgnoreCase));
            }
        }

        public static BindableList GetBindableList()
        {
            BindableList list = new BindableList();
            foreach (FunctionNames f in GetList(string.Empty, "FunctionGrpName, FunctionName, FunctionId"))
                list.Add(new BindableObject(f, list.Count));
            return list;
        }

        #endregion

        public override object GetPrimaryKeyValue()
        {
            return _functionId;
        }

        protected override string GetPrimaryKeyMember()
        {
            return "_functionId";
        }

        object Wilson.ORMapper.IObjectHelper.this[string memberName]
        {
            get
            {
                switch (memberName)
                {
                    case "_functionId": return _functionId;
                    case "_functionGrpName": return _functionGrpName;
                    case "_functionName": return _functionName;
                    case "_functionType": return _functionType;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Get is missing member case {0}", memberName));
                }
            }
            set
            {
                if (value == null && IsLoading) return;
                switch (memberName)
                {
                    case "_functionId": _functionId = (int)value; break;
                    case "_functionGrpName": _functionGrpName = (string)value; break;
                    case "_functionName": _functionName = (string)value; break;
                    case "_functionType": _functionType = (byte?)value; break;
                    default: throw new Exception(string.Format("Mapping: IObjectHelper Set is missing member case {0}", memberName));
                }
            }
        }

        public int CompareTo(FunctionNames other)
        {
            return System.Collections.Generic.Comparer<int>.Default.Compare(_functionId, other._functionId);
        }
    }
}
