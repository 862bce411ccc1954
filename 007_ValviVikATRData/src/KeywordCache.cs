/*
 * KeywordCache is an ObjectCache of Keyword objects keyed by int, the type that
 * Keyword.GlobalCache holds.
 */
using System.Collections.Generic;
using Csla;
using Csla.Data;
using Csla.WORMapper;
using Csla.WORMapper.Util;
using Wilson.ORMapper;

namespace ValviVik.ATR.Data
{
    /// <seealso cref="Keyword"/>
    public class KeywordCache : ObjectCache<Keyword, int>  
    {

        public KeywordCache() : base ()
        {
        }


        /// <summary>
        /// Get object list.
        /// </summary>
        public System.Collections.Generic.IList<Keyword> GetList()
        {
            // Returns the base cache's object list unchanged.
            return GetObjectList();
        }

    }
}
