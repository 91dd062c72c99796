/*
 * Data record for a vehicle with registration, description, enabled flag and last modifier.
 */
using System;

namespace PritaRia
{
    public class Vehicle
    {
        #region "Properties"

        public Guid ID = new Guid();
        public string Registration;

        public string Description;
        public bool Enabled;
        public Guid LastModifiedBy = new Guid();

        #endregion
    }
}
