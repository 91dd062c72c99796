/*
 * An indirect labour task with its name, accounting and export codes, enabled and
 * include-in-costings flags, and last-change details.
 */
using System;

namespace PritaRia
{
    public class Labour_Indirect_Tasks
    {
        public Guid ID;
        public string Name;
        public string AccountingCode;
        public bool Enabled;
        public DateTime LastModified;
        public Guid LastModifiedBy;
        public bool IncludeInCostings;
        public string Export_Labour_ID;

        public Labour_Indirect_Tasks()
        {
        }

    }
}
