// The phone of the Mono.Android stand-in: one UI thread with its queue, the activity stack with results, the app's
// resources (layout and values XML, ids through the app's Resource class), preferences, dialogs and toasts.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using Activity = Android.App.Activity;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace AndroidHost
{
    public static class Phone
    {
        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private static readonly Dictionary<string, ISharedPreferences> preferences = new Dictionary<string, ISharedPreferences>();
        private static readonly Dictionary<string, Dictionary<string, int>> ids = new Dictionary<string, Dictionary<string, int>>();
        private static readonly Dictionary<string, string> strings = new Dictionary<string, string>();
        private static readonly Dictionary<string, string> colors = new Dictionary<string, string>();
        private static Thread uiThread;
        private static int pending;
        private static int httpInFlight;
        private static long lastTouch;
        private static string layoutDir;

        public static Assembly App { get; private set; }
        public static readonly List<Activity> Stack = new List<Activity>();
        public static readonly List<AlertDialog> Dialogs = new List<AlertDialog>();
        public static readonly List<string> Toasts = new List<string>();
        public static readonly List<Exception> Crashes = new List<Exception>();
        /// <summary>What the last finished activity handed back: its class, request code, result and data.</summary>
        public static (Type Activity, int RequestCode, Result Code, Intent Data) LastResult;

        public static Activity Top { get { lock (Stack) return Stack.LastOrDefault(); } }
        public static View Content(Activity activity) => activity.Content;

        /// <summary>Loads the app's resources from its Resources folder and starts the UI thread.</summary>
        public static void Start(Assembly app, string resourceDir)
        {
            App = app;
            layoutDir = System.IO.Path.Combine(resourceDir, "layout");
            Type resource = app.GetTypes().First(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            foreach (Type nested in resource.GetNestedTypes())
                ids[nested.Name] = nested.GetFields(BindingFlags.Public | BindingFlags.Static)
                    .Where(f => f.FieldType == typeof(int)).ToDictionary(f => f.Name, f => (int)f.GetValue(null));
            ids["Id"]["text1"] = Android.Resource.Id.Text1;
            ids["Id"]["text2"] = Android.Resource.Id.Text2;
            foreach (string file in Directory.GetFiles(System.IO.Path.Combine(resourceDir, "values"), "*.xml"))
                foreach (XElement e in XDocument.Load(file).Root.Elements())
                    (e.Name.LocalName == "color" ? colors : strings)[(string)e.Attribute("name")] = Unescape(e.Value);
            DiagnosticListener.AllListeners.Subscribe(new HttpObserver());
            uiThread = new Thread(() => { foreach (Action a in queue.GetConsumingEnumerable()) a(); }) { IsBackground = true, Name = "UI" };
            uiThread.Start();
        }

        private static string Unescape(string s) => s.Replace("\\'", "'").Replace("\\\"", "\"").Replace("\\n", "\n").Replace("\\@", "@");

        /// <summary>A fresh phone: no activities, dialogs, toasts, crashes or preferences.</summary>
        public static void Reset()
        {
            lock (Stack) Stack.Clear();
            lock (Dialogs) Dialogs.Clear();
            lock (Toasts) Toasts.Clear();
            lock (Crashes) Crashes.Clear();
            lock (preferences) preferences.Clear();
        }

        public static void Touch() => Interlocked.Exchange(ref lastTouch, Environment.TickCount64);

        public static void RunOnUiThread(Action action)
        {
            Touch();
            if (Thread.CurrentThread == uiThread) Guard(action);
            else Post(action);
        }

        private static void Post(Action action)
        {
            Interlocked.Increment(ref pending);
            queue.Add(() => { try { Guard(action); } finally { Interlocked.Decrement(ref pending); Touch(); } });
        }

        private static void Guard(Action action)
        {
            // An exception from app code is recorded in Crashes and the UI thread carries on,
            // whereas on Android an uncaught exception ends the app.
            try { action(); }
            catch (Exception ex) { lock (Crashes) Crashes.Add(ex); }
        }

        /// <summary>Reads from the UI thread and waits for the answer; a failure is the caller's, not the app's.</summary>
        public static T Call<T>(Func<T> read)
        {
            T result = default;
            Exception failed = null;
            Run(() => { try { result = read(); } catch (Exception ex) { failed = ex; } });
            if (failed != null) throw failed;
            return result;
        }

        /// <summary>Runs work on the UI thread, as a tap does, and waits for it.</summary>
        public static void Run(Action action)
        {
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                Post(() => { try { action(); } finally { done.Set(); } });
                done.Wait();
            }
        }

        /// <summary>Waits until the UI queue is empty, no HTTP call is open and nothing touched the phone for a moment.</summary>
        public static bool WaitIdle(int timeoutMs = 30000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < timeoutMs)
            {
                if (pending == 0 && httpInFlight == 0 && Environment.TickCount64 - Interlocked.Read(ref lastTouch) > 200) return true;
                Thread.Sleep(20);
            }
            return false;
        }

        // ---- activities ----

        public static Type MainLauncher() => App.GetTypes().First(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

        public static Type ForScheme(string scheme) => App.GetTypes().First(t =>
            t.GetCustomAttributes<IntentFilterAttribute>().Any(f => f.DataSchemes != null && f.DataSchemes.Contains(scheme)));

        public static void StartActivity(Intent intent, Activity caller, int requestCode)
        {
            Touch();
            Post(() =>
            {
                Activity below = Top;
                // Always builds a new instance: the LaunchMode of the Activity attribute is never
                // read, while Android reuses a SingleTop activity that is already on top.
                Activity activity = (Activity)Activator.CreateInstance(intent.Component);
                activity.Intent = intent;
                activity.Caller = caller;
                activity.RequestCode = requestCode;
                lock (Stack) Stack.Add(activity);
                if (below != null && below.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true) Remove(below);
                activity.Create();
            });
        }

        public static void Finish(Activity activity)
        {
            Touch();
            Post(() => Remove(activity));
        }

        private static void Remove(Activity activity)
        {
            lock (Stack) { if (activity.Finishing || !Stack.Contains(activity)) return; activity.Finishing = true; }
            Result code = activity.ResultCode;
            Intent data = activity.ResultData;
            bool wasTop = Top == activity;
            lock (Stack) Stack.Remove(activity);
            lock (Dialogs) Dialogs.RemoveAll(d => d.Context == activity);
            Guard(activity.Destroy);
            LastResult = (activity.GetType(), activity.RequestCode, code, data);
            if (activity.Caller != null && activity.RequestCode >= 0)
                activity.Caller.PendingResults.Add(() => activity.Caller.Deliver(activity.RequestCode, code, data));
            Activity top = Top;
            if (wasTop && top != null)
            {
                List<Action> results = top.PendingResults.ToList();
                top.PendingResults.Clear();
                results.ForEach(Guard);
            }
        }

        /// <summary>Back: closes a cancelable dialog, or else finishes the top activity.</summary>
        public static void Back()
        {
            AlertDialog dialog;
            lock (Dialogs) dialog = Dialogs.LastOrDefault();
            if (dialog != null) { if (dialog.Cancelable) CloseDialog(dialog); return; }
            Activity top = Top;
            if (top != null) Remove(top);
        }

        // ---- dialogs and toasts ----

        public static void ShowDialog(AlertDialog dialog) { lock (Dialogs) { if (!Dialogs.Contains(dialog)) Dialogs.Add(dialog); } Touch(); }
        public static void CloseDialog(AlertDialog dialog) { lock (Dialogs) Dialogs.Remove(dialog); Touch(); }
        public static void ShowToast(string text) { lock (Toasts) Toasts.Add(text); Touch(); }

        /// <summary>Taps a button of the newest dialog by its text (case-insensitive), or its only one; a cancelable dialog without buttons closes.</summary>
        public static bool TapDialog(string button)
        {
            AlertDialog dialog;
            lock (Dialogs) dialog = Dialogs.LastOrDefault() ?? throw new InvalidOperationException("no dialog is open");
            int index = dialog.Buttons.FindIndex(b => string.Equals(b.Text, button, StringComparison.OrdinalIgnoreCase));
            if (index < 0 && dialog.Buttons.Count == 1) index = 0;
            if (index < 0 && dialog.Buttons.Count > 0) throw new ArgumentException("the dialog has no button " + button);
            if (index < 0 && !dialog.Cancelable) throw new InvalidOperationException("the dialog can't be closed until the app closes it");
            // Closes the dialog before the button's handler runs, the reverse of Android, which
            // calls the handler first and then dismisses the dialog.
            CloseDialog(dialog);
            if (index >= 0) RunOnUiThread(() => dialog.Buttons[index].Handler?.Invoke(dialog, new DialogClickEventArgs(index == 0 ? -1 : -2)));
            return index >= 0;
        }

        public static ISharedPreferences Preferences(string name)
        {
            lock (preferences)
            {
                // Preferences live only in memory, one store per name, until Reset clears them;
                // Android keeps them in a file across launches.
                if (!preferences.TryGetValue(name, out ISharedPreferences p)) preferences[name] = p = new SharedPreferences();
                return p;
            }
        }

        // ---- resources ----

        public static int Id(string kind, string name) =>
            ids[kind].TryGetValue(name, out int value) ? value : throw new ArgumentException("no " + kind.ToLower() + " named " + name);

        public static string Name(string kind, int value) =>
            ids.TryGetValue(kind, out var names) ? names.FirstOrDefault(n => n.Value == value).Key : null;

        public static string GetString(int resId)
        {
            Touch();
            // An unknown id or name throws ArgumentException, where Android throws
            // Resources.NotFoundException.
            string name = Name("String", resId) ?? throw new ArgumentException("unknown string id " + resId);
            return strings.TryGetValue(name, out string value) ? value : throw new ArgumentException("no string " + name);
        }

        public static Color GetColor(int resId) => Color.Parse(colors[Name("Color", resId)]);

        public static View Inflate(Context context, int layout)
        {
            Touch();
            switch (layout)
            {
                case Android.Resource.Layout.SimpleListItem2:
                    LinearLayout row = new LinearLayout(context);
                    row.AddView(new TextView(context) { Id = Android.Resource.Id.Text1 });
                    row.AddView(new TextView(context) { Id = Android.Resource.Id.Text2 });
                    return row;
                case Android.Resource.Layout.SimpleSpinnerItem:
                case Android.Resource.Layout.SimpleSpinnerDropDownItem:
                    return new TextView(context) { Id = Android.Resource.Id.Text1 };
            }
            string name = Name("Layout", layout) ?? throw new ArgumentException("unknown layout id " + layout);
            string file = Directory.GetFiles(layoutDir).First(f => string.Equals(System.IO.Path.GetFileNameWithoutExtension(f), name, StringComparison.OrdinalIgnoreCase));
            return Build(context, XDocument.Load(file).Root);
        }

        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";

        private static View Build(Context context, XElement element)
        {
            // A tag that matches no view class here becomes a LinearLayout if it has children,
            // else a plain View, where Android's inflater fails on an unknown class.
            Type type = typeof(TextView).Assembly.GetTypes().FirstOrDefault(t => t.Name == element.Name.LocalName && typeof(View).IsAssignableFrom(t))
                ?? (element.HasElements ? typeof(LinearLayout) : typeof(View));
            View view = (View)Activator.CreateInstance(type, context);
            // Only the id, text and visibility attributes are read; a text starting "@string/" is
            // looked up among the strings, while any other reference such as "@color/" stays as
            // literal text, unlike Android, which resolves it.
            string id = (string)element.Attribute(android + "id");
            if (id != null) view.Id = Id("Id", id.Substring(id.IndexOf('/') + 1));
            string text = (string)element.Attribute(android + "text");
            if (view is TextView tv && text != null)
                tv.Text = text.StartsWith("@string/") ? strings[text.Substring(8)] : text;
            if ((string)element.Attribute(android + "visibility") is string visibility)
                view.Visibility = Enum.Parse<ViewStates>(visibility, true);
            foreach (XElement child in element.Elements())
                ((ViewGroup)view).AddView(Build(context, child));
            return view;
        }

        private class HttpObserver : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
        {
            public void OnNext(DiagnosticListener listener)
            {
                if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this);
            }

            public void OnNext(KeyValuePair<string, object> e)
            {
                if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref httpInFlight);
                else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") { Interlocked.Decrement(ref httpInFlight); Touch(); }
            }

            public void OnCompleted() { }
            public void OnError(Exception error) { }
        }
    }
}
