/*
 * Data holder tying a tag value string to a person, with an enabled flag and change stamps.
 */
using System;

namespace PritaRia
{
    public class RFID_Tag
    {
        public Guid ID;
        public Guid Person;
        public string Value;
        public DateTime LastModified;
        public Guid LastModifiedBy;
        public bool Enabled;
    }
}
