/*
 * Data holder linking a check header and a label type to image bytes.
 */
using System;

namespace PritaRia
{
    public class Product_Label_Check_Answer_Header
    {
        public Guid ID;
        public Guid CheckHeader;
        public Guid LabelType;
        public byte[] Image;
    }
}
