/*
 * A log entry holding external data as a string, with who entered it and when, the application and
 * any additional information.
 */
using System;

namespace PritaRia
{
    public class Logs_ExternalData
    {
        public Guid ID;
        public string Data;
        public DateTime DateEntered;
        public Guid EnteredBy;
        public string Application;
        public string AdditionalInfo;

        public Logs_ExternalData()
        {
        }

    }
}
