/*
 * Collects a supervisor's username, password and a reason, and checks them on a background thread.
 * It returns Result.Ok with "AuthorisingUser" and "Reason" extras only when three things hold: the
 * user loads, MiteMex.User accepts the password, and the roles include SUPERVISOR or ADMIN. Cancel
 * returns Result.Canceled with an empty intent. Each rejection hides the progress screen and shows
 * an alert, and the form stays open for another try.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using PritaRia;

namespace LorlaNex.Activities.Interfaces
{
    [Activity(Label = "Supervisor Override")]
    public class SupervisorOverrideActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            try
            {
                // base.OnCreate is inside the try, so a failure there also reaches the alert
                // below.
                base.OnCreate(savedInstanceState);
                SetContentView(Resource.Layout.confirm_supervisoroverride);

                var btnSubmit = FindViewById<Button>(Resource.Id.btnSubmitSupervisorOverride);
                btnSubmit.Click += BtnSubmit_Click;

                var btnCancel = FindViewById<Button>(Resource.Id.btnCancelSupervisorOverride);
                btnCancel.Click += BtnCancel_Click;
            }
            catch (Exception ex)
            {
                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                Alert.SetTitle(Resource.String.alert_title_error);
                Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "OnCreate" + ")");
                Alert.Show();
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The empty Canceled result lets the caller tell a dismissal from an approval,
                // which carries extras.
                var i = new Intent();
                SetResult(Result.Canceled, i);
                Finish();
            }
            catch (Exception ex)
            {
                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                Alert.SetTitle(Resource.String.alert_title_error);
                Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "BtnCancel_Click" + ")");
                Alert.Show();
            }
        }

        private void BtnSubmit_Click(object sender, EventArgs e)
        {
            try
            {
                // Shown on the UI thread before the worker starts; each path through the worker
                // hides it.
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.ProgressScreen_CheckingSupervisorPasswordTitle), GetString(Resource.String.ProgressScreen_LoadingMessage));


                // The load and password check run off the UI thread, and each alert is sent back
                // through RunOnUiThread.
                new System.Threading.Thread(new System.Threading.ThreadStart(delegate
                {
                    try
                    {
                        var txtSupervisorUsername = FindViewById<EditText>(Resource.Id.txtSupervisorUsername);
                        var txtSupervisorPassword = FindViewById<EditText>(Resource.Id.txtSupervisorPassword);
                        var txtSupervisorOverrideReason = FindViewById<EditText>(Resource.Id.txtSupervisorOverrideReason);

                        // The reason is checked first, so a missing reason is reported even when
                        // the credentials are wrong as well; a reason of only whitespace counts as
                        // missing.
                        if (txtSupervisorOverrideReason.Text.Trim() == string.Empty)
                        {
                            Progress.Hide();
                            RunOnUiThread(() =>
                            {
                                AlertDialog.Builder Alert1 = new AlertDialog.Builder(this);
                                Alert1.SetTitle(Resource.String.alert_title_unknown);
                                Alert1.SetMessage(GetString(Resource.String.alert_title_unknown_supervisoroverridereason));
                                Alert1.Show();
                            });
                            return;
                        }

                        // Stays null when either credential is blank, so User.Load is skipped and
                        // the check below treats it as a failed login.
                        User user = null;

                        if (txtSupervisorUsername.Text.Trim() != string.Empty && txtSupervisorPassword.Text.Trim() != string.Empty)
                        {
                            try
                            {
                                // The blank test uses the trimmed name, but the untrimmed text is
                                // what gets passed to Load.
                                user = User.Load(txtSupervisorUsername.Text);
                            }
                            catch (Exception ex)
                            {
                                // Only an exception whose message contains "UNKNOWN USER" in any
                                // case becomes the unknown-username-or-password alert; any other
                                // is rethrown to the outer catch of the worker.
                                if (ex.Message.ToUpper().Contains("UNKNOWN USER"))
                                {
                                    RunOnUiThread(() =>
                                    {
                                        AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                                        Alert.SetTitle(Resource.String.alert_title_unknown);
                                        Alert.SetMessage(GetString(Resource.String.alert_msg_unknown_username_or_password));
                                        Alert.Show();
                                    });
                                    Progress.Hide();
                                    return;
                                }
                                else
                                    throw;
                            }
                        }

                        bool authenticated = true;
                        // A user that loads with an empty ID counts as not found, the same as
                        // null.
                        if (user == null || user.ID == Guid.Empty)
                        {
                            authenticated = false;
                        }
                        else
                        {
                            // The password is checked by a MiteMex.User built from the loaded
                            // user's ID.
                            var adminUserAndroid = new MiteMex.User(user.ID);
                            bool valid = adminUserAndroid.ValidatePassword(txtSupervisorPassword.Text);
                            if (!valid)
                                authenticated = false;
                        }

                        // An unknown user and a wrong password get the same message.
                        if (!authenticated)
                        {
                            Progress.Hide();
                            RunOnUiThread(() =>
                            {
                                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                                Alert.SetTitle(Resource.String.alert_title_unknown);
                                Alert.SetMessage(GetString(Resource.String.alert_msg_unknown_username_or_password));
                                Alert.Show();
                            });
                        }
                        else
                        {
                            // Either role string is enough to approve; a valid login without one
                            // gets the permission alert.
                            if (!user.Roles.Contains("SUPERVISOR") && !user.Roles.Contains("ADMIN"))
                            {
                                Progress.Hide();
                                RunOnUiThread(() =>
                                {
                                    AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                                    Alert.SetTitle(Resource.String.alert_title_permission);
                                    Alert.SetMessage(GetString(Resource.String.alert_msg_permission_notsupervisor));
                                    Alert.Show();
                                });
                            }
                            else
                            {
                                var i = new Intent();
                                // The username comes from the loaded record, not from the text
                                // typed in the box.
                                i.PutExtra("AuthorisingUser", user.Username.ToString());
                                i.PutExtra("Reason", txtSupervisorOverrideReason.Text);
                                // The result has to be set before Finish for the caller to receive
                                // these extras.
                                SetResult(Result.Ok, i);

                                Progress.Hide();
                                Finish();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Catches errors thrown anywhere in the worker, including load failures
                        // rethrown above.
                        Progress.Hide();
                        RunOnUiThread(() =>
                        {
                            AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                            Alert.SetTitle(Resource.String.alert_title_error);
                            Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "BtnSubmit_Click" + ")");
                            Alert.Show();
                        });
                    }
                })).Start();
            }
            catch (Exception ex)
            {
                // Reached only if creating the progress screen or starting the thread fails;
                // errors inside the worker are caught in the worker.
                AlertDialog.Builder Alert = new AlertDialog.Builder(this);
                Alert.SetTitle(Resource.String.alert_title_error);
                Alert.SetMessage(ex.Message + Environment.NewLine + "(" + "BtnSubmit_Click" + ")");
                Alert.Show();
            }
        }
    }
}
