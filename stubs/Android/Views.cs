// Stand-in for the part of Mono.Android's Android.Views and Android.Widget that the app calls. Views hold their
// values and raise their events; Phone.cs builds them from the app's layout XML. Only members the code uses.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using AndroidHost;

namespace Android.Views
{
    public enum ViewStates { Visible = 0, Invisible = 4, Gone = 8 }

    public class View
    {
        public View(Context context) { Context = context; }

        public Context Context { get; }
        public int Id { get; set; }
        public object Tag { get; set; }
        public ViewStates Visibility { get; set; }
        public event EventHandler Click;

        public void PerformClick() => Click?.Invoke(this, EventArgs.Empty);

        public virtual IEnumerable<View> Children => Enumerable.Empty<View>();

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);

        public View FindViewById(int id)
        {
            if (Id == id) return this;
            foreach (View child in Children)
            {
                View found = child.FindViewById(id);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Views = new List<View>();

        public ViewGroup(Context context) : base(context) { }

        public override IEnumerable<View> Children { get { lock (Views) return Views.ToList(); } }
        public void AddView(View child) { lock (Views) Views.Add(child); Phone.Touch(); }
    }

    public class LayoutInflater
    {
        private readonly Context context;

        internal LayoutInflater(Context context) { this.context = context; }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);
        /// <summary>
        /// The root is ignored, so the view is never attached, unlike Android, where a non-null
        /// root gets the view and is returned.
        /// </summary>
        public View Inflate(int resource, ViewGroup root) => Phone.Inflate(context, resource);
    }
}

namespace Android.Widget
{
    using Android.Views;

    public enum ToastLength { Short = 0, Long = 1 }

    public class TextView : View
    {
        private string text = string.Empty;

        public TextView(Context context) : base(context) { }

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;
        public Android.Graphics.Color? TextColor { get; private set; }

        public string Text
        {
            get => text;
            set
            {
                string changed = value ?? string.Empty;
                // Same text raises no TextChanged here, unlike Android, whose setText notifies
                // watchers each time.
                if (changed == text) return;
                text = changed;
                Phone.Touch();
                TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs());
            }
        }

        public void SetTextColor(Android.Graphics.Color color) => TextColor = color;
    }

    public class EditText : TextView { public EditText(Context context) : base(context) { } }
    public class Button : TextView { public Button(Context context) : base(context) { } }
    /// <summary>
    /// A click does not toggle Checked here and setting it raises no event, unlike an Android
    /// CheckBox, which flips on click.
    /// </summary>
    public class CheckBox : Button { public CheckBox(Context context) : base(context) { } public bool Checked { get; set; } }
    public class LinearLayout : ViewGroup { public LinearLayout(Context context) : base(context) { } }

    public class NumberPicker : View
    {
        private int value;
        public NumberPicker(Context context) : base(context) { }
        public int MinValue { get; set; }
        public int MaxValue { get; set; }
        public int Value { get => Math.Min(Math.Max(value, MinValue), Math.Max(MinValue, MaxValue)); set => this.value = value; }
    }

    public class DatePicker : View
    {
        public DatePicker(Context context) : base(context) { }
        public DateTime DateTime { get; set; } = System.DateTime.Today;
    }

    public interface IAdapter
    {
        int Count { get; }
        View GetView(int position, View convertView, ViewGroup parent);
    }

    public interface IListAdapter : IAdapter { }
    public interface ISpinnerAdapter : IAdapter { }

    public abstract class BaseAdapter : IListAdapter, ISpinnerAdapter
    {
        public abstract int Count { get; }
        public abstract long GetItemId(int position);
        public abstract View GetView(int position, View convertView, ViewGroup parent);
    }

    public abstract class BaseAdapter<T> : BaseAdapter
    {
        public abstract T this[int position] { get; }
    }

    public class ArrayAdapter : BaseAdapter
    {
        private readonly Context context;
        private readonly int resource;
        protected readonly List<object> Items;

        protected ArrayAdapter(Context context, int resource, IEnumerable<object> items)
        {
            this.context = context;
            this.resource = resource;
            Items = items.ToList();
        }

        /// <summary>
        /// Empty body: the drop-down resource is ignored, unlike Android, which builds drop-down
        /// rows from it.
        /// </summary>
        public void SetDropDownViewResource(int resource) { }
        public override int Count => Items.Count;
        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            TextView view = (TextView)(convertView ?? Phone.Inflate(context, resource));
            view.Text = Items[position]?.ToString();
            return view;
        }
    }

    public class ArrayAdapter<T> : ArrayAdapter
    {
        public ArrayAdapter(Context context, int textViewResourceId, IList<T> objects) : base(context, textViewResourceId, objects.Cast<object>()) { }
    }

    public class AdapterView : ViewGroup
    {
        public AdapterView(Context context) : base(context) { }

        protected IAdapter Rows { get; private set; }

        public int Count => Rows?.Count ?? 0;

        /// <summary>Builds one row view for each item of the adapter.</summary>
        protected void Fill(IAdapter adapter)
        {
            Rows = adapter;
            lock (Views)
            {
                Views.Clear();
                // All rows are built at once with no view to reuse, unlike Android, which builds
                // only visible rows and recycles views.
                for (int i = 0; adapter != null && i < adapter.Count; i++) Views.Add(adapter.GetView(i, null, this));
            }
            Phone.Touch();
        }

        public class ItemClickEventArgs : EventArgs
        {
            public ItemClickEventArgs(View view, int position) { View = view; Position = position; }
            public View View { get; }
            public int Position { get; }
        }

        public class ItemSelectedEventArgs : EventArgs
        {
            public ItemSelectedEventArgs(View view, int position) { View = view; Position = position; }
            public View View { get; }
            public int Position { get; }
        }
    }

    public class ListView : AdapterView
    {
        public ListView(Context context) : base(context) { }

        public event EventHandler<ItemClickEventArgs> ItemClick;

        public IListAdapter Adapter
        {
            get => (IListAdapter)Rows;
            set => Fill(value);
        }

        public void PerformItemClick(int position)
        {
            View row = Children.ElementAt(position);
            ItemClick?.Invoke(this, new ItemClickEventArgs(row, position));
        }
    }

    public class Spinner : AdapterView
    {
        private int selected;

        public Spinner(Context context) : base(context) { }

        public event EventHandler<ItemSelectedEventArgs> ItemSelected;

        public int SelectedItemPosition => selected;

        public ISpinnerAdapter Adapter
        {
            get => (ISpinnerAdapter)Rows;
            set
            {
                Fill(value);
                selected = 0;
                if (Count > 0) ItemSelected?.Invoke(this, new ItemSelectedEventArgs(Children.First(), 0));
            }
        }

        public void SetSelection(int position)
        {
            if (position == selected || position < 0 || position >= Count) return;
            selected = position;
            ItemSelected?.Invoke(this, new ItemSelectedEventArgs(Children.ElementAt(position), position));
        }
    }

    public class Toast
    {
        private readonly string text;
        private Toast(string text) { this.text = text; }

        /// <summary>
        /// Both overloads ignore the duration, unlike Android, which shows the toast for a short or
        /// long time.
        /// </summary>
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(context.GetString(resId));
        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text);
        public void Show() => Phone.ShowToast(text);
    }
}
