using System;
using ValviVik.CribMaster.UI.Controls;

namespace ValviVik.CribMaster.UI.PropertyPage.CommonControls
{
    /// <summary>
    /// The assignments tab of a user table record: the records of type FromIDType assigned to it.
    /// </summary>
    public class AssignedXRefControl : DelayedBindingControl
    {
        public Type FromIDType { get; set; }
    }
}
