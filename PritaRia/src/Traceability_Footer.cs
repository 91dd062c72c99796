/*
 * Data record for footer text with a DateFrom and DateTo pair and a last-change stamp.
 */
using System;

namespace PritaRia
{
    public class Traceability_Footer
    {
        #region "Properties"

        public Guid ID = new Guid();
        public string Footer_Text;
        public DateTime LastModified;
        public Guid LastModifiedBy;
        public DateTime DateFrom;
        public DateTime DateTo;

        #endregion

    }
}
