using System.IO;
using System.Linq;
using SQLite;
using StandIn;
using Xunit;

// The app keeps its data in statics (DataModul), and one device runs at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Starts the app on the example's device, as the example does.</summary>
    internal static class TestApp
    {
        public static string NewFolder() => Directory.CreateTempSubdirectory("sige-").FullName;

        public static Device Start(string dataDir = null, string appDir = null)
        {
            var device = new Device(typeof(Gefaehrdungskatalog.SplashActivity).Assembly, dataDir ?? NewFolder(), appDir);
            device.Start();
            return device;
        }

        /// <summary>Carries out the commands and returns the screen.</summary>
        public static string Run(this Device device, params string[] commands)
        {
            foreach (string command in commands)
                device.Execute(command);
            return device.Screen();
        }

        /// <summary>A copy of the installed app with another version code and, where given, SQL run on its database.</summary>
        public static string InstallCopy(int versionCode, params string[] sql)
        {
            string appDir = NewFolder(), installed = System.AppContext.BaseDirectory;
            foreach (string file in Directory.GetFiles(Path.Combine(installed, "Resources"), "*", SearchOption.AllDirectories)
                .Concat(Directory.GetFiles(Path.Combine(installed, "Assets"))))
            {
                string target = Path.Combine(appDir, Path.GetRelativePath(installed, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            File.WriteAllText(Path.Combine(appDir, "AndroidManifest.xml"), File.ReadAllText(Path.Combine(installed, "AndroidManifest.xml"))
                .Replace("android:versionCode=\"1\"", $"android:versionCode=\"{versionCode}\""));
            using (var db = new SQLiteConnection(Path.Combine(appDir, "Assets", "SiGe.db3")))
                foreach (string statement in sql)
                    db.Execute(statement);
            return appDir;
        }
    }
}
