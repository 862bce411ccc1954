namespace CCHandling
{
    public class CCLineItem
    {
        /// <summary>
        /// Gets or sets the quantity of the line item
        /// </summary>
        public int Quantity { get; set; }
        
        /// <summary>
        /// Gets or sets the description for this line item
        /// </summary>
        public string Description { get; set; }
        
        /// <summary>
        /// Gets or sets the net value for the %Description%
        /// </summary>
        public double NetValue { get; set; }

        /// <summary>
        /// Gets or sets the unit of measure or abbreviation
        /// </summary>
        public string UnitOfMeasure { get; set; }
        
        /// <summary>
        /// Gets or sets the UPC (Universal Product Code)
        /// </summary>
        public string UPC { get; set; }
        
        /// <summary>
        /// Gets or sets the line item Commodity Code (can be the same as the harmonized commodity code)
        /// </summary>
        public string LineItemCommodityCode { get; set; }
        
        /// <summary>
        /// Gets or sets the line item unit cost
        /// </summary>
        public double LineItemUnitCost { get; set; }
    }
}
