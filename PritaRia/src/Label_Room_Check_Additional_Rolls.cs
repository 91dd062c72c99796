/*
 * Records a check of additional label rolls under a header, with a sort order and an hourly flag.
 * Two matching groups hold the first and last roll: roll number, start and check times,
 * same-as-first and full-roll flags, and image and signature bytes. Only the first group has a
 * signature-complete flag.
 */
using System;

namespace PritaRia
{
    public class Label_Room_Check_Additional_Rolls
    {
        public Guid ID;
        public Guid HeaderID;

        public int SortOrder;
        public bool HourlyCheck;

        #region First tab
        public int FirstRollNumber;
        public DateTime FirstRollStarted;
        public DateTime FirstTimeOfCheck;
        public bool FirstSameAsFirstRoll;
        public bool FirstFullRoll;
        public byte[] FirstImage;
        public byte[] FirstSignature;
        public bool FirstSignatureComplete;
        #endregion

        #region Last tab
        public int LastRollNumber;
        public DateTime LastRollStarted;
        public DateTime LastTimeOfCheck;
        public bool LastSameAsFirstRoll;
        public bool LastFullRoll;
        public byte[] LastImage;
        public byte[] LastSignature;
        #endregion

        public bool Complete;

        public Label_Room_Check_Additional_Rolls()
        {
        }


    }
}
