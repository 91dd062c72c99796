/*
 * Lists the lines of one consignment that are still not fully received, and opens a per-line
 * screen when one is tapped. OnCreate reads the user and consignment from JSON intent extras,
 * shows a progress screen and starts a worker thread that runs LoadDetails. LoadDetails fetches
 * the lines, keeps those with Quantity above Received, and hands the header text and list adapter
 * to the UI thread. A tap sends the line's Guid to ConsignmentPalletActivity with request code 1,
 * and a return with that code reloads the list the same way.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MiteMex;
using User = PritaRia.User;
using PritaRia;
using Newtonsoft.Json;

namespace LorlaNex.Activities.Consignment
{
    [Activity(Label = "Consignment Lines")]
    public class ConsignmentLinesActivity : Activity
    {
        /// <summary>
        /// Kept only so it can be serialized again and forwarded to the pallet screen.
        /// </summary>
        User CurrentUser;
        PritaRia.Consignment Consginment;
        /// <summary>
        /// Rebuilt from scratch on every LoadDetails call, so a reload never keeps stale rows.
        /// </summary>
        List<MiteMex.Adapter.TwoLineData> lstConsignmentLines;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ConsignmentLines);

            // Both extras must hold valid JSON; LoadDetails later needs Consginment.ID and ConsNo.
            CurrentUser = JsonConvert.DeserializeObject<User>(Intent.GetStringExtra("CurrentUser"));
            Consginment = JsonConvert.DeserializeObject<PritaRia.Consignment>(Intent.GetStringExtra("Consignment"));
            
            try
            {
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.Strap_PleaseWait), GetString(Resource.String.Msg_Wait));

                ListView lstViewConsignmentLines = FindViewById<ListView>(Resource.Id.lstViewConsignmentLines);
                lstViewConsignmentLines.ItemClick += (sender, e) => LstViewConsignmentLines_Click(sender, e);

                // The fetch runs off the UI thread. LoadDetails catches its own exceptions, so
                // Progress.Hide is still reached when loading fails. The catch below covers only
                // the setup steps before the thread starts.
                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    LoadDetails();
                    Progress.Hide();
                })).Start();
            }
            catch (Exception ex)
            {
                AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(ConsignmentLinesActivity.OnCreate)");
                AlertBuilder.Show();
            }
        }

        private void LoadDetails()
        {
            try
            {
                ListView lstViewConsignmentLines = FindViewById<ListView>(Resource.Id.lstViewConsignmentLines);
                List<PritaRia.Consignment_Detail.ListItem> colLines;
                // The full detail list for this consignment, before any filtering.
                colLines = PritaRia.Consignment_Detail.List(Consginment.ID);

                lstConsignmentLines = null;
                lstConsignmentLines = new List<MiteMex.Adapter.TwoLineData>();

                foreach (PritaRia.Consignment_Detail.ListItem Line in colLines)
                {
                    // Only outstanding lines are shown. For example, Quantity 10 with Received 4
                    // is listed as "Quantity 10 | Received 4", while Received 10 is left out.
                    if (Line.Quantity > Line.Received)
                    {
                        // Line.ID is passed as the row identifier; the click handler expects to
                        // read it back as a Guid string from the row view's Tag.
                        lstConsignmentLines.Add(new MiteMex.Adapter.TwoLineData(Line.ID, Line.ProductName,
                        GetString(Resource.String.Strap_Quantity) + " " + Line.Quantity + " | " + GetString(Resource.String.Strap_Received) + " " + Line.Received));
                    }
                }

                MiteMex.TwoLineListAdapter LineListAdapter = new MiteMex.TwoLineListAdapter(this, lstConsignmentLines);

                // Views are touched only inside this UI-thread callback. The adapter itself is
                // built on the worker thread.
                RunOnUiThread(() =>
                {
                    TextView TxtConsNo = (TextView)FindViewById(Resource.Id.txtConsNo);
                    TxtConsNo.Text = this.GetString(Resource.String.Strap_ConsignmentNumber) + " " + Consginment.ConsNo.ToString();

                    lstViewConsignmentLines.Adapter = LineListAdapter;

                    // An empty result, such as a fully received consignment, is reported to the
                    // user instead of silently showing a blank list.
                    if (lstConsignmentLines.Count == 0)
                    {
                        AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                        AlertBuilder.SetTitle(Resource.String.Msg_Info);
                        AlertBuilder.SetMessage(this.GetString(Resource.String.Msg_NoConsignmentLines));
                        AlertBuilder.Show();
                    }
                });
            }
            catch (Exception ex)
            {
                // This runs on the worker thread, so the alert has to be marshalled to the UI
                // thread.
                RunOnUiThread(() =>
                {
                    AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                    AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                    AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(ConsignmentLinesActivity.LoadDetails)");
                    AlertBuilder.Show();
                });
            }
        }

        private void LstViewConsignmentLines_Click(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                // A missing or non-Guid Tag throws here, and the catch turns that into a warning
                // alert.
                Guid ConsLineID = new Guid(e.View.Tag.ToString());
                Intent Home = new Intent(this, typeof(Activities.Consignment.ConsignmentPalletActivity));
                Home.PutExtra("CurrentUser", JsonConvert.SerializeObject(CurrentUser));
                // The Guid is sent as a JSON string, so the receiving screen must deserialize it
                // rather than parse it directly.
                Home.PutExtra("ConsignmentLineID", JsonConvert.SerializeObject(ConsLineID));
                // Request code 1 is the value OnActivityResult checks for before reloading.
                StartActivityForResult(Home, 1);
            }
            catch (Exception ex)
            {
                RunOnUiThread(() =>
                {
                    AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                    AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                    AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(ConsignmentLinesActivity.LstViewConsignmentLines_Click)");
                    AlertBuilder.Show();
                });
            }

        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                // The reload ignores resultCode, so the list is refreshed even when the pallet
                // screen was cancelled.
                if (requestCode == 1)
                {
                    ProgressScreen Progress = new ProgressScreen(this);
                    Progress.Show(GetString(Resource.String.Strap_PleaseWait), GetString(Resource.String.Msg_Wait));

                    new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                    {
                        LoadDetails();
                        Progress.Hide();
                    })).Start();
                }
            }
            catch (Exception ex)
            {
                AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(onActivityResult)");
                AlertBuilder.Show();
            }
        }
    }
}
