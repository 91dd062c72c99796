/*
 * A dated forecast for a product group with whole-number purchase, harvest and stock figures, plus
 * who last changed it and when.
 */
using System;

namespace PritaRia
{
    public class Forecast_Raw
    {
        public Guid ID;
        public Guid ProductGroup;

        public DateTime Date;

        public int Purchase;
        public int Harvest;

        public Guid LastModifiedBy;
        public DateTime LastModified;

        public int Stock;

        public Forecast_Raw()
        {
        }

    }
}
