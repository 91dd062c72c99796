/*
 * Acts as the main menu: it reads the signed-in user from the "CurrentUser" intent extra as JSON,
 * keeps it in a field, and wires one click handler per button. Each navigation handler builds an
 * explicit intent for a different activity, serializes the same user back into the same extra and
 * starts that activity, so the next screen can rebuild the user the same way. Failures are caught
 * in each handler and shown in an error dialog whose message ends with a tag in parentheses. Log
 * off only finishes this activity.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Views.InputMethods;
using Android.Net;

using Newtonsoft.Json;

namespace LorlaNex.Activities
{
    [Activity(Label = "Consus Menu")]
    public class MainMenuActivity : Activity
    {
        /// <summary>
        /// Set once in OnCreate from the incoming extra and read by every handler that opens
        /// another screen. If deserializing throws, it stays null and is passed on as the JSON text
        /// "null".
        /// </summary>
        protected PritaRia.User CurrentUser;
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // These steps run in order, so if an earlier one throws (the layout or the user
            // extra), the buttons after it keep no handlers and only the error dialog appears.
            try
            {
                base.OnCreate(savedInstanceState);

                SetContentView(Resource.Layout.layout_MainMenu);

                // The key must match the one every handler below uses when passing the user to the
                // next screen.
                CurrentUser = JsonConvert.DeserializeObject<PritaRia.User>(this.Intent.GetStringExtra("CurrentUser"));

                Button btnLogOff = FindViewById<Button>(Resource.Id.buttonLogOff);
                btnLogOff.Click += btnLogOff_Click;

                Button btnPalletDetails = FindViewById<Button>(Resource.Id.buttonPalletDetails);
                btnPalletDetails.Click += btnPalletDetails_Click;

                Button btnPalletMove = FindViewById<Button>(Resource.Id.buttonPalletMove);
                btnPalletMove.Click += btnPalletMove_Click;

                Button btnPalletDespatch = FindViewById<Button>(Resource.Id.buttonDespatch);
                btnPalletDespatch.Click += btnDespatch_Click;

                Button btnPalletSplit = FindViewById<Button>(Resource.Id.buttonPalletSplit);
                btnPalletSplit.Click += btnPalletSplit_Click;

                Button btnBookInByConsignment = FindViewById<Button>(Resource.Id.buttonPalletBookIn);
                btnBookInByConsignment.Click += btnPalletBookIn_Click;

                // Book-in has two routes: this button goes straight to the single-pallet screen,
                // while buttonPalletBookIn goes through btnPalletBookIn_Click to the consignment
                // list.
                FindViewById<Button>(Resource.Id.buttonPalletBookInByPallet).Click += BookInByPallet;
            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.Error);
                // The message is the exception text, a newline, then the tag; for example an
                // exception "Timeout" shows as "Timeout" with "(OnCreate)" on the next line.
                builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "OnCreate"));
                builder.Show();
            }

        }

        /// <summary>
        /// Delegates to BookInByConsginment, which catches its own exceptions, so this outer catch
        /// only sees failures raised outside that method's try block.
        /// </summary>
        private void btnPalletBookIn_Click(object sender, EventArgs e)
        {
            try
            {
                BookInByConsginment(sender, e);
            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.Error);
                builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "OpenActitity"));
                builder.Show();
            }
        }

        /// <summary>
        /// Attached in OnCreate without a local variable; opens the single-pallet book-in screen
        /// with the current user.
        /// </summary>
        protected void BookInByPallet(object sender, System.EventArgs e)
        {
            try
            {
                Intent palletActivity = new Intent(this, typeof(Activities.PalletDetails.PalletBookInActivity));
                palletActivity.PutExtra("CurrentUser", JsonConvert.SerializeObject(this.CurrentUser));
                StartActivity(palletActivity);
            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.Error);
                builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "BookInByPallet"));
                builder.Show();
            }
        }

        /// <summary>
        /// Opens the consignment list with the current user; in this class it is reached only
        /// through btnPalletBookIn_Click.
        /// </summary>
        protected void BookInByConsginment(object Sender, System.EventArgs e)
        {
            try
            {
                Intent consignmentActivity = new Intent(this, typeof(Activities.Consignment.ConsignmentListActivity));
                consignmentActivity.PutExtra("CurrentUser", JsonConvert.SerializeObject(this.CurrentUser));
                StartActivity(consignmentActivity);
            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.Error);
                builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "BookInByConsginment"));
                builder.Show();
            }
        }

        /// <summary>
        /// Only closes this activity; the user object is neither cleared nor sent back by this
        /// code.
        /// </summary>
        protected void btnLogOff_Click(object sender, System.EventArgs e)
        {
            this.Finish();
        }

        /// <summary>
        /// Opens the pallet split screen, passing the user under the same extra key as the other
        /// screens.
        /// </summary>
        private void btnPalletSplit_Click(object sender, EventArgs e)
        {
            try
            {
                Intent palletActivity = new Intent(this, typeof(Activities.PalletDetails.PalletSplitActivity));
                palletActivity.PutExtra("CurrentUser", JsonConvert.SerializeObject(this.CurrentUser));
                StartActivity(palletActivity);
            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.Error);
                builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "OpenActitity"));
                builder.Show();
            }
        }

        /// <summary>
        /// Opens the pallet details screen with the current user; errors carry this method's name
        /// as the tag.
        /// </summary>
        protected void btnPalletDetails_Click(object sender, System.EventArgs e)
        {
            try
            {
                Intent palletActivity = new Intent(this, typeof(Activities.PalletDetails.PalletDetailsActivity));
                palletActivity.PutExtra("CurrentUser", JsonConvert.SerializeObject(this.CurrentUser));
                StartActivity(palletActivity);
            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.Error);
                builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "btnPalletDetails_Click"));
                builder.Show();
            }
        }

        /// <summary>
        /// Opens the pallet move screen with the current user; errors carry this method's name as
        /// the tag.
        /// </summary>
        protected void btnPalletMove_Click(object sender, System.EventArgs e)
        {
            try
            {
                Intent palletActivity = new Intent(this, typeof(Activities.PalletDetails.PalletMoveActivity));
                palletActivity.PutExtra("CurrentUser", JsonConvert.SerializeObject(this.CurrentUser));
                StartActivity(palletActivity);
            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.Error);
                builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "btnPalletMove_Click"));
                builder.Show();
            }
        }

        /// <summary>
        /// Uses the same user extra as the pallet screens but targets the despatch list activity.
        /// </summary>
        protected void btnDespatch_Click(object sender, System.EventArgs e)
        {
            try
            {
                Intent despatchActivity = new Intent(this, typeof(Activities.Despatch.DespatchListActivity));
                despatchActivity.PutExtra("CurrentUser", JsonConvert.SerializeObject(this.CurrentUser));
                StartActivity(despatchActivity);
            }
            catch (Exception ex)
            {
                AlertDialog.Builder builder = new AlertDialog.Builder(this);
                builder.SetTitle(Resource.String.Error);
                builder.SetMessage(string.Format("{0}{1}({2})", ex.Message, System.Environment.NewLine, "btnDespatch_Click"));
                builder.Show();
            }
        }

    }
}
