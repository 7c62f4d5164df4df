// Stand-in for the engine's Android Java bridge (AndroidJavaClass, AndroidJavaObject): no Java runs.
// Objects record the calls made on them; GetStatic<string> gives "CLASS.FIELD", and an activity's
// startActivity prints the intent that it gets, with its action, extras and type.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected readonly string className;
        readonly string text;
        internal readonly List<(string method, object[] args)> calls = new List<(string, object[])>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            text = args.Length > 0 ? string.Join(" ", args) : className;
        }

        public override string ToString() => text;

        public void Call(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            if (methodName == "startActivity" && args.Length == 1 && args[0] is AndroidJavaObject intent)
                PlayerLoop.Out.WriteLine($"[android] startActivity {intent.Describe()}");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add((methodName, args));
            // This returns the object itself when it is a T and default otherwise, and CallStatic
            // returns a new object of this class; in Unity both give what the Java method returns.
            return this is T self ? self : default;
        }

        string Describe() => className + string.Concat(calls.Select(c =>
            c.method == "setAction" ? $" action={c.args[0]}" :
            c.method == "putExtra" ? $" extra {c.args[0]}={c.args[1]}" :
            c.method == "setType" ? $" type={c.args[0]}" : ""));
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }

        public T GetStatic<T>(string fieldName)
        {
            string path = className + "." + fieldName;
            return typeof(T) == typeof(string) ? (T)(object)path : (T)(object)new AndroidJavaObject(path);
        }

        public T CallStatic<T>(string methodName, params object[] args) => (T)(object)new AndroidJavaObject(className, args);
    }
}
