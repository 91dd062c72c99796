/*
 * Data holder for a sales order header: number, customer, order and required dates, status, depot,
 * references, notes, marketing org and manifest links, with entry and change stamps.
 */
using System;

namespace PritaRia
{
    public class Sales_Order
    {
        public Guid ID;
        public int Number;
        public Guid Customer;
        public DateTime OrderDate;
        public DateTime RequiredDate;
        public Guid Status;
        public Guid EnteredBy;
        public DateTime EnteredDate;
        public Guid ModifiedBy;
        public DateTime ModifiedDate;
        public string Notes;
        public Guid Depot;
        public string CustomerRef;
        public Guid MarketingOrg;
        public string MarketingOrgPO;
        public Guid HaulierManifest;
    }
}
