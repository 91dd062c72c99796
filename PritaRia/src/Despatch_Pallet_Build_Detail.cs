/*
 * One product and quantity within a pallet build, linked to its header by Guid, with a creation
 * time.
 */
using System;

namespace PritaRia
{
    public class Despatch_Pallet_Build_Detail
    {
        public Guid ID;
        public Guid Header;
        public Guid Product;
        public int Quantity;

        public DateTime CreatedDate;


        public Despatch_Pallet_Build_Detail()
		{
		}

    }     
}
