/*
 * Plain data for a named reference under one plot, bounded by an earliest and latest harvest date,
 * with an enabled flag and last modifier.
 */
using System;
using Newtonsoft.Json;
using Core_Details_Portable;

namespace PritaRia
{
    public class Plot_Reference
    {
        public Guid ID;
        public string Name;
        public string Reference;
        public Guid PlotID;
        public DateTime EarliestHarvestDate;
        public DateTime LatestHarvestDate;
        public bool Enabled;
        public Guid LastModifiedBy;

        #region Constructors
        
        public Plot_Reference() 
        { 
        }

        #endregion
    }
}
