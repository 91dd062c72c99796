/*
 * Describes one rejection reason, a short code with its description, plus who last changed it and
 * when.
 */
using System;


namespace PritaRia
{
    public class Despatch_POD_Rejection_Reason
    {
        public Guid ID { get; set; }
        public string RejectionCode { get; set; }
        public string Description { get; set; }
        public DateTime LastModified { get; set; }
        public Guid LastModifiedBy { get; set; }

        public Despatch_POD_Rejection_Reason()
        {
        }

    }

}
