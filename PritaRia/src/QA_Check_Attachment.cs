/*
 * Data holder for attachment bytes added on a date, linked to a product check and a packaging
 * check, with an edited flag.
 */
using System;

namespace PritaRia
{
    public class QA_Check_Attachment
    {
        public Guid ID;
        public Guid ProductCheck;
        public Guid PackagingCheck;
        public DateTime AddedDate;
        public byte[] Attachment;
        public bool Edited;
    }
}
