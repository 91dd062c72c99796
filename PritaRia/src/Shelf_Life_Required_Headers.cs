/*
 * Data holder naming a header field and whether it is mandatory, with change stamps.
 */
using System;

namespace PritaRia
{
    public class Shelf_Life_Required_Headers
    {
        public Guid ID;
        public string HeaderField;
        public bool Mandatory;
        public DateTime LastModified;
        public Guid LastModifiedBy;
    }
}
