/*
 * Defines one despatch question with its display name, text, data type and decimal places, and
 * flags for enabled and asked before pallet load.
 */
using System;

namespace PritaRia
{
    public class Despatch_Questions
    {
        public Guid ID;
        public string DisplayName;
        public string QuestionText;
        public int DecimalPlaces;
        public string DataType;
        public bool Enabled;
        public bool BeforePalletLoad;

        public Despatch_Questions()
        {
        }

        /// <summary>
        /// Sets only ID; every other field keeps its default.
        /// </summary>
        public Despatch_Questions(Guid UID)
        {
            this.ID = UID;
        }

    }
}
