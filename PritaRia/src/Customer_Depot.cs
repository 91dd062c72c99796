/*
 * Holds a delivery depot belonging to a customer, with its own depot code, address, telephone and
 * email, an EDI location code, an enabled flag and created and modified stamps; CustomerID holds
 * the owning customer's GUID.
 */
using PritaRia;
using Newtonsoft.Json;
using System;

namespace PritaRia
{
    public class Customer_Depot
    {
        public Guid ID { get; set; }

        public string DepotCode { get; set; }

        public Guid CustomerID { get; set; }

        public String Name { get; set; }

        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string Country { get; set; }
        public string PostCode { get; set; }

        public String Telephone { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime LastModifiedOn { get; set; }
        public Guid LastModifiedBy { get; set; }
        public Boolean Enabled { get; set; }
        public String EDILocationCode { get; set; }
        public String Email { get; set; }

    }
}
