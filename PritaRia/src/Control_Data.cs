/*
 * Holds one application control value in text, numeric and display forms, with a sort order.
 */
using Newtonsoft.Json;
using System;

namespace PritaRia
{
    public class Control_Data
    {
        public System.Guid ID;
        public string Application;
        public string Value;
        public decimal Numeric;
        public string Display;
        public int SortOrder;
    }
}
