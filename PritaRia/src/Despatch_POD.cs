/*
 * Holds one proof-of-delivery record for a despatch line, with its accepted quantity, unit price,
 * numbers, export flag and an optional rejection code. It has no behaviour of its own.
 */
using System;


namespace PritaRia
{
    public class Despatch_POD
    {
        public Guid ID { get; set; }
        public Guid Despatch_Header { get; set; }
        public Guid Despatch_Line { get; set; }
        public decimal AcceptedQuantity { get; set; }
        /// <summary>
        /// Nullable, so a record may carry no rejection code.
        /// </summary>
        public Guid? Rejection_Code { get; set; }
        public string Customer_Rejection_Ref { get; set; }
        public DateTime LastModified { get; set; }
        public Guid LastModifiedBy { get; set; }
        public string Comments { get; set; }
        public int Number { get; set; }
        public bool Exported { get; set; }
        public decimal UnitPrice { get; set; }
        public int PODNumber { get; set; }

        public Despatch_POD()
        {
        }
    }
}
