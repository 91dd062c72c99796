/*
 * Data holder for one numbered sample weight of a given weight type under a shelf-life header.
 */
using System;

namespace PritaRia
{
    public class Shelf_Life_Samples
    {
        public Guid ID;
        public Guid ShelfLifeHeader;
        public Guid WeightType;
        public int SampleNumber;
        public decimal Weight;
    }
}
