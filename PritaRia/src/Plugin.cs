/*
 * Plain data describing one plugin by code, name, type and an enabled flag.
 */
using System;

namespace PritaRia
{
    public class Plugin
    {
        public Guid ID;
        public string Code;
        public string Name;
        public string Type;
        public bool Enabled;

        #region Constructors
        
        public Plugin() 
        { 
        }


        #endregion
    }
}
