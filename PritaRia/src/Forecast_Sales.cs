/*
 * A forecast sales value for a customer, product group and product on an order date, held as an
 * integer, with last-change details.
 */
using System;

namespace PritaRia
{
    public class Forecast_Sales
    {
        public Guid ID;
        public Guid Customer;
        public Guid ProductGroup;
        public Guid Product;

        public DateTime OrderDate;

        public int Value;

        public Guid LastModifiedBy;
        public DateTime LastModified;


        public Forecast_Sales()
        {
        }

    }
}
