/*
 * Lets handlers supply a data source; setting DataSource also marks Handled, even when the value
 * is null, so Handled shows whether any handler answered.
 */
using System;
using ValviVik.CribMaster.BOL;

namespace ValviVik.CribMaster.UI 
{
    public class GetDataEventArgs : EventArgs
    {
       private object _dataSource;

        public GetDataEventArgs()
        {
            _dataSource = null;
            Handled = false;
        }

        public bool Handled { get; protected set; }

        public object DataSource
        {
            get { return _dataSource; }
            set {
                    _dataSource = value;
                    Handled = true;
                }
        }
    }
}
