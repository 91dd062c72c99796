/*
 * Data record for a variety tied to a product group, with code, name, external code, enabled flag
 * and last modifier.
 */
using System;

using Newtonsoft.Json;

using PritaRia;

namespace PritaRia
{
    public class Variety
    {
        #region "Properties"

        public Guid ID = new Guid();

        public string Code;
        public string Name;
        public Guid ProductGroup = new Guid();

        public Guid LastModifiedBy = new Guid();

        public bool Enabled;

        public string ExternalCode;

        #endregion
    }
}
