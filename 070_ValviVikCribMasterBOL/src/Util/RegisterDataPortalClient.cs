using System;
using System.Text.RegularExpressions;
using Csla;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Registers a client (its network address) with the data portal's server. Saved through the
    /// data portal (an update, which the server's authorizer lets through unregistered and checks
    /// against its own permissions); on the server an employee who holds RequiredPermissions
    /// records the address as an active DeviceRouting "RDC:address" row, and the client receives
    /// the token it sends with its requests ("0" and the hash of "address/role" of the server's
    /// program role). The employee table holds no password here, so the employee's ID and
    /// permissions are what is checked.
    /// </summary>
    [Serializable]
    public class RegisterDataPortalClient : BusinessBase<RegisterDataPortalClient>
    {
        public const string DeviceIdPrefix = "RDC:";

        private static string _requiredPermissions = "Misc:Security";
        private static bool _validateDeviceID = true;

        private string _employeeID;
        private string _macAddress;
        private string _hostID;
        private string _token;

        /// <summary>
        /// The permissions (',' any one, '+' all) the registering employee must hold.
        /// </summary>
        public static string RequiredPermissions
        {
            get { return _requiredPermissions; }
            set { _requiredPermissions = value; }
        }

        /// <summary>
        /// The device ID must be a network (MAC) address; servers whose devices register with
        /// their own IDs turn this off.
        /// </summary>
        public static bool ValidateDeviceID
        {
            get { return _validateDeviceID; }
            set { _validateDeviceID = value; }
        }

        protected RegisterDataPortalClient()
        {
        }

        /// <summary>
        /// A registration of this machine's address by the employee.
        /// </summary>
        public static RegisterDataPortalClient NewRegistration(string employeeID, string macAddress)
        {
            RegisterDataPortalClient registration = new RegisterDataPortalClient();
            registration._employeeID = employeeID;
            registration._macAddress = macAddress;
            registration._hostID = System.Environment.MachineName;
            return registration;
        }

        public string EmployeeID
        {
            get { return _employeeID; }
        }

        public string MacAddress
        {
            get { return _macAddress; }
        }

        /// <summary>
        /// The token the client sends as RDC, once registered.
        /// </summary>
        public string Token
        {
            get { return _token; }
        }

        private static readonly Regex MacAddressPattern = new Regex("^[0-9A-Fa-f]{2}([-:]?[0-9A-Fa-f]{2}){5}$");

        protected override void DataPortal_Insert()
        {
            if (string.IsNullOrEmpty(_macAddress) || (ValidateDeviceID && !MacAddressPattern.IsMatch(_macAddress)))
                throw new ArgumentException(string.Format("'{0}' is not a network address", _macAddress));

            EMPLOYEE employee = string.IsNullOrEmpty(_employeeID) ? null : EMPLOYEE.Get(_employeeID);
            if (employee == null || !SecurityManager.Global.UserHasPermissions(employee, RequiredPermissions, ContextHelper.CurrentCrib))
                throw new DataPortalAccessException(string.Format(Properties.Resources.IDS_EMPLOYEESDOESNOTHAVEPERMISSIONFORTHISFUNCTION, _employeeID));

            string deviceID = DeviceIdPrefix + _macAddress.ToUpperInvariant();
            if (DeviceRouting.Get(deviceID) == null)
            {
                DeviceRouting routing = DeviceRouting.Create();
                routing.DeviceID = deviceID;
                routing.HostID = string.IsNullOrEmpty(_hostID) ? "RDC" : _hostID;
                routing.HostPortNumber = 0;
                routing.DeviceInactive = false;
                routing.Comments = _employeeID;
                routing.Save();
            }
            _token = "0" + Encryption.HashAsciiString(_macAddress + '/' + (int)ContextHelper.ApplicationRole);
        }

        protected override void DataPortal_Update()
        {
            DataPortal_Insert();
        }
    }
}
