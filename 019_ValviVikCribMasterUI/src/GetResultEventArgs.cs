/*
 * Lets handlers return a yes/no result; Result defaults to false, so Handled separates an explicit
 * false from no handler having answered.
 */
using System;
using ValviVik.CribMaster.BOL;

namespace ValviVik.CribMaster.UI 
{
    public class GetResultEventArgs : EventArgs
    {
        private bool _result;

        public GetResultEventArgs()
        {
            _result = false;
        }
        
        public bool Handled { get; protected set; }

        public bool Result
        {
            get { return _result; }
            set
            {
                _result = value;
                Handled = true;
            }
        }
    }

    public delegate void GetResultEventHandler(object sender, GetResultEventArgs args);
}
