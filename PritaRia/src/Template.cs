/*
 * Data record for a named template: its text value, display text, a Parameters string and an
 * IsHTML flag that defaults to false.
 */
using System;

namespace PritaRia
{
    public class Template
    {
        #region "Properties"

        public Guid ID = new Guid();
        public string Name;
        public bool IsHTML = false;
        public string Value;
        public string DisplayText;
        public string Parameters;

        #endregion
    }
}
