/*
 * Plain data for one raw pallet fed into a grading header, tracking its starting, graded and
 * remaining quantities and who started and last modified the entry.
 */
using System;

namespace PritaRia
{
    public class Production_Graded_Raw
    {
        public Guid ID;
        public Guid Header;
        public Guid Pallet;
        public decimal Starting_Quantity;		
        public decimal Graded_Quantity;
	    public decimal Remaining_Quantity;
        public DateTime Started_Date;
        public Guid Started_By;
        public DateTime Last_Modified;
        public Guid Last_Modified_By;
        #region Constructors
  
        public Production_Graded_Raw() 
        { 
        }
        #endregion
    }
}
