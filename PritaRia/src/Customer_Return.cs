using System;
using Newtonsoft.Json;

namespace PritaRia
{
    /// <summary>
    /// Holds a return record's current quantity, status GUID and return flag, with the last
    /// modification date and user.
    /// </summary>
    public class Customer_Return
    {
        public Guid ID = Guid.Empty;
        public Boolean CustomerReturn = false;
        public decimal CurrentQuantity = 0.0M;
        public Guid Status = Guid.Empty;
        public DateTime LastModifiedDate = new DateTime();
        public Guid LastModifiedBy = Guid.Empty;

    }
}
