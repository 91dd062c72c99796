/*
 * Data holder for a task and notes entry linked to a consignment detail and to who entered it.
 */
using System;
using System.Threading.Tasks;

namespace PritaRia
{
    public class QA_Log
    {
        public Guid ConsignmentDetailID;
        public Guid ID { get; set; }
        public string Task { get; set; }
        public string Notes { get; set; }
        public Guid EnteredBy { get; set; }
    }
}
