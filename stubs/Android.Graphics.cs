// Stand-in for the Android framework (Mono.Android): Android.Graphics as far as the app calls it.
namespace Android.Graphics
{
    public struct Color
    {
        private readonly uint argb;

        public Color(int argb) { this.argb = unchecked((uint)argb); }

        public Color(int r, int g, int b, int a) { argb = (uint)((a & 255) << 24 | (r & 255) << 16 | (g & 255) << 8 | (b & 255)); }

        public byte A => (byte)(argb >> 24);
        public byte R => (byte)(argb >> 16);
        public byte G => (byte)(argb >> 8);
        public byte B => (byte)argb;

        public static Color White => new Color(unchecked((int)0xFFFFFFFF));

        public override string ToString() => $"#{argb:X8}";
    }

    public class Bitmap : Java.Lang.Object { }

    public class Paint : Java.Lang.Object { }
}

namespace Android.Graphics.Drawables
{
    /// <summary>Renders nothing; it knows the name of the resource or asset it came from.</summary>
    public class Drawable : Java.Lang.Object
    {
        internal Drawable(string name) { Name = name; }

        internal string Name { get; }
    }
}

namespace Core
{
    using Android.Content.Res;
    using Android.Graphics.Drawables;

    /// <summary>
    /// Stand-in for the SVG renderer: it opens the asset, so a missing one fails as it would, and
    /// returns a Drawable that names it. Nothing is parsed or drawn.
    /// </summary>
    public static class SvgDrawable
    {
        public static Drawable FromAsset(AssetManager assets, string name)
        {
            using (assets.Open(name)) { }
            return new Drawable(name);
        }
    }
}
