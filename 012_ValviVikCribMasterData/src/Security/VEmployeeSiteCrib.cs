/*
 * Maps the VEmployeeSiteCrib view onto a CSLA field set with five columns: site, employee, crib,
 * and an access option byte each for site and crib. Each property is registered once statically,
 * and the static constructor names the view as the table to read.
 */
using System;
using Csla.Server;
using ValviVik.CribMaster.Util;

namespace ValviVik.CribMaster.Data.Security
{
    /// <summary>
    /// Object representing view VEmployeeSiteCrib
    /// </summary>
    [Serializable()]
    public class VEmployeeSiteCrib : Csla.WORMapper.Util.FieldSet<VEmployeeSiteCrib>
    {
        #region Business Properties
        static Csla.WORMapper.Util.FieldMappedProperty<String> SiteIDProperty = RegisterProperty<String>(new Csla.WORMapper.Util.FieldMappedProperty<String>("SiteID", "SiteID"));

        static Csla.WORMapper.Util.FieldMappedProperty<String> EmployeeIDProperty = RegisterProperty<String>(new Csla.WORMapper.Util.FieldMappedProperty<String>("EmployeeID", "EmployeeID"));

        /// <summary>
        /// Nullable, so the option can be absent rather than forced to zero; Crib below has no such
        /// null state.
        /// </summary>
        static Csla.WORMapper.Util.FieldMappedProperty<Byte?> SiteAccessOptionProperty = RegisterProperty<Byte?>(new Csla.WORMapper.Util.FieldMappedProperty<Byte?>("SiteAccessOption", "SiteAccessOption"));

        static Csla.WORMapper.Util.FieldMappedProperty<Int32> CribProperty = RegisterProperty<Int32>(new Csla.WORMapper.Util.FieldMappedProperty<Int32>("Crib", "Crib"));

        static Csla.WORMapper.Util.FieldMappedProperty<Byte?> CribAccessOptionProperty = RegisterProperty<Byte?>(new Csla.WORMapper.Util.FieldMappedProperty<Byte?>("CribAccessOption", "CribAccessOption"));

        public String SiteID
        {
            get { return GetProperty(SiteIDProperty); }
            // Setters use LoadProperty, which stores the value without running CSLA authorization
            // or business rules.
            set { LoadProperty(SiteIDProperty, value); }
        }

        public String EmployeeID
        {
            get { return GetProperty(EmployeeIDProperty); }
            set { LoadProperty(EmployeeIDProperty, value); }
        }

        public Byte? SiteAccessOption
        {
            get { return GetProperty(SiteAccessOptionProperty); }
            set { LoadProperty(SiteAccessOptionProperty, value); }
        }

        public Int32 Crib
        {
            get { return GetProperty(CribProperty); }
            set { LoadProperty(CribProperty, value); }
        }

        public Byte? CribAccessOption
        {
            get { return GetProperty(CribAccessOptionProperty); }
            set { LoadProperty(CribAccessOptionProperty, value); }
        }

        #endregion

        /// <summary>
        /// Static field initializers run before this body, so every property is registered before
        /// TableSpecification names the view.
        /// </summary>
        static VEmployeeSiteCrib()
        {
            TableSpecification = "VEmployeeSiteCrib";
        }
    }
}
