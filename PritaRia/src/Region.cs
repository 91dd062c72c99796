/*
 * Data holder for a named region within a country, with an enabled flag.
 */
using System;

namespace PritaRia
{
    public class Region
    {
        // Public Variables
        public Guid ID { get; set; }
        public Guid Country { get; set; }
        public string Name { get; set; }
        public bool Enabled { get; set; }
    }
}
