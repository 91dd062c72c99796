/*
 * Data holder for a named, sortable check item under a check type, with enabled and system-entry
 * flags.
 */
using System;

namespace PritaRia
{
    public class QA_Check_Item
    {
       public Guid ID;
       public string Name;
        public bool Enabled;
        public Guid QACheckType;
        public Guid LoggedBy;
        public bool SystemEntry;
        public int SortOrder;
    }
}
