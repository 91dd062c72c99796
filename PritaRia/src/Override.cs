/*
 * Logs one override event as settable properties: who logged it and when, the program, process and
 * event name, and the reason given.
 */
using System;
using Core_Details_Portable;
using Newtonsoft.Json;

namespace PritaRia
{
    public class Override
    {
        public Guid ID { get; set; }
        public DateTime LoggedDate { get; set; }
        public Guid LoggedBy { get; set; }
        public string Program { get; set; }
        public string Process { get; set; }
        public string EventName { get; set; }
        public string Reason { get; set; }
        
        public Override()
        {
            
        }            
    }
}
