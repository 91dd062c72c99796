/*
 * Declares an empty Costings class and Costings_By_Person, which records a person's direct labour,
 * quantity packed and weight against a pallet on a date.
 */
using PritaRia;
using Newtonsoft.Json;
using System;

namespace PritaRia
{
    public class Costings
    {
    }



    public class Costings_By_Person
    {
        public Guid ID=  Guid.Empty;
        public Guid Pallet=  Guid.Empty;
        public decimal DirectLabour = 0.0M;
        public Guid Person=  Guid.Empty;
        public DateTime CostingsDate;
        public decimal QuantityPacked = 0.0M;
        public decimal Weight= 0.0M;
    }
}
