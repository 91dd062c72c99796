/*
 * Data record for a unit of measure with name, ID, accounting code and a Type string.
 */
using System;

namespace PritaRia
{
    public class Unit_Of_Measure
    {
        #region "Properties"

        public string Name;
        public Guid ID = new Guid();
        public string AccountingCode;
        public string Type;

        #endregion
    }
}
