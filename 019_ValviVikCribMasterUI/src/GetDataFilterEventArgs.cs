/*
 * Lets handlers supply a filter string, which starts empty; assigning Filter marks Handled, so an
 * empty answer can be told apart from no answer.
 */
using System;
using ValviVik.CribMaster.BOL;

namespace ValviVik.CribMaster.UI 
{
    public class GetDataFilterEventArgs : EventArgs
    {
       private string _filter;

        public GetDataFilterEventArgs()
        {
            _filter = string.Empty;
            Handled = false;
        }

        public bool Handled { get; protected set; }

        public string Filter
        {
            get { return _filter; }
            set {
                    _filter = value;
                    Handled = true;
                }
        }
    }
}
