/*
 * Data holder for a check type: name, flags, header texts for six value columns, header and footer
 * text, and a map-check flag with its file bytes.
 */
using System;

namespace PritaRia
{
    public class QA_Check_Type
    {
        public Guid ID;
        public string Name;
        public bool Enabled;
        public bool FacilityCheck;
        public string ValueColumnHeaderText;
        public string Value2ColumnHeaderText;
        public string Value3ColumnHeaderText;
        public string Value4ColumnHeaderText;
        public string Value5ColumnHeaderText;
        public string Value6ColumnHeaderText;
        public string Footer;
        public string Header;
        public bool MapCheck;
        public byte[] MapCheckFile;
    }
}
