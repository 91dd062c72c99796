using Core_Details_Android;
using Core_Details_Portable;
using PritaRia;

using MiteMex.Localistaion;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace MiteMex
{
    /// <summary>
    /// User Profiles
    /// </summary>
    public class User
    {
        public Guid ID;
        public string PasswordEnc;
        public int PasswordVersion;
        protected string Key_UserPasswords = "USER_PASSWORD_KEY_PLACEHOLDER";

        /// <summary>
        /// Setup the user object
        /// </summary>
        /// <param name="UID">(Guid) - ID</param>
        public User(Guid UID)
        {
            ID = UID;
        }

        /// <summary>
        /// Sets the password for the user.
        /// </summary>
        /// <returns>(string)</returns>
        /// <exception cref="System.Exception">User.Password - Description</exception>
        public string Password
        {
            set
            {
                try
                {
                    if (ID == Guid.Empty)
                    {
                        PasswordEnc = value;
                    }
                    else
                    {
                        PasswordEnc = EncryptPassword(value);
                    }
                }
                catch (Exception ex)
                {
                    throw new System.Exception(string.Format("{0} - {1}", ex.Message, "{User.Password}"));
                }
            }
        }

        /// <summary>
        /// Encrypts the input string using Eldadex' default salt. This salt includes the UID for uniqueness.The input value is encrypted using the current version
        /// of version of encryption for user passwords.
        /// </summary>
        /// <param name="Source">(String) - The string to encrypt.</param>
        /// <returns>(string)</returns>
        /// <exception cref="System.Exception">User.Delete - Description</exception>
        protected string EncryptPassword(string Source)
        {
            string ret = string.Empty;
            Encryption enc = null;

            try
            {
                if (PasswordVersion == 1)
                { // MD5
                    enc = new Encryption(string.Format("{0}{1}{2}", Source, ID, Key_UserPasswords));
                    ret = enc.MD5();
                }
                else if (PasswordVersion == 2) //SHA512
                {
                    enc = new Encryption(string.Format("{0}{1}{2}", Source, ID, Key_UserPasswords));
                    ret = enc.SHA512();
                }
            }
            catch (Exception ex)
            {
                throw new System.Exception(string.Format("{0} - {1}", ex.Message, "{User.Delete}"));
            }

            return ret;
        }

        /// <summary>
        /// Checks the plain password against the users password. If the two match this will return true.
        /// </summary>
        /// <param name="PlainPassword">(string) - The password to evaluate.</param>
        /// <returns>(bool)</returns>
        /// <exception cref="System.Exception">User.ValidatePassword(String) - Description</exception>
        public bool ValidatePassword(string PlainPassword)
        {
            try
            {
                Encryption enc = new Encryption(PlainPassword);
                Dictionary<string, string> dict = new Dictionary<string, string>();
                string password = enc.TripleDES_Encrypt(string.Format("{0}{1}{0}", ID.ToString(), Key_UserPasswords));
                dict.Add("UID", ID.ToString());
                dict.Add("Password", password);

                DataTransfer_Web data = new DataTransfer_Web(Database_Connection.WebServiceURI);
                DataTransfer_Web.Response response = data.GetData("/User/VerifyPassword", dict, "SERVICE_KEY_PLACEHOLDER");
                if (response.Status == System.Net.HttpStatusCode.OK)
                {
                    bool retVal = JsonConvert.DeserializeObject<bool>(response.Data);
                    return retVal;
                }
                else
                {
                    throw new Exception(string.Format(Strings.WebServiceError, response.Status, response.Message));
                }
            }
            catch (Exception ex)
            {
                throw new System.Exception(string.Format("{0} - {1}", ex.Message, "{User.ValidatePassword(String)}"));
            }
        }
    }
}
