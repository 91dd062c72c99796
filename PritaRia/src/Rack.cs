/*
 * Data holder for a numbered, named rack in a cold store with a sort order; the Guid constructor
 * sets only ID and leaves every other field at its default value.
 */
using System;

namespace PritaRia
{
    public class Rack
    {
        // Public Variables
        public Guid ID;
        public int RackNumber;
        public string RackName;
        public Guid LastModifiedBy;
        public DateTime LastModified;
        public Guid ColdStore;
        public int SortOrder;

        public Rack()
        {
            
        }

        public Rack(Guid UID)
        {
            try
            {
                ID  = UID;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message + Environment.NewLine + "New(Guid)");
            }
        }
        
    }
}
