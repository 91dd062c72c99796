/*
 * Holds a country with its two- and three-letter ISO codes, name and enabled flag.
 */
using System;
using Newtonsoft.Json;

namespace PritaRia
{
    public class Country
    {
        public Guid ID { get; set; }
        public String ISO2 { get; set; }
        public String ISO3 { get; set; }
        public String Name { get; set; }
        public Boolean Enabled { get; set; }
    }
}
