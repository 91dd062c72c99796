/*
 * Data holder for a numbered label check with a label-type string, creation and change stamps, and
 * signature bytes.
 */
using System;

namespace PritaRia
{
    public class Product_Label_Check
    {
        public Guid ID;
        public int Number;
        public string LabelTypes;
        public DateTime Created;
        public Guid CreatedBy;
        public DateTime LastModified;
        public Guid LastModifiedBy;
        public byte[] Signature;
    }
}
