/*
 * Data holder for a product attribute check definition: name, data type and decimal places, green
 * and amber minimum and maximum values, RAG and mandatory flags, a number range, sort order, level
 * text and product group.
 */
using PritaRia.Localistaion;
using Core_Details_Portable;
using Newtonsoft.Json;
using System;

namespace PritaRia
{
    public class QA_Product_Attribute
    {
        public Guid ID;
        public Guid Product;
        public string Name;
        public string DataType;
        public int DecimalPlaces;
        public Guid LastModifiedBy;
        public DateTime LastModified;
        public bool Enabled;
        public decimal Status_GreenMinValue;
        public decimal Status_GreenMaxValue;
        public decimal Status_AmberMinValue;
        public decimal Status_AmberMaxValue;
        public bool AffectsRAGResult;
        public bool Mandatory;
        public int MinNumber;
        public int MaxNumber;
        public string BooleanFailsRAGOn;
        public bool DespatchableTypeCheck;
        public int SortOrder;
        public string LevelOfCheck;
        public Guid ProductGroup;
        public bool BooleanFailsToRed;



    }


}
