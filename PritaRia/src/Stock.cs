/*
 * Carries stock-related settings (cold store, product group, finished and raw flags, pallet
 * report, QA status, preferred customer and lot) as auto-properties with no logic.
 */
using System;

using PritaRia;
using PritaRia.Localistaion;
using Newtonsoft.Json;

namespace PritaRia
{
    public class Stock
    {
        public Guid ColdStore { get; set; }

        public Guid ProductGroup { get; set; }

        public bool Finished { get; set; }

        public bool Raw { get; set; }

        public bool PalletReport { get; set; }

        public Guid QAStatus { get; set; }

        public Guid PreferedCustomer { get; set; }
        
        public Guid Lot { get; set; }

    }
}
