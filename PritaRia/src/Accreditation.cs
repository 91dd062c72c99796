/*
 * Holds one accreditation record for a supplier: its name, validity window, active flag, audit
 * fields, and logo and certificate bytes with the certificate's file name.
 */
using Newtonsoft.Json;
using System;

namespace PritaRia
{
    public class Accreditation
    {
        public Guid ID = Guid.Empty;
        public Guid Supplier = Guid.Empty;
        public String Name;
        public DateTime StartDate;
        public DateTime EndDate;
        public Boolean Active;
        public DateTime LastModified;
        public Guid LastModifiedBy = Guid.Empty;
        public Byte[] Logo;
        public Byte[] Certificate;
        public String CertificateFileName;
    }
}
