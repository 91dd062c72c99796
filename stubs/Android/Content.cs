// Stand-in for the part of Mono.Android's Android.Content, Content.PM, Content.Res, Graphics, OS, Runtime, Net, Text
// and the placeholder namespaces that the app imports. Only the members the project's code uses are declared.
using System;
using System.Collections.Generic;
using System.Globalization;
using AndroidHost;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0 }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }

    public class Context
    {
        public Res.Resources Resources => new Res.Resources();
        public string GetString(int resId) => Phone.GetString(resId);
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Phone.Preferences(name);
    }

    public class Intent
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        internal readonly Dictionary<string, object> Extras = new Dictionary<string, object>();
        public Type Component { get; }
        public string Action { get; }
        public Net.Uri Data { get; }

        public Intent() { }
        public Intent(Context context, Type type) { Component = type; }
        public Intent(string action, Net.Uri data, Context context, Type type) { Action = action; Data = data; Component = type; }

        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }
        public Intent PutExtra(string name, int value) { Extras[name] = value; return this; }
        public string GetStringExtra(string name) => Extras.TryGetValue(name, out object v) ? v as string : null;
        public int GetIntExtra(string name, int defaultValue) => Extras.TryGetValue(name, out object v) && v is int i ? i : defaultValue;
    }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        bool Commit();
    }

    internal class SharedPreferences : ISharedPreferences, ISharedPreferencesEditor
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly Dictionary<string, string> edits = new Dictionary<string, string>();

        public string GetString(string key, string defValue) { lock (values) return values.TryGetValue(key, out string v) ? v : defValue; }
        /// <summary>
        /// Hands back the preferences object itself, so every editor shares one set of pending
        /// edits, unlike Android, where each Edit call gives a separate editor.
        /// </summary>
        public ISharedPreferencesEditor Edit() => this;
        public ISharedPreferencesEditor PutString(string key, string value) { lock (values) edits[key] = value; return this; }
        public bool Commit()
        {
            lock (values)
            {
                foreach (var e in edits) values[e.Key] = e.Value;
                edits.Clear();
            }
            return true;
        }
    }
}

namespace Android.Content.PM
{
    public enum LaunchMode { Multiple = 0, SingleTop = 1 }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public class Theme { }

        public string GetString(int id) => Phone.GetString(id);
        public Graphics.Color GetColor(int id, Theme theme) => Phone.GetColor(id);
    }
}

namespace Android.Graphics
{
    public struct Color
    {
        public Color(uint argb) { Argb = argb; }
        public uint Argb { get; }

        public static Color Parse(string text)
        {
            string hex = text.Trim().TrimStart('#');
            uint value = uint.Parse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            // Accepts text without '#' and any number of digits up to eight, adding an opaque
            // alpha when there are six or fewer, so "336699" gives #FF336699; Android's parser
            // wants '#' with six or eight digits, or a colour name.
            return new Color(hex.Length <= 6 ? value | 0xFF000000 : value);
        }

        public override string ToString() => "#" + Argb.ToString("X8");
    }
}

namespace Android.OS
{
    public class Bundle { }

    public class Looper
    {
        public static void Prepare() { }
    }
}

namespace Android.Runtime
{
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute { }

    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly string text;
        private Uri(string text) { this.text = text; }
        public static Uri Parse(string text) => new Uri(text);
        /// <summary>
        /// Gives an empty string when there is no colon, where Android gives null for a URI without
        /// a scheme.
        /// </summary>
        public string Scheme => text.Contains(':') ? text.Substring(0, text.IndexOf(':')) : string.Empty;
        public override string ToString() => text;
    }
}

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs { }
}

namespace Android.Util
{
    /// <summary>Placeholder: the app imports the namespace but uses none of its types.</summary>
    public static class NamespacePlaceholder { }
}

namespace Android.Media
{
    /// <summary>Placeholder: the app imports the namespace but uses none of its types.</summary>
    public static class NamespacePlaceholder { }
}

namespace Android.Views.InputMethods
{
    /// <summary>Placeholder: the app imports the namespace but uses none of its types.</summary>
    public static class NamespacePlaceholder { }
}

namespace Android
{
    public static class Resource
    {
        public static class Layout
        {
            public const int SimpleListItem2 = 17367044;
            public const int SimpleSpinnerItem = 17367048;
            public const int SimpleSpinnerDropDownItem = 17367049;
        }

        public static class Id
        {
            public const int Text1 = 16908308;
            public const int Text2 = 16908309;
        }
    }
}
