/*
 * Data holder for a product group: code and name, boolean flags, two decimal factors with a unit
 * Guid, an export string, and a temperature range whose bounds may each be null.
 */
using System;

namespace PritaRia
{
    public class Product_Group
    {
        public Guid ID;
        public string GroupCode;
        public string Name;
        public Guid PlotID;
        public bool Produce;
        public bool RawMaterial;
        public bool Packaging;
        public bool SystemValue;
        public bool Enabled;
        public decimal CommonDenominator;
        public decimal Yield;
        public Guid CommonDenominatorUnit;
        public string Export_Labour_ID;
        public decimal? TemperatureThreshold_Min;
        public decimal? TemperatureThreshold_Max;
    }
}
