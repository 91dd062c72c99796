/*
 * Handles VIEW intents that use the "LorlaNex" URL scheme by parsing the incoming data into a
 * System.Uri. NoHistory keeps the activity off the back stack.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using PritaRia;
using System;

namespace LorlaNex.Activities.Interfaces
{
    [Activity(Label = "CustomUrlSchemeInterceptorActivity", NoHistory = true, LaunchMode = LaunchMode.SingleTop)]
    [IntentFilter(new[] { Intent.ActionView },
                  Categories = new[] { Intent.CategoryDefault },
                  DataSchemes = new[] { "LorlaNex" })]
    public class CustomUrlSchemeInterceptorActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // System.Uri, not the Android Uri type; its constructor throws if the text isn't an
            // absolute URI.
            var uri_android = new Uri(Intent.Data.ToString());
        }
    }
}
