/*
 * Data holder for a pallet's shelf-life test: who logged it and when, sample counts and weights,
 * storage temperatures, outcome notes, links to variety, supplier, field, customer and production
 * order, and a signature. Per-day results sit in fixed numbered fields rather than in a
 * collection.
 */
using System;

namespace PritaRia
{
    public class Shelf_Life
    {
        public Guid ID;
        public Guid Pallet;
        public DateTime LoggedOn;
        public int QtyOfSamplesTaken;
        public DateTime DisplayUntilDate;
        public DateTime PerformChecksUntil;
        public Guid LoggedBy;
        public bool Active;
        public int Number;
        public decimal Weight;
        public int PreShelfLifeDays;
        public bool Chilled;
        public decimal PackedWeight;
        /// <summary>
        /// Fourteen fixed integer slots, Day1 to Day14; a fifteenth day has nowhere to go without
        /// adding a new field.
        /// </summary>
        public int Day1;
        public int Day2;
        public int Day3;
        public int Day4;
        public int Day5;
        public int Day6;
        public int Day7;
        public int Day8;
        public int Day9;
        public int Day10;
        public int Day11;
        public int Day12;
        public int Day13;
        public int Day14;
        /// <summary>
        /// Seven O2 readings here and seven CO2 readings below, each indexed by the day number in
        /// its field name.
        /// </summary>
        public decimal PerfotecDay1_O2;
        public decimal PerfotecDay2_O2;
        public decimal PerfotecDay3_O2;
        public decimal PerfotecDay4_O2;
        public decimal PerfotecDay5_O2;
        public decimal PerfotecDay6_O2;
        public decimal PerfotecDay7_O2;
        public decimal PerfotecDay1_CO2;
        public decimal PerfotecDay2_CO2;
        public decimal PerfotecDay3_CO2;
        public decimal PerfotecDay4_CO2;
        public decimal PerfotecDay5_CO2;
        public decimal PerfotecDay6_CO2;
        public decimal PerfotecDay7_CO2;
        public decimal EndWeight;
        public decimal MoistureLoss;
        public string Comments;
        public string Texture;
        public string EatingQuality;
        public int DayOfShelfLifeFail;
        public bool ActionsTaken;
        public byte[] Signature;
        public decimal ColdStorageTemp;
        public decimal AmbientStorageTemp;
        public decimal Brix;
        public string Defects;
        public int TotalLife;
        public int DaysOnShelfLife;
        public DateTime StartDate;
        public bool Perfotec;
        public Guid Variety;
        public Guid Supplier;
        public Guid Field;
        public Guid Customer;
        public DateTime DateOfAction;
        /// <summary>
        /// Nullable, unlike MoistureLossEndOfBB, so a missing value stays null instead of becoming
        /// zero.
        /// </summary>
        public decimal? WeightLossEndOfBB;
        public decimal MoistureLossEndOfBB;
        public Guid ProductionOrder;
        public DateTime? HarvestDate;
        public decimal? WeightEndOffBB;
        /// <summary>
        /// Stored as a separate int next to DisplayUntilDate; nothing in this class keeps the two
        /// in step.
        /// </summary>
        public int DisplayUntilDate_JulianCode;
    }
}
