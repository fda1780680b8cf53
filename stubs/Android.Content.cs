// Stand-in for the Android framework (Mono.Android): Android.Content, .PM and .Res as far as the
// app calls them. What a context finds (resources, assets, files, preferences, package) comes from
// the device.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;
using StandIn;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public Resources Resources { get; } = new Resources();
        public AssetManager Assets { get; } = new AssetManager();
        public PackageManager PackageManager { get; } = new PackageManager();
        public string PackageName => Device.Current.PackageName;

        public Java.IO.File FilesDir
        {
            get { return new Java.IO.File(Directory.CreateDirectory(Path.Combine(Device.Current.DataDir, "files")).FullName); }
        }

        /// <summary>
        /// The mode is ignored, and each call reads the file afresh into a new object, where
        /// Android hands out one shared instance per name and keeps an XML file.
        /// </summary>
        public ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return new SharedPreferences(Path.Combine(Device.Current.DataDir, "shared_prefs", name));
        }

        public Drawable GetDrawable(int id) => Resources.GetDrawable(id);

        public int GetColor(int id) => Device.Current.Table.Color(id);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(Context packageContext, Type type) { Component = type; }

        public Intent(string action) { Action = action; }

        internal Type Component { get; }
        internal string Action { get; }
        internal Android.Net.Uri Data { get; private set; }

        public Intent PutExtra(string name, long value) { extras[name] = value; return this; }

        public Intent PutExtra(string name, string value) { extras[name] = value; return this; }

        public long GetLongExtra(string name, long defaultValue)
        {
            return extras.TryGetValue(name, out var value) && value is long number ? number : defaultValue;
        }

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var value) ? value as string : null;

        public Intent SetData(Android.Net.Uri data) { Data = data; return this; }
    }

    public interface IDialogInterface { }

    public interface IDialogInterfaceOnClickListener
    {
        void OnClick(IDialogInterface dialog, int which);
    }

    public enum FileCreationMode { Private = 0 }

    public interface ISharedPreferences : IDisposable
    {
        int GetInt(string key, int defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor : IDisposable
    {
        ISharedPreferencesEditor PutInt(string key, int value);
        bool Commit();
    }

    /// <summary>Keeps its values in a file under the data folder, one "key=value" a line.</summary>
    internal class SharedPreferences : Java.Lang.Object, ISharedPreferences, ISharedPreferencesEditor
    {
        private readonly string file;
        private readonly Dictionary<string, int> values;

        public SharedPreferences(string file)
        {
            this.file = file;
            values = File.Exists(file)
                ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
                : new Dictionary<string, int>();
        }

        public int GetInt(string key, int defValue) => values.TryGetValue(key, out var value) ? value : defValue;

        /// <summary>
        /// The editor is the preferences object itself, so PutInt changes what GetInt returns
        /// before Commit, unlike Android, whose editor holds changes until commit or apply.
        /// </summary>
        public ISharedPreferencesEditor Edit() => this;

        public ISharedPreferencesEditor PutInt(string key, int value) { values[key] = value; return this; }

        public bool Commit()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
            return true;
        }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }

    [Flags]
    public enum PackageInfoFlags { None = 0 }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }
        public int VersionCode { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            // An unknown package throws InvalidOperationException here, where Android throws
            // PackageManager.NameNotFoundException.
            if (packageName != Device.Current.PackageName)
                throw new InvalidOperationException("NameNotFoundException: " + packageName);
            return new PackageInfo { PackageName = packageName, VersionCode = Device.Current.VersionCode };
        }
    }
}

namespace Android.Content.Res
{
    [Flags]
    public enum ScreenLayout { SizeSmall = 1, SizeNormal = 2, SizeLarge = 3, SizeXlarge = 4, SizeMask = 15 }

    public class Configuration : Java.Lang.Object
    {
        /// <summary>
        /// Fixed at normal size, whatever the screen; Android reports the device's own layout.
        /// </summary>
        public ScreenLayout ScreenLayout => ScreenLayout.SizeNormal;
    }

    public class Resources : Java.Lang.Object
    {
        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message) { }
        }

        public Configuration Configuration { get; } = new Configuration();

        public Drawable GetDrawable(int id)
        {
            string name = Device.Current.Table.Name("drawable", id);
            string dir = Path.Combine(Device.Current.AppDir, "Resources", "drawable");
            if (!Directory.Exists(dir) || Directory.GetFiles(dir, name + ".*").Length == 0)
                throw new NotFoundException("Resources/drawable/" + name);
            return new Drawable(name);
        }

        public Android.Graphics.Color GetColor(int id) => new Android.Graphics.Color(Device.Current.Table.Color(id));

        public float GetDimension(int id) => Device.Current.Table.Dimension(id);
    }

    public class AssetManager : Java.Lang.Object
    {
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Device.Current.AppDir, "Assets", fileName));
    }
}
