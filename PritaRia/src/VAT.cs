/*
 * Data record for a VAT code with description, rate, external accounting code and enabled flag,
 * held as auto-properties with no logic.
 */
using System;
using Newtonsoft.Json;

using PritaRia;

namespace PritaRia
{
    public class VAT
    {
        #region Properties
        public Guid ID { get; set; }

        public string Code { get; set; }

        public string Description { get; set; }

        public decimal Rate { get; set; }

        public string ExternalAccountingCode { get; set; }

        public bool Enabled { get; set; }
        #endregion
    }
}
