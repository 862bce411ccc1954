using Newtonsoft.Json;
using System;

namespace RalriBex
{
    /// <summary>
    /// Object returned by the eToken, after all card data has been entered
    /// Properties can be casted to their appropriate type when needed
    /// </summary>
    public class SEResponse
    {
        /// <summary>
        /// With no JSON attributes, Newtonsoft.Json binds keys by these property names; renaming
        /// one unbinds it.
        /// </summary>
        public String Token { get; set; }
        public String ExpDate { get; set; }
        public String CVN { get; set; }
        public String LastFour { get; set; }
        public String CardType { get; set; }
        public String Status { get; set; }
        public String eTime { get; set; }
        /// <summary>
        /// The only non-text field; left false when the key is absent.
        /// </summary>
        public bool inError { get; set; }
    }
}
