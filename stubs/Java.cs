// Stand-in for the Android framework (Mono.Android): the Java base types that the app calls.
namespace Java.Lang
{
    public class Object : System.IDisposable
    {
        public void Dispose() { }
    }
}

namespace Java.IO
{
    public class File : Java.Lang.Object
    {
        public File(string path) { AbsolutePath = System.IO.Path.GetFullPath(path); }

        public string AbsolutePath { get; }
    }
}
