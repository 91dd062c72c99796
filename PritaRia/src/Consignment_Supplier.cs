/*
 * Holds a supplier link record with its GUID, supplier GUID and last modification details.
 */
using System;
using Newtonsoft.Json;

namespace PritaRia
{
    public class Consignment_Supplier
    {

        public Guid ID = Guid.Empty;
        public Guid Supplier = Guid.Empty;
        public DateTime LastModifiedDate = new DateTime();
        public Guid LastModifiedBy = Guid.Empty;
    }
}
