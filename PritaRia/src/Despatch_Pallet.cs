/*
 * Client-side record of one pallet allocated to a despatch line, which can be read, counted,
 * deleted and saved through the web service. Each call builds a DataTransfer_Web on
 * Database_Connection.WebServiceURI, sends a UID to a /DespatchPallet/ endpoint with the licensed
 * auth header, and treats any status other than OK as an error. Each failure is rethrown as a
 * plain Exception with a method tag appended on a new line, so nested failures stack their tags.
 * Loading by ID also fills NumberOfDespatchedpallets through Count; loading by pallet does not
 * call Count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PritaRia;

using Core_Details_Portable;



namespace PritaRia
{
    public class Despatch_Pallet
    {
      /// <summary>
      /// Replaced by the service's ID after Save and set back to empty by Delete. Count and Delete
      /// refuse to run while it is empty.
      /// </summary>
      public Guid ID;
      public Guid LineID;
      public Guid Pallet;

      public Guid AllocatedBy;
      public DateTime AllocatedTime;

      /// <summary>
      /// Set by Count from the service's integer reply.
      /// </summary>
      public int NumberOfDespatchedpallets;

      public int Position;
      
		  public Despatch_Pallet()
		  {
		  }

      /// <summary>
      /// Looks the record up by pallet: passing an empty ID sends the protected Load down its
      /// pallet branch.
      /// </summary>
      public static Despatch_Pallet Load(Pallet objPallet)
      {
          try
          {
              return Load(Guid.Empty, objPallet);
          }
          catch (Exception Ex)
          {
              throw new Exception(String.Format("{0}{1}{2}", Ex.Message, Environment.NewLine, "{Despatch_Pallet.New}"));
          }
      }

      public static Despatch_Pallet Load(Guid ID)
      {
          try
          {
              // Count runs against the ID of the record just loaded, so it has to come after the
              // load.
              Despatch_Pallet pallet = Load(ID, null);
              pallet.Count();
              return pallet;
          }
          catch (Exception Ex)
          {
              throw new Exception(String.Format("{0}{1}{2}", Ex.Message, Environment.NewLine, "{Despatch_Pallet.New}"));
          }
      }

      /// <summary>
      /// A non-empty ID wins over Pallet. With neither given, the invalid-pallet error is raised
      /// and wrapped like a service error.
      /// </summary>
      protected static Despatch_Pallet Load(Guid ID, Pallet Pallet)
      {
          Despatch_Pallet Details = null;
          try
          {
              Dictionary<string, string> parameters = new Dictionary<string, string> { };
              DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);
              string APIEndpoint;

              if (ID != Guid.Empty)
              {
                  parameters.Add("UID", ID.ToString());
                  APIEndpoint = "/DespatchPallet/ID/";
              }
              else if (Pallet != null)
              {
                  parameters.Add("UID", Pallet.ID.ToString());
                  APIEndpoint = "/DespatchPallet/Pallet/";
              }
              else
                throw new Exception(PritaRia.Localistaion.Strings.Despatch_Pallet_Invalid);

              // A GET with the UID parameter; the body of an OK reply is the record as JSON.
              DataTransfer_Web.Response response = web.GetData(APIEndpoint, parameters, Licensed_Modules.WebAuthHeader);
              if (response.Status == System.Net.HttpStatusCode.OK)
              {
                  Details = Newtonsoft.Json.JsonConvert.DeserializeObject<Despatch_Pallet>(response.Data);
              }
              else
                  throw new Exception(String.Format(PritaRia.Localistaion.Strings.WebServiceError, response.Status, response.Message));
          }
          catch (Exception Ex)
          {
              throw new Exception(String.Format("{0}{1}{2}", Ex.Message, Environment.NewLine, "Despatch_Pallet.LoadDetails"));
          }

          return Details;
      }

      /// <summary>
      /// Asks the service for a count for this record's ID and stores it in
      /// NumberOfDespatchedpallets; the reply body is a JSON integer.
      /// </summary>
      public void Count()
      {
          try
          {
              Dictionary<string, string> parameters = new Dictionary<string, string> { };
              DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);
              string APIEndpoint;

              if (ID != Guid.Empty)
              {
                  parameters.Add("UID", ID.ToString());
                  APIEndpoint = "/DespatchPallet/Count/";
              }
              else
                  throw new Exception(PritaRia.Localistaion.Strings.Despatch_Pallet_Invalid);

              DataTransfer_Web.Response response = web.GetData(APIEndpoint, parameters, Licensed_Modules.WebAuthHeader);
              if (response.Status == System.Net.HttpStatusCode.OK)
              {
                  int testCount = Newtonsoft.Json.JsonConvert.DeserializeObject<int>(response.Data);
                  this.NumberOfDespatchedpallets = testCount;
              }
              else
                  throw new Exception(String.Format(PritaRia.Localistaion.Strings.WebServiceError, response.Status, response.Message));
          }
          catch (Exception Ex)
          {
              throw new Exception(String.Format("{0}{1}{2}", Ex.Message, Environment.NewLine, "Despatch_Pallet.Count"));
          }
      }

      /// <summary>
      /// Sent as a GET like the reads. On OK the ID is cleared, so the object no longer refers to a
      /// stored record.
      /// </summary>
      public void Delete()
      {
          try
          {
              Dictionary<string, string> parameters = new Dictionary<string, string> { };
              DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);
              string APIEndpoint;

              if (ID != Guid.Empty)
              {
                  parameters.Add("UID", ID.ToString());
                  APIEndpoint = "/DespatchPallet/Delete/";
              }
              else
                  throw new Exception(PritaRia.Localistaion.Strings.Despatch_Pallet_Invalid);

              DataTransfer_Web.Response response = web.GetData(APIEndpoint, parameters, Licensed_Modules.WebAuthHeader);
              if (response.Status == System.Net.HttpStatusCode.OK)
              {
                  ID = Guid.Empty;
              }
              else
                  throw new Exception(String.Format(PritaRia.Localistaion.Strings.WebServiceError, response.Status, response.Message));
          }
          catch (Exception Ex)
          {
              throw new Exception(String.Format("{0}{1}{2}", Ex.Message, Environment.NewLine, "Despatch_Pallet.LoadDetails"));
          }
      }

      public void Save(User User)
      {
          // Stamped before the request, so the object carries the user even if the save then
          // fails.
          this.AllocatedBy = User.ID;

          try
          {
              Dictionary<string, string> parameters = new Dictionary<string, string> { };
              DataTransfer_Web web = new DataTransfer_Web(Database_Connection.WebServiceURI);
              // There are no query parameters; the whole object, including its current ID, travels
              // as the JSON body.
              string APIEndpoint = "/DespatchPallet/Save/";

              DataTransfer_Web.Response response = web.SendData(APIEndpoint, parameters, Newtonsoft.Json.JsonConvert.SerializeObject(this), DataTransfer_Web.DataType.JSON, Licensed_Modules.WebAuthHeader);

              if (response.Status == System.Net.HttpStatusCode.OK)
              {
                  try
                  {
                      // Only the ID is taken from the reply; every other field keeps the value
                      // that was sent.
                      Despatch_Pallet pallet = Newtonsoft.Json.JsonConvert.DeserializeObject<Despatch_Pallet>(response.Data);
                      this.ID = pallet.ID;
                  }
                  catch (Exception ex)
                  {
                      // When the reply cannot be read as a Despatch_Pallet, the save still counts
                      // only if this object already had an ID. A new record raises the
                      // despatch-invalid error instead.
                      string err = ex.Message;
                      if (this.ID == Guid.Empty)
                        throw new Exception(PritaRia.Localistaion.Strings.Despatch_Invalid);
                  }
              }
              else
                  throw new Exception(String.Format(PritaRia.Localistaion.Strings.WebServiceError, response.Status, response.Message));

          }
          catch (Exception Ex)
          {
              throw new Exception(String.Format("{0}{1}{2}", Ex.Message, Environment.NewLine, "{Despatch_Pallet.Save"));
          }
      }
  
  }
}
