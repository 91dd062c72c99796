/*
 * Data holder for a packaging item: code, name, group, unit quantity and measure, ex-VAT price and
 * default VAT code, three QA check template Guids, lead time, two warning levels, type and a
 * default waste percentage.
 */
using System;

namespace PritaRia
{
    public class Product_Packaging
    {
        public Guid ID;
        public string ProductCode;
        public string Name;
        public Guid Group;
        public decimal Units;
        public Guid UnitOfMeasure;
        public bool Enabled;
        public DateTime LastModified;
        public Guid LastModifiedBy;
        public decimal UnitPriceExVat;
        public Guid DefaultVatCode;
        public Guid QACheckTemplate_Receipt;
        public Guid QACheckTemplate_Usage;
        public Guid QACheckTemplate_Allocation;
        public int LeadTimeDays;
        public int AmberWarningLevel;
        public int RedWarningLevel;
        public Guid Type;
        public int DefaultWastePercentage;
    }
}
