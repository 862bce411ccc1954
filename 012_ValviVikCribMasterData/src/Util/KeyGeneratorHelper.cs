/*
 * Hands out sequential string keys per business-object type, keeping the last issued key for each
 * type in GlobalSettingsCache under the "Default_Keys" section with the type name as the entry. A
 * key is made by reading the stored value, incrementing its trailing number with zero padding
 * kept, then stepping forward until a candidate passes the optional PrecheckKey and does not
 * already exist. The accepted key is written back so the next request starts from it. KeyGenerator
 * is a static front over one shared KeyGeneratorHelper instance, so retry count and PrecheckKey
 * settings are common to all its callers.
 */
using System;
using Csla.WORMapper;
using ValviVik.CribMaster.Data.Ranger;

namespace ValviVik.CribMaster.Data.Util
{
	/// <summary>
	/// Summary description for KeyGenerator.
	/// </summary>
	public class KeyGeneratorHelper
	{
        //==================================================================
        #region Private members
        
        private static class Singleton { internal static readonly KeyGeneratorHelper _singleton = new KeyGeneratorHelper(); }

        #endregion



        //==================================================================
        #region Properties

        internal static KeyGeneratorHelper Generator { get { return Singleton._singleton; } }

        /// <summary>
        /// Upper bound on candidates tested per CollisionIncrementKey call; zero or a negative
        /// value means no candidate is tested and the call fails.
        /// </summary>
        private int _collisionRetryAttempts = 10;

        public int CollisionRetryAttempts
        {
            get { return _collisionRetryAttempts; }
            set { _collisionRetryAttempts = value; }
        }

        /// <summary>
        /// Use to determine if the key is valid BEFORE testing dor collisions
        /// </summary>
        public Func<string, bool> PrecheckKey { get; set; }

        #endregion



        //==================================================================
        #region Public Method

        public virtual bool PreIncrementKey
        {
            get { return true; }
        }

        public virtual bool AutoSaveKey
        {
            get { return true; }
        }

        /// <summary>
        /// Increments the number at the end of the key and keeps the key's width where possible:
        /// "AB123" gives "AB124", "AB009" gives "AB010", "000" gives "001", "AB99" grows to
        /// "AB100", and a key with no trailing digits such as "ABC" gives "ABC1"; null or empty
        /// gives "1".
        /// </summary>
        public string GenerateNextKeyValue(string key)
        {
            if (string.IsNullOrEmpty(key))
                key = string.Empty;

            int numStart;
            int length = key.Length;
            // Seek 'back' the numeric portion
            for (numStart = key.Length - 1; numStart >= 0 && char.IsDigit(key[numStart]); numStart--) { }
            // alphaEnd is the index of the last non-digit character, or -1 when the key is all
            // digits.
            int alphaEnd = numStart;
            numStart++;
            // determine where the zeros start
            for (; numStart < length - 1 && key[numStart] == '0'; numStart++) { }

            long num = 0;
            // If the digits do not parse as Int64 (for example, more digits than a long holds),
            // num stays 0 and the number restarts at 1.
            Int64.TryParse(key.Substring(numStart), out num);
            string numStr = (num + 1).ToString();

            int newLength = numStr.Length;
            string newKeyStr;

            // Traced for "AB009": the zero skip leaves numStart at 4, "9" becomes "10", 4+2
            // exceeds 5, and 5-2=3 is greater than alphaEnd 1, so the second branch keeps "AB0"
            // and appends "10".
            if (numStart + newLength <= length)
            {
                // There justs isn't any new room (or we roll 9999 to 10000); so increment
                newKeyStr = key.Substring(0, numStart) + numStr;
            }
            else if ((length - newLength) > alphaEnd)
            {
                // There was some more space
                newKeyStr = key.Substring(0, length - newLength) + numStr;
            }
            else
            {
                // Replace the '0's we have been given
                newKeyStr = key.Substring(0, alphaEnd + 1) + numStr;
            }

            return newKeyStr;
        }

        /// <summary>
        /// Counters are keyed by the bare type name, so two types with the same name in different
        /// namespaces share one counter.
        /// </summary>
        protected virtual string GetKeyGroup<T>()
        {
            return typeof(T).Name;
        }

        public virtual bool KeyValueExists<T>(string key)
            where T : WORMapperBusinessBase<T>
        {
            return WORMapperBusinessBase<T>.Exists(key);
        }

        public virtual string GetNextKey<T>()
            where T : WORMapperBusinessBase<T>
        {
            // Flow: read and pre-increment the stored value, move past taken keys, then store the
            // accepted key.
            string next = GetNextKey(GetKeyGroup<T>());
            
            // On failure the empty string is returned, and the stored key is left as it was.
            if (!this.CollisionIncrementKey<T>(ref next))
                next = string.Empty;

            // The stored value is the last issued key, which is why the next GetNextKey increments
            // before use.
            if(AutoSaveKey && !string.IsNullOrEmpty(next))
                this.SetNextKey<T>(next);

            return next;
        }

        public virtual void SetNextKey<T>(string key)
            where T : WORMapperBusinessBase<T>
        {
            KeyGenerator.SetNextKey(GetKeyGroup<T>(), key);
        }
        
        /// <summary>
        /// On success key is replaced with the first free candidate, which may be the value passed
        /// in; on failure key is left unchanged and false is returned.
        /// </summary>
        public bool CollisionIncrementKey<T>(ref string key)
            where T : WORMapperBusinessBase<T>
        {
            int tries = 0;
            bool good = false;

            string testKeyValue = key;
            // The post-increment means at most CollisionRetryAttempts candidates are tested; the
            // continue ends the loop once good is set.
            while (!good && tries++ < this.CollisionRetryAttempts)
            {
                if (this.PrecheckKey == null || this.PrecheckKey(testKeyValue))
                {
                    if (!this.KeyValueExists<T>(testKeyValue))
                    {
                        good = true;
                        key = testKeyValue;
                        continue;
                    }
                }

                // A candidate that fails the precheck or already exists is incremented and tried
                // again.
                testKeyValue = GenerateNextKeyValue(testKeyValue);
            }

            return good;
        }

        public virtual string GetNextKey(string Group)
        {
            // A group with no stored value reads as "0", so its first generated key is "1".
            string prevStr = GlobalSettingsCache.Get("Default_Keys",Group,"0");

            if (string.IsNullOrEmpty(prevStr))
                prevStr = "0";

            if (!this.PreIncrementKey)
                return prevStr;

            return GenerateNextKeyValue(prevStr);
        }

        #endregion
    }


    /// <summary>
    /// Static access to the shared helper, plus the write of a group's stored key.
    /// </summary>
    public class KeyGenerator
    {
        public static int GlobalCollisionRetryAttempts
        {
            get { return KeyGeneratorHelper.Generator.CollisionRetryAttempts; }
            set { KeyGeneratorHelper.Generator.CollisionRetryAttempts = value; }
        }

        public static string GenerateNextKeyValue(string key)
        {
            return KeyGeneratorHelper.Generator.GenerateNextKeyValue(key);
        }

        public static string GetNextKey<T>() where T : WORMapperBusinessBase<T>
        {
            return KeyGeneratorHelper.Generator.GetNextKey<T>();
        }

        public static void SetNextKey<T>(string key) where T : WORMapperBusinessBase<T>
        {
            KeyGeneratorHelper.Generator.SetNextKey<T>(key);
        }

        public static bool CollisionIncrementKey<T>(ref string key) where T : WORMapperBusinessBase<T>
        {
            return KeyGeneratorHelper.Generator.CollisionIncrementKey<T>(ref key);
        }

        public static string GetNextKey(string Group)
        {
            return KeyGeneratorHelper.Generator.GetNextKey(Group);
        }

        public static void SetNextKey(string Group, string key)
        {
            // Overwrites the group's stored value; it is not checked for collisions or format.
            GlobalSettingsCache.Write("Default_Keys", Group, key);
        }

    }
}
