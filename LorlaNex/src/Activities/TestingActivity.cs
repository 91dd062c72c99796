/*
 * Fills a production-line spinner and sets a number picker's range, with no handlers attached. The
 * spinner's first entry is the select-a-line prompt, so spinner position n matches
 * lstProductionLines[n - 1] and position 0 stands for no line chosen.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace LorlaNex.Activities
{
    [Activity(Label = "TestingActivity")]
    public class TestingActivity : Activity
    {
        List<PritaRia.Production_Line.ListItem> lstProductionLines;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.layout_testing);

            Spinner spProductionLine = FindViewById<Spinner>(Resource.Id.Spinner_ProductionLine);
            // Loaded on the UI thread inside OnCreate; an exception here is not caught and stops
            // the activity from starting.
            lstProductionLines = PritaRia.Production_Line.List(true);

            List<String> lstValues = new List<String>();
            lstValues.Add(GetString(Resource.String.Label_SelectProductionLine));

            foreach (PritaRia.Production_Line.ListItem line in lstProductionLines)
            {
                lstValues.Add(line.Name);
            }

            ArrayAdapter adapter = new ArrayAdapter<String>(this, Android.Resource.Layout.SimpleSpinnerItem, lstValues);
            adapter.SetDropDownViewResource(Android.Resource.Layout.SimpleSpinnerDropDownItem);
            spProductionLine.Adapter = adapter;

            NumberPicker picker = FindViewById<NumberPicker>(Resource.Id.numberPicker1);
            // The picker allows the values 0 through 10 inclusive.
            picker.MinValue = 0;
            picker.MaxValue = 10;
        }
    }
}
