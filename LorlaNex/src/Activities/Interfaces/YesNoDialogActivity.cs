/*
 * Shows a confirmation screen whose title and body come from the "Title" and "Content" string
 * extras of the starting intent. Yes finishes with Result.Ok and No finishes with Result.Canceled,
 * both with an empty intent, so callers can tell the answer only by the result code. Leaving with
 * Back also reports Canceled, the activity's default result, so it reads the same as No.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using System;

namespace LorlaNex.Activities.Interfaces
{
    [Activity(Label = "")]
    public class YesNoDialogActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.confirm_yes_no);

            string Title = Intent.GetStringExtra("Title");
            string Content = Intent.GetStringExtra("Content");

            var txtView_Title = FindViewById<TextView>(Resource.Id.txtView_Title);
            txtView_Title.Text = Title;

            var txtView_Content = FindViewById<TextView>(Resource.Id.txtView_Content);
            txtView_Content.Text = Content;

            var btnYes = FindViewById<Button>(Resource.Id.btnYes);
            btnYes.Click += BtnYes_Click;

            var btnNo = FindViewById<Button>(Resource.Id.btnNo);
            btnNo.Click += BtnNo_Click;
        }

        private void BtnNo_Click(object sender, EventArgs e)
        {
            var i = new Intent();
            SetResult(Result.Canceled, i);
            Finish();
        }

        private void BtnYes_Click(object sender, EventArgs e)
        {
            var i = new Intent();
            SetResult(Result.Ok, i);
            Finish();
        }
    }
}
