/*
 * Data holder for a named, sortable detail row under an item header, with a mandatory-comment
 * flag, a management comment, and a timed-check flag with hours between checks.
 */
using System;

namespace PritaRia
{
    public class QA_Check_Item_Detail
    {
        public Guid ID;
        public string Name;
        public bool Enabled;
        public Guid ItemHeader;
        public Guid LoggedBy;
        public bool MandatoryComment;
        public int SortOrder;
        public string ManagementComment;
        public bool UseTimedChecks;
        public int HoursBetweenCheck;
    }
}
