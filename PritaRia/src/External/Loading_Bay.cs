/*
 * Plain data holder for one loading bay: its number, name, active flag and who last changed it.
 */
using System;

namespace PritaRia.External
{
    public class Loading_Bay
    {
        #region "Properties"

        public Guid ID;
        public int BayNo;
        public string Name;
        public bool Active;
        public DateTime LastModified;
        public Guid LastModifiedBy;

        #endregion
    }
}
