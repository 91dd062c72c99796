/*
 * Data holder for one sales order line under Header: product, quantity, status, ex-VAT, VAT and
 * inc-VAT prices stored separately, tray and pallet types, sort order and a decimal import line
 * number.
 */
using System;

namespace PritaRia
{
    public class Sales_Order_Detail
    {
        public Guid ID;
        public Guid Header;
        public Guid Product;
        public decimal Qty;
        public Guid Status;
        public decimal PriceExVAT;
        public decimal VAT;
        public Guid ModifiedBy;
        public decimal PriceIncVat;
        public Guid EnteredBy;
        public DateTime EnteredDate;
        public DateTime ModifiedDate;
        public Guid TrayType;
        public Guid PalletType;
        public int SortOrder;
        public decimal ImportLineNo;
    }
}
