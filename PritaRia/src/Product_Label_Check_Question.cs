/*
 * Data holder for a question per label type, with a data type string, decimal places, an enabled
 * flag and change stamps.
 */
using System;

namespace PritaRia
{
    public class Product_Label_Check_Question
    {
        public Guid ID;
        public Guid LabelType;
        public string Question;
        public string DataType;
        public int DecimalPlaces;
        public bool Enabled;
        public DateTime LastModified;
        public Guid LastModifiedBy;
    }
}
