/*
 * Takes a customer code and an access code from the user and turns them into a web service address
 * with Licensed_Modules.GetAPIAddressByCodes. On success it saves both codes and a last-updated
 * date to the private "LorlaNex_V1" preferences. It then sets Database_Connection.WebServiceURI
 * and finishes with Result.Ok for the calling activity. OnCreate opens the preferences and wires
 * the submit button, and the click handler does the lookup and the saving. A failure in either
 * method shows an error alert naming that method.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MiteMex;
using PritaRia;

namespace LorlaNex.Activities.Interfaces
{
    [Activity(Label = "APIAddressRequestActivity")]
    public class APIAddressRequestActivity : Activity
    {
        /// <summary>
        /// Opened in OnCreate and written by btnSubmit_Click, which can't run until OnCreate has
        /// returned.
        /// </summary>
        protected ISharedPreferences LocalSettings;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.layout_api_code_request);

            try
            {
                // Covers setup only and is hidden again once the preferences and the submit
                // handler are ready.
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(this.GetString(Resource.String.ProgressScreen_LoadingTitle), this.GetString(Resource.String.ProgressScreen_LoadingMessage));

                // Opened through the application context, so any other code that opens
                // "LorlaNex_V1" in private mode reads the same values.
                LocalSettings = Android.App.Application.Context.GetSharedPreferences("LorlaNex_V1", FileCreationMode.Private);

                var btnSubmit = FindViewById<Button>(Resource.Id.btnLicenseCode_Submit);
                btnSubmit.Click += btnSubmit_Click;

                Progress.Hide();
            }
            catch (Exception e)
            {
                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                Alert.SetTitle(Resource.String.alert_title_error);
                // The message is the exception text followed by the method name in brackets on a
                // new line, for example "Timeout" then "(OnCreate)".
                Alert.SetMessage(e.Message + Environment.NewLine + "(" + "OnCreate" + ")");
                Alert.Show();
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                var txtCustomerCode = FindViewById<EditText>(Resource.Id.txtCustomerCode);
                var txtAccessCode = FindViewById<EditText>(Resource.Id.txtAccessCode);

                // Both inputs are trimmed, so input that is only whitespace becomes empty and is
                // rejected by the check below.
                string CustomerCode = ((string)txtCustomerCode.Text).ToString().Trim();
                string AccessCode = ((string)txtAccessCode.Text).ToString().Trim();

                // Both codes are required; if either is empty, no lookup is made and the
                // not-enough-codes alert is shown.
                if (CustomerCode != string.Empty && AccessCode != string.Empty)
                {
                    // An empty string from the lookup counts as failure; any other value is used
                    // as the address.
                    var APIAddress = Licensed_Modules.GetAPIAddressByCodes(CustomerCode, AccessCode);

                    if (APIAddress != string.Empty)
                    {
                        // The codes are stored only after a successful lookup, so a failed attempt
                        // leaves the values saved earlier unchanged.
                        var editor = LocalSettings.Edit();
                        editor.PutString("CustomerCode", CustomerCode);
                        editor.PutString("AccessCode", AccessCode);
                        // Stores the current local date as a long date string, with no time part.
                        editor.PutString("APIAddressLastUpdated", DateTime.Now.ToLongDateString());
                        editor.Commit();

                        // Only the codes and the date go to preferences; the address itself is set
                        // here in memory.
                        Database_Connection.WebServiceURI = APIAddress;

                        var i = new Intent();
                        // The empty intent carries no data, so the caller sees only the Ok result
                        // code.
                        SetResult(Result.Ok, i);
                        Finish();
                    }
                    else
                    {
                        RunOnUiThread(() =>
                        {
                            AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                            Alert.SetTitle(Resource.String.alert_title_error);
                            Alert.SetMessage(Resource.String.alert_msg_downloadapiaddress);
                            Alert.Show();
                        });
                    }
                }
                else
                {
                    RunOnUiThread(() =>
                    {
                        AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                        Alert.SetTitle(Resource.String.alert_title_error);
                        Alert.SetMessage(Resource.String.alert_msg_notenough_licensecodesuppiled);
                        Alert.Show();
                    });
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                Alert.SetTitle(Resource.String.alert_title_error);
                Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "btnSubmit_Click" + ")");
                Alert.Show();
            }
        }
    }
}
