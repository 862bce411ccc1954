/*
 * A BindingSource that also serves as a list source. Both IListSource.GetList and RootListServer
 * hand back the underlying DataSource, and the IServerBindingSource members expose the object
 * itself and its Count.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using BindingSource = System.Windows.Forms.BindingSource;

namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// Summary description for BindingSource.
    /// </summary>
    public class ListServerBindingSource : BindingSource, IListSource, IServerBindingSource
    {
        #region IServerBindingSource Members

        public object RootListServer
        {
            get { return DataSource; }
        }

        #endregion

        public ListServerBindingSource(object source, string dataMember)
            : base(source, dataMember)
        { }

        public ListServerBindingSource()
            : base()
        { }

        #region IListSource Members

        /// <summary>
        /// False tells binding code that GetList returns the list itself, not a collection of
        /// lists.
        /// </summary>
        bool IListSource.ContainsListCollection
        {
            get { return false; }
        }

        IList IListSource.GetList()
        {
            // Null when DataSource is not an IList.
            return this.RootListServer as IList;
        }

        #endregion

        #region IServerBindingSource Members


        BindingSource IServerBindingSource.BindingSource
        {
            get
            {
                return this;
            }
            // The binding source is always this object, so replacing it throws
            // NotSupportedException.
            set
            {
                throw new NotSupportedException();
            }
        }

        int IServerBindingSource.Count
        {
            get
            {
                return base.Count;
            }
        }

        #endregion
    }
}
