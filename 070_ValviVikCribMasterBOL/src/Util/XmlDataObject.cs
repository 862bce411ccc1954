using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Csla;
using Csla.WORMapper.Util;
using ValviVik.CribMaster.BOL.WxUser;
using ValviVik.CribMaster.Data;
using ValviVik.CribMaster.Data.Security;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Server helpers of the API and hand-held hosts: text sealed with AES under a shared secret
    /// (the session tokens), and the registration of a device ("RDC:" + its ID in DeviceRouting)
    /// by an employee who logs in and holds RegisterDataPortalClient.RequiredPermissions.
    /// </summary>
    public static class XmlDataObject
    {
        private static readonly byte[] Salt = Encoding.ASCII.GetBytes("XmlDataObject.AES");

        /// <summary>
        /// AES-256 (CBC) under a key derived from the secret; a fresh IV leads the Base64 text.
        /// </summary>
        public static string EncryptStringAES(string plainText, string sharedSecret)
        {
            if (string.IsNullOrEmpty(plainText))
                throw new ArgumentNullException("plainText");
            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, Salt))
            using (Aes aes = Aes.Create())
            {
                aes.Key = key.GetBytes(aes.KeySize / 8);
                aes.GenerateIV();
                using (MemoryStream output = new MemoryStream())
                {
                    output.Write(aes.IV, 0, aes.IV.Length);
                    using (CryptoStream crypto = new CryptoStream(output, aes.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        byte[] plain = Encoding.UTF8.GetBytes(plainText);
                        crypto.Write(plain, 0, plain.Length);
                    }
                    return Convert.ToBase64String(output.ToArray());
                }
            }
        }

        /// <summary>
        /// The text EncryptStringAES sealed under the same secret. Text that is no Base64 throws
        /// FormatException; a wrong secret or damaged text throws CryptographicException.
        /// </summary>
        public static string DecryptStringAES(string cipherText, string sharedSecret)
        {
            if (string.IsNullOrEmpty(cipherText))
                throw new ArgumentNullException("cipherText");
            if (string.IsNullOrEmpty(sharedSecret))
                throw new ArgumentNullException("sharedSecret");
            byte[] bytes = Convert.FromBase64String(cipherText);
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(sharedSecret, Salt))
            using (Aes aes = Aes.Create())
            {
                aes.Key = key.GetBytes(aes.KeySize / 8);
                byte[] iv = new byte[aes.BlockSize / 8];
                if (bytes.Length < iv.Length + iv.Length)
                    throw new CryptographicException("The text is too short to be sealed.");
                Array.Copy(bytes, iv, iv.Length);
                aes.IV = iv;
                using (ICryptoTransform decryptor = aes.CreateDecryptor())
                {
                    byte[] plain = decryptor.TransformFinalBlock(bytes, iv.Length, bytes.Length - iv.Length);
                    return Encoding.UTF8.GetString(plain);
                }
            }
        }

        /// <summary>
        /// Registers the device as an active "RDC:" + deviceId route of the crib, hosted by the
        /// application; setup fills in the rest (its device type). The employee must log in with
        /// the password unless already authenticated, and hold the required permissions.
        /// </summary>
        public static DeviceRouting RegisterDevice(string deviceId, string userId, string password, string application, int crib,
            Action<DeviceRouting> setup, bool authenticated = false)
        {
            if (string.IsNullOrEmpty(deviceId))
                throw new ArgumentNullException("deviceId");
            EMPLOYEE employee = string.IsNullOrEmpty(userId) ? null : EMPLOYEE.Get(userId);
            WxCredential credential = WxCredential.Create(employee, authenticated);
            credential.Passwd = password;
            if (!credential.ValidPassword)
                throw new DataPortalAccessException(Properties.Resources.IDS_MSG_INVALIDEMPLOYEEIDORPASSWORD);
            if (!SecurityManager.Global.UserHasPermissions(employee, RegisterDataPortalClient.RequiredPermissions, crib))
                throw new DataPortalAccessException(string.Format(Properties.Resources.IDS_EMPLOYEESDOESNOTHAVEPERMISSIONFORTHISFUNCTION, userId));

            string routeId = RegisterDataPortalClient.DeviceIdPrefix + deviceId;
            DeviceRouting routing = DeviceRouting.Get(routeId) ?? DeviceRouting.Create();
            routing.DeviceID = routeId;
            routing.HostID = application;
            routing.HostPortNumber = 0;
            routing.DeviceInactive = false;
            routing.DeviceCrib = crib;
            routing.Comments = string.Format(Properties.Resources.IDS_REGISTEREDBY_0_ON_1_, userId, DateTimeHelper.Now);
            if (setup != null)
                setup(routing);
            return routing.Save();
        }
    }
}
