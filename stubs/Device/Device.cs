// Stand-in for the person holding the phone: starts the app's MainLauncher activity on the phone stand-in
// (stubs/Android) and takes typed taps, printing the screen after each. Tests drive the same loop from code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidHost;

namespace Device
{
    public class Phone_Device
    {
        private static readonly object booted = new object();
        private static bool started;

        /// <summary>Starts the phone with the app's resources once per process.</summary>
        public static void Boot()
        {
            lock (booted)
            {
                if (started) return;
                Phone.Start(typeof(LorlaNex.MainActivity).Assembly, Path.Combine(AppContext.BaseDirectory, "Resources"));
                started = true;
            }
        }

        /// <summary>Opens an activity by class name, as a launcher does.</summary>
        public void Open(string activity)
        {
            Type type = activity == null ? Phone.MainLauncher() : Phone.App.GetTypes().First(t => t.Name == activity || t.FullName == activity);
            Phone.StartActivity(new Intent(Application.Context, type), null, -1);
            Phone.WaitIdle();
        }

        /// <summary>Runs one command line and returns the screen after it.</summary>
        public string Do(string line)
        {
            string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
            string arg = words.Length > 2 ? words[2] : string.Empty;
            switch (words.Length == 0 ? string.Empty : words[0])
            {
                case "type": View view = Find(words[1]); Phone.Run(() => Type(view, arg)); break;
                case "tap": view = Find(words[1]); Phone.Run(view.PerformClick); break;
                // Flips Checked directly instead of calling PerformClick, so the box's click
                // listeners do not run. On Android, a finger tap on a CheckBox toggles it and then
                // calls its click listener.
                case "check": CheckBox box = (CheckBox)Find(words[1]); Phone.Run(() => box.Checked = !box.Checked); break;
                case "row": ListView list = (ListView)Find(words[1]); int row = int.Parse(arg); Phone.Run(() => list.PerformItemClick(row)); break;
                case "pick": Spinner spinner = (Spinner)Find(words[1]); int item = int.Parse(arg); Phone.Run(() => spinner.SetSelection(item)); break;
                case "dialog": Phone.Call(() => Phone.TapDialog(words.Length > 1 ? words[1] : string.Empty)); break;
                case "back": Phone.Run(Phone.Back); break;
                case "open": Open(words[1]); break;
                case "link":
                    Android.Net.Uri uri = Android.Net.Uri.Parse(words[1]);
                    Phone.StartActivity(new Intent(Intent.ActionView, uri, Application.Context, Phone.ForScheme(uri.Scheme)), null, -1);
                    break;
                case "wait": case "": break;
                default: return "unknown command: " + line + Environment.NewLine + "commands: type <id> <text>, tap <id>, check <id>, row <list> <n>, pick <spinner> <n>, dialog <button>, back, open <Activity>, link <uri>, wait" + Environment.NewLine;
            }
            Phone.WaitIdle();
            return Screen();
        }

        private static void Type(View view, string text)
        {
            if (view is DatePicker date) date.DateTime = DateTime.Parse(text);
            else if (view is NumberPicker number) number.Value = int.Parse(text);
            else ((TextView)view).Text = text;
        }

        /// <summary>Finds a view of the top activity that a person can touch by id name; "id.n" is the n-th child of that view.</summary>
        private static View Find(string name) => Phone.Call(() =>
        {
            string[] parts = name.Split('.');
            Activity top = Phone.Top;
            View view = top?.FindViewById(Phone.Id("Id", parts[0])) ?? throw new ArgumentException("no view " + parts[0] + " on this screen");
            view = parts.Length > 1 ? view.Children.ElementAt(int.Parse(parts[1])) : view;
            return Shown(Phone.Content(top), view) ? view : throw new ArgumentException(name + " is hidden");
        });

        /// <summary>Whether the view lies under from with it and every view that holds it visible.</summary>
        private static bool Shown(View from, View view) => from.Visibility == ViewStates.Visible && (from == view || from.Children.Any(c => Shown(c, view)));

        /// <summary>The screen as text: the activity, its views, open dialogs, new toasts and crashes.</summary>
        public string Screen()
        {
            StringBuilder screen = new StringBuilder();
            Phone.Run(() =>
            {
                Activity top = Phone.Top;
                screen.AppendLine("== " + (top == null ? "(home)" : top.GetType().Name) + " ==");
                View content = top == null ? null : Phone.Content(top);
                if (content != null) Describe(screen, content, null);
                lock (Phone.Dialogs)
                    foreach (AlertDialog d in Phone.Dialogs)
                        screen.AppendLine("-- dialog: " + d.Title + " | " + d.Message + (d.Buttons.Count > 0 ? " [" + string.Join("] [", d.Buttons.Select(b => b.Text)) + "]" : string.Empty));
                lock (Phone.Toasts) { foreach (string t in Phone.Toasts) screen.AppendLine("-- toast: " + t); Phone.Toasts.Clear(); }
                lock (Phone.Crashes) { foreach (Exception e in Phone.Crashes) screen.AppendLine("!! crash: " + e.Message); Phone.Crashes.Clear(); }
            });
            return screen.ToString();
        }

        private static void Describe(StringBuilder screen, View view, string label)
        {
            string name = Phone.Name("Id", view.Id) ?? label;
            string hidden = view.Visibility == ViewStates.Visible ? string.Empty : " (hidden)";
            string value = view switch
            {
                CheckBox c => (c.Checked ? "[x] " : "[ ] ") + c.Text,
                TextView t => t.Text + (t.TextColor is Android.Graphics.Color color ? " {" + color + "}" : string.Empty),
                NumberPicker n => n.Value + " (" + n.MinValue + ".." + n.MaxValue + ")",
                DatePicker p => p.DateTime.ToString("yyyy-MM-dd"),
                Spinner s => s.Count == 0 ? string.Empty : "(" + s.SelectedItemPosition + ") " + ((TextView)s.Children.ElementAt(s.SelectedItemPosition)).Text + " of " + string.Join(", ", s.Children.Select(c => ((TextView)c).Text)),
                _ => null
            };
            if (view is ListView list)
            {
                screen.AppendLine(name + " [ListView]" + hidden + ":");
                int i = 0;
                foreach (View row in list.Children)
                    screen.AppendLine("  [" + i++ + "] " + string.Join(" | ", row.Children.OfType<TextView>().Select(t => t.Text)));
                return;
            }
            if (name != null && value != null) screen.AppendLine(name + " [" + view.GetType().Name + "]" + hidden + ": " + value);
            if (!(view is Spinner))
            {
                int n = 0;
                foreach (View child in view.Children) Describe(screen, child, name == null ? null : name + "." + n++);
            }
        }

        /// <summary>The device loop: one command a line from input, the screen after each to output.</summary>
        public void Run(TextReader input, TextWriter output)
        {
            output.Write(Screen());
            string line;
            while ((line = input.ReadLine()) != null && line.Trim() != "quit")
            {
                try { output.Write(Do(line)); }
                catch (Exception ex) { output.WriteLine("?? " + ex.Message); }
                output.Flush();
            }
        }
    }
}
