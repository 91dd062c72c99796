// Stand-in for the part of Mono.Android's Android.App that the app calls. It is the phone: activities run on
// the stand-in's UI thread and stack (see Phone.cs). Only the members the project's code uses are declared.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using AndroidHost;

namespace Android.App
{
    public enum Result { Canceled = 0, Ok = -1 }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public bool NoHistory { get; set; }
        public LaunchMode LaunchMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class IntentFilterAttribute : Attribute
    {
        public IntentFilterAttribute(string[] actions) { Actions = actions; }
        public string[] Actions { get; }
        public string[] Categories { get; set; }
        public string[] DataSchemes { get; set; }
    }

    public class Application
    {
        public static Context Context { get; } = new Context();
    }

    public class Activity : Context
    {
        internal View Content;
        internal Activity Caller;
        internal int RequestCode = -1;
        internal Result ResultCode = Result.Canceled;
        internal Intent ResultData;
        internal bool Finishing;
        internal readonly List<Action> PendingResults = new List<Action>();

        public Intent Intent { get; internal set; }
        public LayoutInflater LayoutInflater => new LayoutInflater(this);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
        protected virtual void OnDestroy() { }

        /// <summary>
        /// Passes an empty Bundle on every creation, where Android passes null on a first launch,
        /// so a null check on savedInstanceState never succeeds here.
        /// </summary>
        internal void Create() => OnCreate(new Bundle());
        internal void Destroy() => OnDestroy();
        internal void Deliver(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        public void SetContentView(int layoutResID)
        {
            Phone.Touch();
            Content = Phone.Inflate(this, layoutResID);
        }

        public T FindViewById<T>(int id) where T : View => (T)FindViewById(id);
        public View FindViewById(int id) { Phone.Touch(); return Content?.FindViewById(id); }

        public void RunOnUiThread(Action action) => Phone.RunOnUiThread(action);
        public void Finish() => Phone.Finish(this);
        public void SetResult(Result resultCode, Intent data)
        {
            ResultCode = resultCode;
            ResultData = data;
        }
        public void StartActivity(Intent intent) => Phone.StartActivity(intent, this, -1);
        public void StartActivityForResult(Intent intent, int requestCode) => Phone.StartActivity(intent, this, requestCode);
    }

    public class AlertDialog
    {
        public string Title;
        public string Message;
        public bool Cancelable = true;
        public View View;
        /// <summary>The context it was built with: the dialog closes when that activity finishes.</summary>
        public Context Context;
        /// <summary>The buttons in the order they were set: positive, then negative.</summary>
        public readonly List<(string Text, EventHandler<DialogClickEventArgs> Handler)> Buttons = new List<(string, EventHandler<DialogClickEventArgs>)>();

        public void Show() => Phone.ShowDialog(this);
        /// <summary>
        /// Removes the dialog from the phone exactly as Dismiss does, unlike Android, where Hide
        /// leaves the dialog in place, only invisible.
        /// </summary>
        public void Hide() => Phone.CloseDialog(this);
        public void Dismiss() => Phone.CloseDialog(this);

        public class Builder
        {
            private readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context) { dialog.Context = context; }

            public Builder SetTitle(int resId) => SetTitle(dialog.Context.GetString(resId));
            public Builder SetTitle(string title) { dialog.Title = title; return this; }
            public Builder SetMessage(int resId) => SetMessage(dialog.Context.GetString(resId));
            public Builder SetMessage(string message) { dialog.Message = message; return this; }
            public Builder SetCancelable(bool cancelable) { dialog.Cancelable = cancelable; return this; }
            public Builder SetView(View view) { dialog.View = view; return this; }
            public Builder SetPositiveButton(int textId, EventHandler<DialogClickEventArgs> handler) => AddButton(dialog.Context.GetString(textId), handler);
            public Builder SetNegativeButton(int textId, EventHandler<DialogClickEventArgs> handler) => AddButton(dialog.Context.GetString(textId), handler);

            /// <summary>
            /// Both setters land here, so buttons are told apart only by order: unlike Android, a
            /// negative set first becomes the first button, and setting one twice adds a button
            /// instead of replacing it.
            /// </summary>
            private Builder AddButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.Buttons.Add((text, handler));
                return this;
            }

            public AlertDialog Create() => dialog;
            public AlertDialog Show() { dialog.Show(); return dialog; }
        }
    }
}
