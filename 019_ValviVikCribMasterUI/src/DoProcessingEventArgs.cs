/*
 * Carries a data source to handlers of a processing event; Handled starts false, and any handler
 * may set it to true.
 */
using System;
using ValviVik.CribMaster.BOL;

namespace ValviVik.CribMaster.UI 
{
    public class DoProcessingEventArgs : EventArgs
    {
        private object _dataSource;

        public DoProcessingEventArgs(object dataSource)
        {
            _dataSource = dataSource;
            Handled = false;
        }

        public Boolean Handled { get; set; }

        public object DataSource
        {
            get { return _dataSource; }
        }
    }

    public delegate void DoProcessingEventHandler(object sender, DoProcessingEventArgs e);
}
