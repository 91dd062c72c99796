/*
 * Plain data pairing a raw pallet with a pallet produced from it under one header, with the
 * quantity on each side.
 */
using System;

namespace PritaRia
{
    public class Production_Graded_Produced
    {
        public Guid ID;
        public Guid Header;
        public Guid Raw_Pallet;
        public Guid Produced_Pallet;
        public decimal Raw_Quantity;
        public decimal Produced_Quantity;

        #region Constructors
 
        public Production_Graded_Produced() 
        { 
        }
        #endregion
    }
}
