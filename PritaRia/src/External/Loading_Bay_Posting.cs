/*
 * Plain data record of what a loading bay is set up to handle on a given date. It has four
 * numbered slots (1 to 4), each with a depot, a customer and instructions, plus a depot delivery
 * date and last-change stamps.
 */
using System;

namespace PritaRia.External
{
    public class Loading_Bay_Posting
    {
        #region "Properties"

        public Guid ID;
        public Guid Bay;
        public Guid Depot1;
        public Guid Depot2;
        public Guid Depot3;
        public Guid Depot4;
        public string Instructions1;
        public string Instructions2;
        public string Instructions3;
        public string Instructions4;
        public DateTime DateOfInstruction;
        public DateTime LastModified;
        public Guid LastModifiedBy;
        public Guid Customer1;
        public Guid Customer2;
        public Guid Customer3;
        public Guid Customer4;
        public DateTime DepotDeliveryDate;

        #endregion


    }
}
