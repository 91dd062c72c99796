/*
 * Loads a user and the user's role lists from the web service. Load turns a username into an ID
 * through UserIDFromUsername. LoadDetails then fetches the user record by that ID and fills
 * AdminRoles and Roles with two User_Roles.List calls, so a successful Load makes four requests in
 * that order. Every step wraps failures in a new exception that appends its own tag on a new line.
 * Password is write-only and stores what it is given in PasswordEnc.
 */
using System;
using System.Collections.Generic;

using PritaRia;
using PritaRia.Localistaion;
using Core_Details_Portable;
using Newtonsoft.Json;

namespace PritaRia
{
    public class User
    {
        #region "Properties"

        public Guid ID = new Guid();
        public string Username;
        public string Name;
        public bool Enabled = false;
        /// <summary>
        /// Protected, so Json.NET's default settings neither read nor write it; only the Password
        /// setter fills it.
        /// </summary>
        protected string PasswordEnc;
        public string eMailAddress;
        /// <summary>
        /// Filled by LoadDetails from User_Roles.List, which upper-cases each role name.
        /// </summary>
        public List<string> Roles;
        public List<string> AdminRoles;
        public string PasswordSalt;

        /// <summary>
        /// New instances start with PasswordVersion equal to this value; a JSON reply can set
        /// PasswordVersion to something else.
        /// </summary>
        public const int BestPasswordVersion = 2;
        public int PasswordVersion = 2;

        #endregion
        #region "Constructor"

        /// <summary>
        /// Marks the parameterless constructor as the one Json.NET uses when deserializing a User.
        /// </summary>
        [JsonConstructor]
        public User()
        {
        }

        #endregion
        #region "Public Methods"

        /// <summary>
        /// Failures appear with "{User.New(Guid)}" as the last tag, after the tags of the inner
        /// call that failed.
        /// </summary>
        public static User Load(string strUserName)
        {

            try
            {
                Guid g = UserIDFromUsername(strUserName);

                return LoadDetails(g);
            }
            catch (Exception ex) { throw new Exception(ex.Message + Environment.NewLine + "{User.New(Guid)}"); }
        }

        #endregion
        #region "Protected Methods"

        protected static User LoadDetails(Guid ID)
        {
            User locUser = null;

            try
            {
                Dictionary<string, string> dicParameters = new Dictionary<string, string>();
                DataTransfer_Web objDTW = new DataTransfer_Web(Database_Connection.WebServiceURI);

                string URL = string.Empty;

                // Guid.Empty sends "/User/" with no parameters; UserIDFromUsername returns that
                // value when the reply's user has an empty ID. Any other ID uses "/User/ID/".
                if (ID != Guid.Empty)
                {
                    dicParameters.Add("UID", ID.ToString());
                    URL = "/User/ID/";
                }
                else URL = "/User/";

                var response = objDTW.GetData(URL, dicParameters, "YOUR-API-KEY");

                if (response.Status == System.Net.HttpStatusCode.OK) locUser = JsonConvert.DeserializeObject<User>(response.Data);
                else throw new Exception(string.Format(Localistaion.Strings.WebServiceError, response.Status, response.Message));

                // Admin roles are fetched first, then the rest. Both calls use locUser.ID from the
                // reply, not the ID passed in, and either failing throws out of LoadDetails.
                locUser.AdminRoles = User_Roles.List(locUser.ID, true);
                locUser.Roles = User_Roles.List(locUser.ID, false);
            }
            catch (Exception ex)
            { throw new Exception(ex.Message + Environment.NewLine + "{User.LoadDetails(Guid)}"); }

            return locUser;
        }

        #endregion
        #region "Public Functions"

        /// <summary>
        /// Deserializes the whole reply as a User and keeps only its ID; the starting value is
        /// Guid.Empty and comes back only if that ID is empty.
        /// </summary>
        public static Guid UserIDFromUsername(string Username)
        {
            Guid locGuid = new Guid();

            try
            {
                Dictionary<string, string> dicParameters = new Dictionary<string, string>();
                DataTransfer_Web objDTW = new DataTransfer_Web(Database_Connection.WebServiceURI);

                dicParameters.Add("Username", Username);
                string URL = "/User/Name";

                var response = objDTW.GetData(URL, dicParameters, "YOUR-API-KEY");

                if (response.Status == System.Net.HttpStatusCode.OK)
                {
                    User locUser = JsonConvert.DeserializeObject<User>(response.Data);
                    locGuid = locUser.ID;
                }
                else throw new Exception(string.Format(Localistaion.Strings.WebServiceError, response.Status, response.Message));
            }
            catch (Exception ex)
            { throw new Exception(ex.Message + Environment.NewLine + "{User.UserIDFromUsername(String)}"); }

            return locGuid;
        }

        #endregion


        /// <summary>
        /// Value-type triple of ID, username and display name.
        /// </summary>
        public struct UserList
        {
            public Guid ID;

            public string Username;

            public string Name;
        }

        #region "Password property"

        /// <summary>
        /// Write-only: with no getter, the stored value can only be read through PasswordEnc inside
        /// this class or subclasses.
        /// </summary>
        public string Password
        {

            set
            {
                try
                {
                    if (this.ID == Guid.Empty)
                    {
                        this.PasswordEnc = value;
                    }
                    else
                    {
                        this.PasswordEnc = value;
                    }
                }
                catch (Exception ex)
                { throw new Exception(ex.Message + Environment.NewLine + "{User.Password}"); }
            }
        }

        #endregion
    }
}
