/*
 * Holds a customer account: address, contacts, audit fields, accounting and EDI codes, and the
 * options used for labels and invoicing.
 */
using PritaRia;
using Newtonsoft.Json;
using System;


namespace PritaRia
{
    public class Customer
    {
        public Guid ID { get; set; }

        public string AccountCode { get; set; }

        public String Name { get; set; }

        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string County { get; set; }
        public string Country { get; set; }
        public string PostCode { get; set; }

        public String Telephone { get; set; }

        public String MainContact { get; set; }
        public String MainContactEmail { get; set; }
        public String AccountsContact { get; set; }
        public String AccountsEmail { get; set; }


        public Boolean Enabled { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime LastModifiedOn { get; set; }
        public Guid LastModifiedBy { get; set; }

        public String ExternalAccountingCode { get; set; }

        /// <summary>
        /// The three Use flags are independent booleans, and nothing in this class stops more than
        /// one from being set.
        /// </summary>
        public Boolean UseBestBefore { get; set; }

        public Boolean UseDisplayUntil { get; set; }

        public Boolean UseJulian { get; set; }

        /// <summary>
        /// These two are plain fields, not properties, but Json.NET serializes public fields as
        /// well, so they travel in the JSON the same way as the properties.
        /// </summary>
        public Boolean LabelRoomHidePackedDate = false;
        public Boolean LabelRoomHideHarvestDate = false;

        public String PackerCode { get; set; }
        public String SupplierCode { get; set; }
        public String EDICompanyCode { get; set; }

        public String EDICompanyGLN { get; set; }

        public int RollingDays { get; set; }

        public String PalletLabel { get; set; }

        /// <summary>
        /// Invoice frequency is held as a GUID reference, alongside a flag for invoicing per depot.
        /// </summary>
        public Guid Sales_Invoice_Frequency { get; set; }
        public Boolean Sales_Invoice_By_Depot { get; set; }
    }
}
