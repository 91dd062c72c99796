/*
 * Plain data linking one stored face image and its FaceID to a person, recording who added it and
 * when, plus a constant group name shared by every instance.
 */
using System;
using Newtonsoft.Json;
using Core_Details_Portable;

namespace PritaRia
{
    public class Person_Face
    {
        public Guid ID;
        public Guid Person;
        public string FaceID;
        public DateTime AddedDate;
        public Guid AddedBy;

        public byte[] Image;

        public const string PeopleGroup = "consuspeople";

        #region Constructors
        
        public Person_Face() 
        { 
        }


        #endregion
    }
}
