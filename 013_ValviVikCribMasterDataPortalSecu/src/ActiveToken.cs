using System;
using System.Configuration;

namespace ValviVik.CribMaster.DataPortalSecurity
{
    internal class ActiveToken
    {
        private const int EXPIRE_INTERVAL = 900; // Default Expiration Interval

        private static int _expireInterval = -1;

        internal static int ExpirationInterval
        {
            get
            {
                if (_expireInterval < 0)
                {
                    string setting = ConfigurationManager.AppSettings["CslaAuthorizationExpiration"];
                    if (String.IsNullOrEmpty(setting) ||
                        (!Int32.TryParse(setting, out _expireInterval)) ||
                        (_expireInterval < 0))
                    {
                        _expireInterval = EXPIRE_INTERVAL;
                    }
                }

                return _expireInterval;
            }
        }

        public ActiveToken(string token)
        {
            this.Token = token;
            this.Created = System.DateTime.Now;
            this.Refresh();
        }

        public string Token
        {
            get;
            protected set;
        }

        public System.DateTime Created
        {
            get;
            protected set;
        }

        public System.DateTime Expires
        {
            get;
            protected set;
        }

        internal bool IsExpired
        {
            get
            {
                return this.Expires < System.DateTime.Now;
            }
        }

        /// <summary>
        /// This method leverages the loose timing of the expiration semantics to ensure this call updates the
        /// token no more than once every so many minutes (i.e. not per <see cref="Csla.DataPortal"/> request).
        /// </summary>
        internal void Refresh()
        {
            this.Expires = System.DateTime.Now.AddSeconds(ActiveToken.ExpirationInterval);
        }
    }
}
