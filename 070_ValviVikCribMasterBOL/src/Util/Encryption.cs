using System.Security.Cryptography;
using System.Text;

namespace ValviVik.CribMaster.BOL.Util
{
    /// <summary>
    /// Hashes for the data portal's client tokens.
    /// </summary>
    public static class Encryption
    {
        /// <summary>
        /// The SHA-256 hash of the text's ASCII bytes, as upper-case hex digits.
        /// </summary>
        public static string HashAsciiString(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.ASCII.GetBytes(text ?? string.Empty));
                StringBuilder hex = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                    hex.Append(b.ToString("X2"));
                return hex.ToString();
            }
        }
    }
}
