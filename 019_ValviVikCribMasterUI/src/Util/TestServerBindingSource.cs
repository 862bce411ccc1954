/*
 * A BindingSource that also acts as an IListSource. Its GetList returns the DataSource when that
 * is an IList and null otherwise, and it reports no nested list collection, so binding code treats
 * it as a single list.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValviVik.CribMaster.UI.Util
{
    /// <summary>
    /// Summary description for TestServerBindingSource.
    /// </summary>
    public class TestServerBindingSource : BindingSource, IListSource
    {
        public TestServerBindingSource(object source, string dataMember)
            : base(source, dataMember)
        { }

        public TestServerBindingSource()
            : base()
        { }

        #region IListSource Members

        bool IListSource.ContainsListCollection
        {
            get { return false; }
        }

        IList IListSource.GetList()
        {
            return this.DataSource as IList;
        }

        #endregion
    }
}
