/*
 * A farm record with two names, its supplier and an enabled flag.
 */
using System;

namespace PritaRia
{
    public class Farm
    {
        public Guid ID;
        public string Farm_Name;
        public string Name;
        public Guid Supplier;
        public bool Enabled;

        public Farm()
        {
        }

    }
}
