/*
 * Carries a haulier's account code, name, accounting code and IsHaulier flag as public settable
 * properties, which Newtonsoft.Json reads and writes by default.
 */
using System;
using Newtonsoft.Json;
using Core_Details_Portable;

namespace PritaRia
{
    public class Haulier
    {
        public Guid ID { get; set; }
        public string AccountCode { get; set; }
        public string Name { get; set; }
        public string AccountingCode { get; set; }
        public bool IsHaulier { get; set; }

        public Haulier()
        {
        }
    }
}
