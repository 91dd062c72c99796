/*
 * Data record for a logged event: who logged it, the program and process it came from, its name
 * and the reason given.
 */
using System;

using PritaRia;

namespace PritaRia
{
    public class Supervisor
    {
        #region "Properties"

        public Guid LoggedBy = new Guid();
        public string Program;
        public string Process;
        public string EventName;
        public string Reason;

        #endregion
    }
}
