/*
 * Record of one role assignment to a user, plus List, which fetches a user's role names from the
 * web service. List sends the user ID and an admin flag, then deserializes the reply with Json.NET
 * into UserRoleListItem values. It returns only their Role strings, upper-cased. User.LoadDetails
 * calls it twice, once per flag value.
 */
using System;
using System.Collections.Generic;

using PritaRia;
using PritaRia.Localistaion;
using Core_Details_Portable;
using Newtonsoft.Json;

namespace PritaRia
{
    public class User_Roles
    {
        #region "Properties"

        public Guid ID = new Guid();
        public Guid User = new Guid();
        public Guid Role = new Guid();
        public DateTime DateAdded = new DateTime();
        public Guid AddedBy = new Guid();
        public bool Admin = false;

        #endregion

        #region "List Class"

        /// <summary>
        /// Shape of each reply item; only Role is read, and the other fields are deserialized and
        /// then dropped.
        /// </summary>
        protected struct UserRoleListItem
        {
            public Guid ID;

            public string Name;

            public string Role;

            public bool Admin;
        }

        #endregion

        #region "Public Methods"

        public static List<string> List(Guid User, bool AdminRoles)
        {
            List<string> lst = new List<string>();

            try
            {
                Dictionary<string, string> dicParameters = new Dictionary<string, string>();
                DataTransfer_Web objDTW = new DataTransfer_Web(Database_Connection.WebServiceURI);

                dicParameters.Add("User", User.ToString());
                // bool.ToString gives "True" or "False", so the service receives those capitalized
                // words.
                dicParameters.Add("AdminRoles", AdminRoles.ToString());
                string URL = "/UserRoles/List/";

                var response = objDTW.GetData(URL, dicParameters, "YOUR-API-KEY");

                if (response.Status == System.Net.HttpStatusCode.OK)
                {
                    List<User_Roles.UserRoleListItem> lstUsers = JsonConvert.DeserializeObject<List<UserRoleListItem>>(response.Data);
                    // ToUpper uses the current culture, so "picker" becomes "PICKER". An empty
                    // reply list returns an empty list, and a null Role throws and is wrapped by
                    // the catch.
                    foreach (User_Roles.UserRoleListItem xItem in lstUsers) lst.Add(xItem.Role.ToUpper());
                    // Returning from inside try means every path either returns here or throws out
                    // of the catch, which appends "{UserRoles.List(Guid)}".
                    return lst;
                }
                else throw new Exception(string.Format(Localistaion.Strings.WebServiceError, response.Status, response.Message));
            }
            catch (Exception ex)
            { throw new Exception(ex.Message + Environment.NewLine + "{UserRoles.List(Guid)}"); }
        }

        #endregion
    }
}
