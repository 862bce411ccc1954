/*
 * Fixed message texts the API puts in its answers; each property returns the same literal on every
 * read. The texts with numbered placeholders are meant for string.Format, which fills them in
 * argument order.
 */
namespace CMRestBase.Resources
{
    /// <summary>
    /// Messages the API returns to its callers.
    /// </summary>
    public static class ApiKeywords
    {
        /// <summary>
        /// ValidationResult uses this as the message of every validation answer.
        /// </summary>
        public static string badRequest => "Bad Request";
        public static string couldNotAuthenticateWithAzureAD => "Could not authenticate with Azure AD";
        public static string deviceBlockedCannotRegister => "This device is blocked and cannot be registered";
        public static string deviceNotRegistered => "Device is not registered";
        public static string deviceNotRegisteredLicenseAvailable => "Device is not registered: no licence is available";
        /// <summary>
        /// Holds one placeholder; formatting it with no argument throws FormatException.
        /// </summary>
        public static string employee_0_notFound => "Employee {0} not found";
        public static string invalidCrib => "Invalid crib";
        public static string invalidCribNumber => "Invalid crib number";
        public static string invalidEmployeeIDorPassword => "Invalid employee ID or password";
        public static string invalidSiteId => "Invalid site ID";
        public static string invalidToken => "Invalid token";
        public static string permissionException => "You do not have permission for this operation";
        public static string pleaseSeeAdministratorForAccessBeforeSigningOn => "Please see your administrator for access before signing on";
        /// <summary>
        /// Takes three arguments in order: the device being registered, the crib, and the device
        /// already registered there.
        /// </summary>
        public static string unableRegisterDevice_0_Crib_1_Device_2_Registered => "Unable to register device {0}: crib {1} already has device {2} registered";
        /// <summary>
        /// Takes two arguments: the device, then the employee.
        /// </summary>
        public static string unableUnregisterDevice_0_Employee_1_ATROptions => "Unable to unregister device {0}: employee {1} lacks the ATR Options permission";
        public static string unableUnregisterInvalidUserToken => "Unable to unregister: invalid user token";
    }
}
