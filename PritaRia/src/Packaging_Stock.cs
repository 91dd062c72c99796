/*
 * A packaging stock batch with a numeric number, product, supplier, price and manufacturer batch
 * number, a validity window and flag, original and current quantities, and who created it and
 * when.
 */
using System;

namespace PritaRia
{
    public class Packaging_Stock
    {
        public Guid ID;
        public long Number;
        public Guid Product;

        public DateTime ValidFrom;
        public DateTime ValidTo;
        public bool Valid;

        public decimal OriginalQuantity;
        public decimal Quantity;
        public string ManufacturerBatchNo;

        public DateTime Created;
        public Guid CreatedBy;

        public Guid Supplier;
        public decimal Price;

        public Packaging_Stock()
        {
        }
    }
}
