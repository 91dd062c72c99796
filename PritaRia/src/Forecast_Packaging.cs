/*
 * One dated packaging forecast that ties packaging, pallet and tray by Guid to whole-number
 * purchase, usage and stock figures, with comments and last-change details.
 */
using System;

namespace PritaRia
{
    public class Forecast_Packaging
    {
        public Guid ID;
        public Guid Packaging;
        public Guid Pallet;
        public Guid Tray;

        public DateTime Date;

        public int Purchase;
        public int Usage;
        public int Stock;

        public string Comments;

        public DateTime LastModified;
        public Guid LastModifiedBy;

        public Forecast_Packaging()
        {
        }

    }
}
