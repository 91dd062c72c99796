/*
 * Supplies rows of a title and subtitle to an Android list. The adapter copies the given rows into
 * its own list once, at construction, and then answers count and item queries by position. For
 * each row it fills either a recycled view or a newly inflated built-in two-line layout, and tags
 * that view with the row's ID as text.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Android.App;
using Android.Widget;

namespace MiteMex
{
    public class Adapter
    {
        public class TwoLineData
        {
            public Guid ID;
            public string Title;
            public string SubTitle;

            public TwoLineData()
            {

            }

            public TwoLineData(Guid UID, string strTitle, string strSubTitle)
            {
                ID = UID;
                Title = strTitle;
                SubTitle = strSubTitle;
            }
        }
    }

    public class TwoLineListAdapter : BaseAdapter<Adapter.TwoLineData>
    {
        private readonly List<Adapter.TwoLineData> _rows;
        private readonly Activity _activity;

        public TwoLineListAdapter(Activity activity, IEnumerable<Adapter.TwoLineData> rows)
        {
            // The sequence is copied here, so later changes to the caller's collection do not
            // reach the list; a null sequence throws.
            _rows = rows.ToList();
            _activity = activity;
        }

        public override long GetItemId(int position)
        {
            // The position serves as the item ID; the row's Guid travels on the view's Tag
            // instead.
            return position;
        }

        public override Adapter.TwoLineData this[int index]
        {
            get { return _rows[index]; }
        }

        public override int Count
        {
            get { return _rows.Count; }
        }

        public override Android.Views.View GetView(int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            // A recycled view is reused as is; otherwise the platform's two-line item layout is
            // inflated without a parent.
            var view = convertView ?? _activity.LayoutInflater.Inflate(Android.Resource.Layout.SimpleListItem2, null);
            
            var row = _rows[position];
            // The Guid is stored as text so code holding only the view can match it back to its
            // row.
            view.Tag = row.ID.ToString();
            Android.Widget.TextView tvText1 = view.FindViewById<Android.Widget.TextView>(Android.Resource.Id.Text1);
            tvText1.Text = string.Format("{0}", row.Title);

            Android.Widget.TextView tvText2 = view.FindViewById<Android.Widget.TextView>(Android.Resource.Id.Text2);
            tvText2.Text = string.Format("{0}", row.SubTitle);

            return view;
        }
    }
}
