// Stand-in for the Android device: it starts the app's launcher activity, keeps the back stack,
// runs the one looper, shows dialogs, hands the user's input to the app and prints the screen as
// text. It reads the app's resources, assets and manifest from the app's folder and keeps the
// app's private data in the data folder.
using System;
using System.Collections.Generic;
using Stopwatch = System.Diagnostics.Stopwatch;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Webkit;
using Android.Widget;

namespace StandIn
{
    public class Device
    {
        /// <summary>
        /// A fixed width, whereas a real device reports its own display width.
        /// </summary>
        internal const int ScreenWidth = 480;
        internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";
        private static readonly string[] ButtonNames = { "positive", "negative", "neutral" };

        private readonly Assembly app;
        private readonly List<Activity> stack = new List<Activity>();
        private readonly List<(long Due, long Seq, Action Work)> queue = new List<(long, long, Action)>();
        private readonly Stopwatch clock = new Stopwatch();
        private readonly List<string> log = new List<string>();
        private readonly List<string> openedOutside = new List<string>();
        private long skipped, sequence;

        /// <param name="app">the app's assembly, whose Resource class names the resource ids</param>
        /// <param name="dataDir">the app's private folder (files, shared preferences)</param>
        /// <param name="appDir">the installed app: Resources/, Assets/ and AndroidManifest.xml; by default beside the assembly</param>
        public Device(Assembly app, string dataDir, string appDir = null)
        {
            this.app = app;
            DataDir = Path.GetFullPath(dataDir);
            AppDir = appDir ?? Path.GetDirectoryName(app.Location);
            var manifest = XDocument.Load(Path.Combine(AppDir, "AndroidManifest.xml")).Root;
            PackageName = (string)manifest.Attribute("package");
            VersionCode = (int)manifest.Attribute(AndroidNs + "versionCode");
            Table = new ResourceTable(app, AppDir);
        }

        internal static Device Current { get; private set; }
        internal string AppDir { get; }
        internal string DataDir { get; }
        internal string PackageName { get; }
        internal int VersionCode { get; }
        internal ResourceTable Table { get; }
        internal AlertDialog Dialog { get; set; }

        /// <summary>Milliseconds since the start, moved on past the waits for delayed work.</summary>
        private long Clock => clock.ElapsedMilliseconds + skipped;

        public IReadOnlyList<Activity> Activities => stack;

        /// <summary>Starts the activity marked MainLauncher; returns what happened.</summary>
        public string Start()
        {
            Current = this;
            clock.Start();
            Type launcher = app.GetTypes().Single(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            StartActivity(null, new Intent(null, launcher));
            return Settle(null);
        }

        /// <summary>
        /// Unlike Handler.PostDelayed on Android, delayed work never waits in real time. Settle
        /// runs it in order of due time, then of posting, and moves the clock past the wait, so a
        /// 2000 ms delay ends at once but still reads as at least 2000 ms.
        /// </summary>
        internal void Post(Action work, long delayMillis) => queue.Add((Clock + delayMillis, sequence++, work));

        internal void StartActivity(Activity from, Intent intent)
        {
            if (intent.Component == null)
            {
                // An intent with no component is only recorded and printed as opened outside;
                // Android would resolve it to another app's activity, or throw
                // ActivityNotFoundException when none matches.
                openedOutside.Add($"{intent.Action} {intent.Data}");
                return;
            }
            var activity = (Activity)Activator.CreateInstance(intent.Component);
            activity.Intent = intent;
            activity.Title = intent.Component.GetCustomAttribute<ActivityAttribute>()?.Label;
            stack.Add(activity);
            log.Add($"started {intent.Component.Name} at {Clock} ms");
            activity.PerformCreate();
            activity.OnCreateOptionsMenu(activity.Menu);
            if (from != null && from.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                Finish(from);
        }

        internal void Finish(Activity activity)
        {
            if (!stack.Remove(activity))
                return;
            log.Add($"finished {activity.GetType().Name}");
            activity.PerformDestroy();
        }

        /// <summary>Carries out one command of the example (tap N, tab N, button positive|negative|neutral, menu NAME, up, back, link URL).</summary>
        public string Execute(string command)
        {
            string[] words = command.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            string verb = words.Length > 0 ? words[0] : "", argument = words.Length > 1 ? words[1].Trim() : "";
            int number = int.TryParse(argument, out int parsed) ? parsed : -1;
            Activity top = stack.LastOrDefault();
            openedOutside.Clear();
            string answer;
            if (top == null)
                answer = "the app is closed";
            else if (Dialog != null && verb != "button" && verb != "back")
                answer = "a dialog is open: press one of its buttons or back";
            else
                answer = verb switch
                {
                    "tap" => Shown<ListView>(top) is ListView list ? list.Tap(number) : "no list is shown",
                    "tab" => Tab(top, number),
                    "button" => Button(argument),
                    "menu" => Menu(top, argument),
                    "up" => top.ActionBar.HomeAsUp ? Select(top, new MenuItem { ItemId = Android.Resource.Id.Home }) : "no up arrow is shown",
                    "back" => Back(top),
                    "link" => Link(top, argument),
                    _ => $"unknown command: {command}",
                };
            return Settle(answer);
        }

        private string Tab(Activity top, int number)
        {
            TabHost host = Shown<TabHost>(top);
            if (host == null || number < 0 || number >= host.Tabs.Count)
                return $"no tab {number} is shown";
            host.CurrentTab = number;
            return null;
        }

        private string Button(string which)
        {
            int code = -1 - Array.IndexOf(ButtonNames, which);
            if (Dialog == null)
                return "no dialog is open";
            if (!Dialog.Buttons.TryGetValue(code, out var button))
                return $"the dialog has no {which} button";
            AlertDialog dialog = Dialog;
            Dialog = null;
            button.Listener?.OnClick(dialog, code);
            return null;
        }

        private string Menu(Activity top, string name)
        {
            MenuItem item = top.Menu.Items.FirstOrDefault(i => Table.Name("id", i.ItemId) == name);
            if (item == null)
                return $"no menu item {name}";
            return item.Enabled ? Select(top, item) : $"menu item {name} is disabled";
        }

        private static string Select(Activity top, IMenuItem item)
        {
            top.OnOptionsItemSelected(item);
            return null;
        }

        private string Back(Activity top)
        {
            // Back with a dialog open only drops it here and calls no listener. On Android, back
            // cancels a cancelable dialog and fires its cancel and dismiss listeners, and a dialog
            // set as not cancelable stays open.
            if (Dialog != null)
                Dialog = null;
            else
                top.OnBackPressed();
            return null;
        }

        private string Link(Activity top, string url)
        {
            WebView web = Shown<WebView>(top);
            if (web == null)
                return "no web page is shown";
            if (!web.Client.ShouldOverrideUrlLoading(web, url))
                web.LoadUrl(url);
            return null;
        }

        /// <summary>Runs the looper until it is empty, moving the clock on to delayed work, and returns what happened.</summary>
        private string Settle(string answer)
        {
            while (queue.Count > 0)
            {
                var next = queue.OrderBy(q => q.Due).ThenBy(q => q.Seq).First();
                queue.Remove(next);
                if (next.Due > Clock)
                    skipped += next.Due - Clock;
                next.Work();
            }
            if (answer != null)
                log.Add(answer);
            string text = string.Join(Environment.NewLine, log);
            log.Clear();
            return text;
        }

        /// <summary>The first view of type T that the top activity shows.</summary>
        private static T Shown<T>(Activity top) where T : View => Visible(top.ContentView).OfType<T>().FirstOrDefault();

        private static IEnumerable<View> Visible(View view)
        {
            if (view == null)
                yield break;
            yield return view;
            IEnumerable<View> children = view is TabHost host ? new[] { host.CurrentView }
                : view is ViewGroup group && !(view is ListView) ? group.Children : Enumerable.Empty<View>();
            foreach (View child in children.SelectMany(Visible))
                yield return child;
        }

        /// <summary>The screen as text.</summary>
        public string Screen()
        {
            Activity top = stack.LastOrDefault();
            if (top == null)
                return "(the app is closed)";
            var screen = new StringBuilder();
            screen.AppendLine($"{top.GetType().Name}: {top.Title}{(top.ActionBar.HomeAsUp ? "  [up]" : "")}");
            foreach (View view in Visible(top.ContentView))
            {
                if (view is TabHost host)
                    screen.AppendLine("tabs: " + string.Join(" | ", host.Tabs.Select((t, i) =>
                        (i == host.CurrentTab ? "*" : "") + Visible(t.Indicator).OfType<TextView>().FirstOrDefault()?.Text)));
                else if (view is ListView list)
                {
                    IReadOnlyList<View> rows = list.Rows;
                    for (int i = 0; i < rows.Count; i++)
                        if (rows[i].Height > 0)
                            screen.AppendLine($"{i,3}  {Row(rows[i])}");
                }
                else if (view is ImageView image)
                    screen.AppendLine("image: " + image.Drawable?.Name);
                else if (view is WebView web)
                    screen.AppendLine($"web: {web.Url} ({(web.InitialScale == 100 ? "100 % scale" : web.Settings.LoadWithOverviewMode && web.Settings.UseWideViewPort ? "fitted to width" : "default scale")})");
            }
            foreach (MenuItem item in top.Menu.Items)
                screen.AppendLine($"menu: {Table.Name("id", item.ItemId)} \"{item.Title}\" {(item.Enabled ? "enabled" : "disabled")}");
            if (Dialog != null)
                screen.AppendLine($"dialog: \"{Dialog.Message}\" " + string.Join(" ", Dialog.Buttons.Select(b =>
                    $"[{ButtonNames[-1 - b.Key]}: {b.Value.Text}]")));
            foreach (string outside in openedOutside)
                screen.AppendLine("opened outside: " + outside);
            return screen.ToString().TrimEnd();
        }

        /// <summary>A row's texts and icon names from left to right, indented by its first one's offset.</summary>
        private static string Row(View row)
        {
            var cells = (row is ViewGroup group ? group.Children : new[] { row }).Where(c => c is TextView || c is ImageView).OrderBy(c => c.Left).ToList();
            var parts = cells.Select(c => c is TextView text ? text.Text : ((ImageView)c).Drawable is var icon && icon != null ? $"[{icon.Name}]" : null)
                .Where(p => !string.IsNullOrEmpty(p));
            return new string(' ', cells.Count > 0 ? cells[0].Left / 10 : 0) + string.Join("  ", parts);
        }
    }

    /// <summary>The app's resource ids by name (its Resource class) and the files and values behind them.</summary>
    internal class ResourceTable
    {
        private readonly Dictionary<int, (string Type, string Name)> byId = new Dictionary<int, (string, string)>();
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();
        private readonly string appDir;

        public ResourceTable(Assembly app, string appDir)
        {
            this.appDir = appDir;
            foreach (Type type in app.GetTypes().Single(t => t.Name == "Resource").GetNestedTypes())
                foreach (FieldInfo field in type.GetFields().Where(f => f.IsLiteral))
                    byId[(int)field.GetValue(null)] = (type.Name == "Dimension" ? "dimen" : type.Name.ToLowerInvariant(), field.Name);
            string valueDir = Path.Combine(appDir, "Resources", "values");
            if (Directory.Exists(valueDir))
                foreach (var element in Directory.GetFiles(valueDir, "*.xml").SelectMany(f => XDocument.Load(f).Root.Elements()))
                    values[element.Name.LocalName + "/" + (string)element.Attribute("name")] = element.Value.Trim();
        }

        public string Name(string type, int id)
        {
            if (byId.TryGetValue(id, out var entry) && entry.Type == type)
                return entry.Name;
            var framework = typeof(Android.Resource.Id).GetFields().FirstOrDefault(f => type == "id" && (int)f.GetValue(null) == id);
            return framework?.Name.ToLowerInvariant() ?? throw new Android.Content.Res.Resources.NotFoundException($"Resource ID #0x{id:x}");
        }

        /// <summary>The id that "@+id/name", "@id/name" or "@android:id/name" stands for.</summary>
        public int IdOf(string reference)
        {
            string name = reference.Substring(reference.IndexOf('/') + 1);
            if (reference.StartsWith("@android:id/"))
                return (int)typeof(Android.Resource.Id).GetFields().Single(f => f.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).GetValue(null);
            return byId.Single(e => e.Value == ("id", name)).Key;
        }

        public XElement Load(string type, int id)
        {
            string file = Path.Combine(appDir, "Resources", type, Name(type, id) + ".xml");
            if (!File.Exists(file))
                throw new Android.Content.Res.Resources.NotFoundException($"Resources/{type}/{Name(type, id)}.xml");
            return XDocument.Load(file).Root;
        }

        private string Value(string type, int id) =>
            values.TryGetValue(type + "/" + Name(type, id), out var value) ? value : throw new Android.Content.Res.Resources.NotFoundException($"{type}/{Name(type, id)}");

        /// <summary>The colour as Android packs it: ARGB in an int.</summary>
        public int Color(int id)
        {
            // Only #RRGGBB and #AARRGGBB are read correctly. Android also accepts #RGB and #ARGB;
            // here "#FFF" would parse as 0x00000FFF, a different colour.
            string hex = Value("color", id).TrimStart('#');
            return unchecked((int)uint.Parse(hex.Length == 6 ? "FF" + hex : hex, NumberStyles.HexNumber));
        }

        /// <summary>"Ndp" times the density, which is 1.0 here.</summary>
        public float Dimension(int id) => float.Parse(Value("dimen", id).Replace("dp", ""), CultureInfo.InvariantCulture) * 1.0f;
    }
}
