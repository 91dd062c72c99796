/*
 * Runs the login screen that is the app's launch activity. On create, it reads the customer code,
 * access code and last-update time from private shared preferences. It then either skips the
 * address lookup, replaces the static web service address, or opens an activity that asks for the
 * codes. Tapping log in loads the user and checks the password on a background thread, then opens
 * the main menu with the user passed as JSON. When the code-request activity returns without Ok,
 * the whole create step runs again.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;
using PritaRia;
using Newtonsoft.Json;
using System.Threading;
using LorlaNex.Activities;

namespace LorlaNex
{
    /// <summary>
    /// MainLauncher makes this the activity Android starts from the home screen icon.
    /// </summary>
    [Activity(Label = "LorlaNex", MainLauncher = true, Icon = "@drawable/EldadexIcon")]
    public class MainActivity : Activity
    {
        /// <summary>
        /// Set on the login worker thread and cleared to null once it has been serialized into the
        /// main-menu intent, so it holds a user only while a login is being processed.
        /// </summary>
        protected PritaRia.User CurrentUser;

        /// <summary>
        /// Opened in OnCreate and read there; the click handler and activity-result code depend on
        /// OnCreate having run first.
        /// </summary>
        protected ISharedPreferences LocalSettings;

        /// <summary>
        /// Also called directly from OnActivityResult with an empty bundle, so every step here must
        /// tolerate running again on the same activity instance.
        /// </summary>
        protected override void OnCreate(Bundle bundle)
        {
            try
            {
                base.OnCreate(bundle);

                SetContentView(Resource.Layout.Login);

                Button btnLogIn = FindViewById<Button>(Resource.Id.btnLogIn);

                // Private mode keeps the file readable only by this app; the same file name must
                // be used wherever these settings are written.
                LocalSettings = Application.Context.GetSharedPreferences("LorlaNex_V1", FileCreationMode.Private);
                Database_Connection.UseWebService = true;
                string CustomerCode = null, AccessCode = null, CustomerCodeLastUpdated = null;
                DateTime? toaDTCustomerCode = null;

                // GetString returns the null default when a key is missing, so on a first install
                // both codes are null and the request activity is launched below.
                CustomerCode = LocalSettings.GetString("CustomerCode", null);
                AccessCode = LocalSettings.GetString("AccessCode", null);
                // The timestamp is read from the "APIAddressLastUpdated" key, not from a key
                // matching the variable name.
                CustomerCodeLastUpdated = Convert.ToString(LocalSettings.GetString("APIAddressLastUpdated", null));

                if (CustomerCodeLastUpdated != null)
                {
                    // A stored value that is not a parsable date makes Convert.ToDateTime throw,
                    // and the catch below reports it as a general error.
                    toaDTCustomerCode = Convert.ToDateTime(CustomerCodeLastUpdated);
                }
                else
                {
                    toaDTCustomerCode = null;
                }

                // Comparing a null DateTime? with > gives false, so a missing timestamp falls into
                // the else branch. If the address was updated 3 minutes ago, 3 > -5 holds and the
                // lookup is skipped; at 6 minutes it runs again.
                if (toaDTCustomerCode > DateTime.Now.AddMinutes(-5))
                {
                }
                else
                {
                    // Both codes must be present and non-empty before a lookup is attempted;
                    // otherwise the user is sent to enter them.
                    if (CustomerCode != null && CustomerCode != string.Empty && AccessCode != null && AccessCode != string.Empty)
                    {
                        string APIAddress = Licensed_Modules.GetAPIAddressByCodes(CustomerCode, AccessCode);
                        if (Database_Connection.WebServiceURI != APIAddress)
                        {
                            // A null or empty result leaves the current WebServiceURI in place
                            // rather than clearing it.
                            if (APIAddress != null && APIAddress != string.Empty && APIAddress.Length > 0)
                            {
                                Database_Connection.WebServiceURI = APIAddress;
                            }
                        }
                    }
                    else
                    {
                        Intent r = new Intent(this, typeof(LorlaNex.Activities.Interfaces.APIAddressRequestActivity));
                        // Request code 1 is the value OnActivityResult checks for. Setup continues
                        // at once without waiting, so the login button is wired up even while the
                        // code screen is open.
                        this.StartActivityForResult(r, 1);
                    }
                }

                btnLogIn = FindViewById<Button>(Resource.Id.btnLogIn);
                btnLogIn.Click += btnLogIn_Click;

                // Filling in credentials only happens when a debugger is attached, so release
                // launches start with whatever the fields already contain.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    EditText txtUsername = FindViewById<EditText>(Resource.Id.txtUsername);
                    EditText txtPassword = FindViewById<EditText>(Resource.Id.txtPassword);

                    if (txtUsername.Text == string.Empty)
                    {
                        txtUsername.Text = "admin.strator";
                        txtPassword.Text = "PASSWORD_PLACEHOLDER";
                    }
                    else
                    {
                        // The saved last username is used only when the field already has text; an
                        // empty field gets the fixed debug values instead.
                        txtUsername.Text = LocalSettings.GetString("LastUsername", string.Empty);
                    }
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder d = new AlertDialog.Builder(this);
                d.SetTitle(Resource.String.GeneralError);
                // The method name is appended in parentheses to locate the failure, e.g. "Timeout"
                // becomes "Timeout", a newline, then "(OnCreate)".
                d.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "OnCreate"));
                d.Show();
            }
        }

        /// <summary>
        /// Uses Trim only for the emptiness check; the untrimmed username and password are what get
        /// sent to Load and ValidatePassword.
        /// </summary>
        protected void btnLogIn_Click(object sender, EventArgs e)
        {
            try
            {
                EditText txtUsername = FindViewById<EditText>(Resource.Id.txtUsername);
                EditText txtPassword = FindViewById<EditText>(Resource.Id.txtPassword);

                if (txtUsername.Text.Trim() == string.Empty || txtPassword.Text.Trim() == string.Empty)
                {
                    AlertDialog.Builder b = new AlertDialog.Builder(this);
                    b.SetTitle(Resource.String.InvalidCredentialsTitle);
                    b.SetMessage(Resource.String.InvalidCredentialsMessage);
                    b.Show();
                }
                else
                {
                    LorlaNex.Activities.ProgressScreen Progress = new LorlaNex.Activities.ProgressScreen(this);
                    Progress.Show(this.GetString(Resource.String.LoginTitle), this.GetString(Resource.String.LoadingUser));

                    // Loading and validation run off the UI thread, so every view change inside is
                    // marshalled back with RunOnUiThread.
                    new Thread(new ThreadStart(delegate
                    {
                        try
                        {
                            try
                            {
                                this.CurrentUser = PritaRia.User.Load(txtUsername.Text);
                            }
                            catch (Exception ex)
                            {
                                this.CurrentUser = null;
                                string ErrorMessage = ex.Message;
                                // An "unknown user" message, matched case-insensitively through
                                // ToUpper, counts as a normal failed login with a null user. Any
                                // other exception is rethrown to the catch below and shown as a
                                // general error.
                                if (!ErrorMessage.ToUpper().Contains("UNKNOWN USER"))
                                    throw;
                            }
                            // A user with an empty Guid ID is treated the same as a missing user
                            // and gets the invalid-credentials dialog.
                            if (this.CurrentUser != null && this.CurrentUser.ID != System.Guid.Empty)
                            {
                                MiteMex.User androidUser = new MiteMex.User(this.CurrentUser.ID);
                                bool isPasswordValid = androidUser.ValidatePassword(txtPassword.Text);

                                if (isPasswordValid)
                                {
                                    Intent mainMenu = new Intent(this, typeof(LorlaNex.Activities.MainMenuActivity));
                                    // The main menu receives the user only as a JSON string under
                                    // the "CurrentUser" extra, so both sides must agree on that
                                    // key and on User's serializable shape.
                                    mainMenu.PutExtra("CurrentUser", JsonConvert.SerializeObject(this.CurrentUser));
                                    this.StartActivity(mainMenu);
                                    this.CurrentUser = null;
                                    this.RunOnUiThread(() =>
                                    {
                                        txtUsername.Text = string.Empty;
                                        txtPassword.Text = string.Empty;
                                    });
                                    this.RunOnUiThread(() => Toast.MakeText(this, Resource.String.LoginSuccess, ToastLength.Long).Show());
                                }
                                else
                                {
                                    this.RunOnUiThread(() =>
                                    {
                                        AlertDialog.Builder b = new AlertDialog.Builder(this);
                                        b.SetTitle(Resource.String.InvalidCredentialsTitle);
                                        b.SetMessage(Resource.String.InvalidCredentialsMessage);
                                        b.Show();
                                    });
                                }
                            }
                            else
                            {
                                this.RunOnUiThread(() =>
                                {
                                    AlertDialog.Builder b = new AlertDialog.Builder(this);
                                    b.SetTitle(Resource.String.InvalidCredentialsTitle);
                                    b.SetMessage(Resource.String.InvalidCredentialsMessage);
                                    b.Show();
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            this.RunOnUiThread(() =>
                            {
                                AlertDialog.Builder d = new AlertDialog.Builder(this);
                                d.SetTitle(Resource.String.GeneralError);
                                d.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "btnLogIn_Click"));
                                d.Show();
                            });
                        }

                        // Placed after the try/catch so the progress screen is dismissed on
                        // success, on a failed login and on an error.
                        this.RunOnUiThread(() => Progress.Dismiss());
                    })).Start();
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder d = new AlertDialog.Builder(this);
                d.SetTitle(Resource.String.GeneralError);
                d.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "btnLogIn_Click"));
                d.Show();
            }
        }

        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            try
            {
                // Matches the request code used when starting the code-request activity in
                // OnCreate.
                if (requestCode == 1)
                {
                    LorlaNex.Activities.ProgressScreen Progress = new LorlaNex.Activities.ProgressScreen(this);
                    Progress.Show(this.GetString(Resource.String.OpportunitiesTitle), this.GetString(Resource.String.LoadingOpportunities));

                    new Thread(new ThreadStart(delegate
                    {
                        if (resultCode == Result.Ok)
                        {
                            Progress.Hide();
                        }
                        else
                        {
                            // A result other than Ok reruns OnCreate on the UI thread. That
                            // rereads the preferences and, if the codes are still missing, opens
                            // the request activity again, so a user who cancels keeps being asked.
                            this.RunOnUiThread(() => OnCreate(new Bundle()));
                            Progress.Hide();
                        }
                    })).Start();
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder d = new AlertDialog.Builder(this);
                d.SetTitle(Resource.String.GeneralError);
                d.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "onActivityResult"));
                d.Show();
            }
        }
    }
}
