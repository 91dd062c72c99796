/*
 * Data holder for a unit price per customer, product group and product, with nullable start and
 * end dates.
 */
using System;

namespace PritaRia
{
    public class Sales_Price_Schedule
    {
        public Guid ID;
        public Guid Customer;
        public Guid Product_Group;
        public Guid Product;
        public DateTime? DateFrom;
        public DateTime? DateTo;
        public decimal UnitPrice;
        public Guid LastModifiedBy;
        public DateTime LastModified;
    }
}
