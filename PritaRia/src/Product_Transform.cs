/*
 * Data holder recording a product linked to a new product, with who added the link and when.
 */
using System;

namespace PritaRia
{
    public class Product_Transform
    {
        public Guid ID;
        public Guid Product;
        public Guid NewProduct;
        public Guid AddedBy;
        public DateTime AddedDate;
    }
}
