/*
 * Data holder for footer text with change stamps, a default-footer flag and six further boolean
 * flags.
 */
using System;

namespace PritaRia
{
    public class QA_Footer
    {
        public Guid ID;
        public string QA_Footer_Text;
        public DateTime LastModified;
        public Guid LastModifiedBy;
        public bool Default_Footer;
        public bool ShelfLife;
        public bool HaulageManifest;
        public bool LabelChecks;
        public bool QAPallet;
        public bool RawPallet;
        public bool PositiveRelease;
    }
}
