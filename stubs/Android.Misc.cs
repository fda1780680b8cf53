// Stand-in for the Android framework (Mono.Android): the small types and namespaces that the app
// names (Android.Resource, Android.Runtime, Android.Net, Android.Text, Android.Util, Android.OS).
using System;
using StandIn;

namespace Android
{
    /// <summary>The framework's own resource ids (@android:id/...).</summary>
    public class Resource
    {
        public class Id
        {
            public const int Home = 16908332;
            public const int Tabcontent = 16908305;
            public const int Tabs = 16908307;
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues() { }
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string text;

        private Uri(string text) { this.text = text; }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => text;
    }
}

namespace Android.Text
{
    public static class TextUtils
    {
        public enum TruncateAt { Start, Middle, End, Marquee }
    }
}

// Namespaces that the app only names in a using directive.
namespace Android.Text.Style { internal static class Namespace { } }
namespace Android.Text.Method { internal static class Namespace { } }
namespace Android.Text.Format { internal static class Namespace { } }
namespace Android.Util { internal static class Namespace { } }

namespace Android.OS
{
    public class Bundle : Java.Lang.Object { }

    public enum BuildVersionCodes { Honeycomb = 11, Lollipop = 21, M = 23, UpsideDownCake = 34 }

    public static class Build
    {
        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.UpsideDownCake;
        }
    }

    /// <summary>Queues work on the device's one looper.</summary>
    public class Handler : Java.Lang.Object
    {
        public bool Post(Action action) => PostDelayed(action, 0);

        public bool PostDelayed(Action action, long delayMillis)
        {
            Device.Current.Post(action, delayMillis);
            return true;
        }
    }
}
