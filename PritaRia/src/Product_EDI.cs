/*
 * Data holder tying a customer and a product to a code string with an enabled flag; the Guid
 * constructor sets only ID and leaves every other field at its default value.
 */
using System;

namespace PritaRia
{
    public class Product_EDI
    {
        // Public Variables
        public Guid ID;
        public Guid Customer;
        public string EDICode;
        public Guid Product;
        public bool Enabled;
        public DateTime LastModified;
        public Guid LastModifiedBy;

        public Product_EDI()
        {
        }
        public Product_EDI(Guid UID)
        {
            try
            {
                ID  = UID;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "New(Guid)");
            }
        }
        
    }
}
