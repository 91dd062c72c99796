/*
 * Plain data for one plot: its code and name, the product group and field it belongs to, a
 * variety, a supplier, an acreage and a start and end date.
 */
using System;


namespace PritaRia
{
    public class Plot
    {
        public Guid ID;
        public string Code;
        public string Name;
        public Guid ProductGroupID;
        public Guid FieldID;
        public bool Enabled;
        public Guid LastModifiedBy;

        public Guid Variety;
        public DateTime StartDate;
        public DateTime EndDate;
        public Guid Supplier;
        public decimal Acreage;

        #region Constructors
        
        public Plot() 
        { 
        }


        #endregion
    }
}
