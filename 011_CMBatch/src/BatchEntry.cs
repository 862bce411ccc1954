namespace CMBatch {
    /// <summary>
    /// One scanned record; an empty Employee makes it a count, otherwise an issue carrying up to
    /// six user values in scan order.
    /// </summary>
    public class BatchEntry {
        /// <summary>
        /// Get/Set the employee ID
        /// </summary>
        public string Employee { get; set; }
        /// <summary>
        /// Get/Set the item or cribbin id
        /// </summary>
        public string ItemOrCribbin { get; set; }
        /// <summary>
        /// Get/Set the quantity
        /// </summary>
        public int Qty { get; set; }
        /// <summary>
        /// Get/Set user1 field
        /// </summary>
        public string User1 { get; set; }
        /// <summary>
        /// Get/Set user2 field
        /// </summary>
        public string User2 { get; set; }
        /// <summary>
        /// Get/Set user3 field
        /// </summary>
        public string User3 { get; set; }
        /// <summary>
        /// Get/Set user4 field
        /// </summary>
        public string User4 { get; set; }
        /// <summary>
        /// Get/Set user5 field
        /// </summary>
        public string User5 { get; set; }
        /// <summary>
        /// Get/Set user6 field
        /// </summary>
        public string User6 { get; set; }
    }
}
