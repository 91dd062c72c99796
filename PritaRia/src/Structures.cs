/*
 * Holds two small value types: a decimal min/max pair, and a string result paired with an error
 * flag.
 */
using System;

namespace PritaRia
{
    public class Structures
    {
        #region Public Structures

        public struct MinMax_Decimal
        {
            public Decimal Min;
            public Decimal Max;
        }

        /// <summary>
        /// Errored defaults to false, so a new StringResult reads as success until set.
        /// </summary>
        public struct StringResult
        {
            public string Result;
            public bool Errored;
        }

        #endregion
    }
}
