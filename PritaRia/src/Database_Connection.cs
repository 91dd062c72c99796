/*
 * Static settings shared across the process; each web call in these classes reads WebServiceURI
 * when it creates its DataTransfer_Web.
 */
using System;
using Core_Details_Portable;
using PritaRia;

namespace PritaRia
{
    public class Database_Connection
    {

        public static bool IsWebService = false;
        public static bool UseWebService = false;
        public static String WebServiceURI; 
    }
}
