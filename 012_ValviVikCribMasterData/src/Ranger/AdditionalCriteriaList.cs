using System;
using System.ComponentModel;

using Csla;

namespace ValviVik.CribMaster.Data.Ranger
{
    [Serializable]
    public class AdditionalCriteriaList : BusinessListBase<AdditionalCriteriaList,RangerReportCriteria>
    {

        /// <summary>
        /// Always reports valid, so child criteria never block saving the owning object.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                return true;
            }
        }

        #region Factory Methods

        /// <summary>
        /// Factory method. Creates a new <see cref="AdditionalCriteriaList"/> collection.
        /// </summary>
        /// <returns>A reference to the created <see cref="AdditionalCriteriaList"/> collection.</returns>
        public static AdditionalCriteriaList Create()
        {
            return DataPortal.Create<AdditionalCriteriaList>();
        }

        /// <summary>
        /// Creates a new <see cref="AdditionalCriteriaList"/> collection locally.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
            // no action, here for documentation
        }

        /// <summary>
        /// Child version of create
        /// </summary>
        protected override void  Child_Create()
        {
 	         //no action, here for documentation
        }
        #endregion
        /// <summary>
        /// Standard OnListChanged implementation
        /// </summary>
        /// <param name="e">arguments on listchanged</param>
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            base.OnListChanged(e);
        }
    }
}
