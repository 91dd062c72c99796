/*
 * Records one pallet build for a despatch: its primary product, product count, quantity, an
 * allergen flag and who created it when.
 */
using System;

namespace PritaRia
{
    public class Despatch_Pallet_Build
    {
        public Guid ID;
        public Guid Despatch;

        public Guid PrimaryProduct;
        public int NumberOfProducts;
        public int Quantity;
        public bool AllergenPresent;

        public DateTime CreatedDate;
        public Guid CreatedBy;


        public Despatch_Pallet_Build()
		{
		}

    }
}
