/*
 * Holds a unit price for a supplier, product group and product, valid between optional from and to
 * dates that stay null when unset.
 */
using System;

namespace PritaRia
{
    public class Consignment_Price_Schedule
    {
        
        public Guid ID = Guid.Empty;
        public Guid Supplier = Guid.Empty;
        public Guid Product_Group = Guid.Empty;
        public Guid Product = Guid.Empty;
        public DateTime? DateFrom = null;
        public DateTime? DateTo = null;
        public decimal UnitPrice = 0.0m;
        public Guid LastModifiedBy;
        public DateTime LastModified;

    }
}
