/*
 * Shows consignments with status NEW or PROGRESS, within a date window from five days before to
 * five days after now, and opens the one chosen. OnCreate reads the signed-in user from the intent
 * and then loads the list on a worker thread behind a progress screen. LoadDetails fetches the
 * data and builds rows off the UI thread, then attaches the adapter through RunOnUiThread. Tapping
 * a row loads the full consignment and starts the lines activity with request code 1;
 * OnActivityResult reloads the list when that code returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
    [Activity(Label = "Consignment List")]
    public class ConsignmentListActivity : Activity
    {
        /// <summary>
        /// Deserialized once in OnCreate and passed on to the lines activity as JSON.
        /// </summary>
        User CurrentUser;
        /// <summary>
        /// Rebuilt on every LoadDetails; each row carries the consignment ID and two display lines.
        /// </summary>
        List<MiteMex.Adapter.TwoLineData> lstConsignments;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.ConsignmentList);

            // The user arrives as JSON under "CurrentUser" from the activity that started this
            // one.
            CurrentUser = JsonConvert.DeserializeObject<User>(Intent.GetStringExtra("CurrentUser"));

            try
            {

                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.Strap_PleaseWait), GetString(Resource.String.Msg_Wait));

                ListView lstViewConsignments = FindViewById<ListView>(Resource.Id.lstViewConsignments);
                // The click handler is wired before loading starts; rows only exist once the
                // adapter is attached.
                lstViewConsignments.ItemClick += lstViewConsignments_Click;

                // Loading runs on a plain thread so the UI thread stays free. LoadDetails catches
                // its own errors, so the progress screen is always hidden once it returns.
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
                AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(ConsignmentListActivity)");
                AlertBuilder.Show();
            }
        }

        private void LoadDetails()
        {
            try
            {
                StringBuilder StatusIDs = new StringBuilder();
                // The two status IDs are joined with a comma, as in "id1,id2", to form the first
                // argument of Consignment.List.
                StatusIDs.Append(Status.Load("NEW", "Consignment").ID.ToString());
                StatusIDs.Append(",");
                StatusIDs.Append(Status.Load("PROGRESS", "Consignment").ID.ToString());

                List<PritaRia.Consignment.ListItem> colConsignments;
                // The window runs from five days before now to five days after.
                colConsignments = PritaRia.Consignment.List(StatusIDs.ToString(), DateTime.Now.AddDays(-5), DateTime.Now.AddDays(5));

                lstConsignments = new List<MiteMex.Adapter.TwoLineData>();

                foreach (PritaRia.Consignment.ListItem Item in colConsignments)
                {
                    // The first line shows "number | supplier"; the second shows the order and
                    // expected dates in the Msg_DateFormat pattern.
                    lstConsignments.Add(new MiteMex.Adapter.TwoLineData(Item.ID, Item.Number + " | " + Item.Supplier,
                    GetString(Resource.String.Strap_OrderDate) + " : " + Item.OrderDate.ToString(GetString(Resource.String.Msg_DateFormat)) + " | " +
                    GetString(Resource.String.Strap_ExpectedDate) + ": " + Item.ExpectedDate.ToString(GetString(Resource.String.Msg_DateFormat))));
                }

                // An empty result shows a message, but execution continues, so the adapter is
                // still replaced and the list shows empty.
                if (lstConsignments.Count == 0)
                {
                    RunOnUiThread(() =>
                    {
                        AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                        AlertBuilder.SetTitle(Resource.String.Msg_SearchResults);
                        AlertBuilder.SetMessage(this.GetString(Resource.String.Msg_SearchResults_NoMatch));
                        AlertBuilder.Show();
                    });
                }


                // The adapter is built on the worker thread; only the assignment to the ListView
                // runs on the UI thread, where Android views may be touched.
                MiteMex.TwoLineListAdapter ListAdapter = new MiteMex.TwoLineListAdapter(this, lstConsignments);

                RunOnUiThread(() =>
                {
                    ListView lstViewConsignments = FindViewById<ListView>(Resource.Id.lstViewConsignments);
                    lstViewConsignments.Adapter = ListAdapter;
                });
            }
            catch (Exception ex)
            {
                // Any loading failure is shown here on the UI thread, so the worker thread itself
                // does not throw.
                RunOnUiThread(() =>
                {
                    AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                    AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                    AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(DespatchListActivity.LoadDetails)");
                    AlertBuilder.Show();
                });
            }

        }

        private void lstViewConsignments_Click(object sender, AdapterView.ItemClickEventArgs e)
        {
            try
            {
                ProgressScreen Progress = new ProgressScreen(this);
                Progress.Show(GetString(Resource.String.Strap_PleaseWait), GetString(Resource.String.Msg_Wait));

                new System.Threading.Thread(new System.Threading.ThreadStart(() =>
                {
                    try
                    {
                        // The row's view Tag holds the consignment ID as text. A Tag that is null
                        // or not a Guid throws, and the catch below reports it.
                        Guid ConsignmentID = new Guid(e.View.Tag.ToString());
                        PritaRia.Consignment Consignment = PritaRia.Consignment.Load(ConsignmentID);

                        Intent Home = new Intent(this, typeof(Activities.Consignment.ConsignmentLinesActivity));
                        Home.PutExtra("CurrentUser", JsonConvert.SerializeObject(CurrentUser));
                        Home.PutExtra("Consignment", JsonConvert.SerializeObject(Consignment));
                        // Request code 1 ties the return to OnActivityResult, which reloads the
                        // list.
                        this.StartActivityForResult(Home, 1);

                        // The list is also reloaded here, straight after the lines activity is
                        // started.
                        LoadDetails();
                    }
                    catch (Exception ex)
                    {
                        RunOnUiThread(() =>
                        {
                            AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                            AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                            AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(ConsignmentListActivity.lstViewConsignments_Click)");
                            AlertBuilder.Show();
                        });
                    }
                    // Runs after both success and failure, because the inner catch absorbs errors.
                    Progress.Hide();

                })).Start();

            }
            catch (Exception ex)
            {
                AlertDialog.Builder AlertBuilder = new AlertDialog.Builder(this);
                AlertBuilder.SetTitle(Resource.String.Msg_Warning);
                AlertBuilder.SetMessage(ex.Message + System.Environment.NewLine + "(ConsignmentListActivity.lstViewConsignments_Click)");
                AlertBuilder.Show();
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            try
            {
                // Only the lines activity's request code triggers a reload. The result code is not
                // checked, so the list refreshes however that activity ended.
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
