// Plain stand-in for the device and the game's Java library, which are not rebuilt. It records
// every static call with its class, method, JNI signature and decoded arguments, prints it, and
// answers what the host set for "class.method", else 0, false or null.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public struct jvalue
    {
        public bool z;
        public int i;
        public long j;
        public float f;
        public IntPtr l;
    }

    public sealed class DeviceCall
    {
        public string Class, Method, Signature;
        public object[] Args;
        public object Result;

        public string Key { get { return Class + "." + Method; } }

        public override string ToString()
        {
            return Key + Signature + "(" + string.Join(", ", Args.Select(Show)) + ")" + (Result == null ? "" : " -> " + Show(Result));
        }

        static string Show(object a)
        {
            if (a == null) return "null";
            if (a is string s) return "\"" + s + "\"";
            if (a is Array array) return "[" + string.Join(", ", array.Cast<object>().Select(Show)) + "]";
            return Convert.ToString(a, CultureInfo.InvariantCulture);
        }
    }

    public static class AndroidJNI
    {
        public static readonly List<DeviceCall> calls = new List<DeviceCall>();

        /// <summary>The host's part: what the device answers for "class.method", as text.</summary>
        public static readonly Dictionary<string, string> answers = new Dictionary<string, string>();

        /// <summary>The local references made and not yet deleted, which the device holds for the thread.</summary>
        public static readonly HashSet<IntPtr> localRefs = new HashSet<IntPtr>();

        static readonly List<object> handles = new List<object>();

        sealed class Method
        {
            public string klass, name, signature;
        }

        static IntPtr Handle(object value)
        {
            if (value == null) return IntPtr.Zero;
            handles.Add(value);
            // A method id is not a reference; everything else handed out is a local one.
            if (!(value is Method)) localRefs.Add(new IntPtr(handles.Count));
            return new IntPtr(handles.Count);
        }

        static object Get(IntPtr handle)
        {
            long index = handle.ToInt64();
            return index > 0 && index <= handles.Count ? handles[(int)index - 1] : null;
        }

        public static int AttachCurrentThread() { return 0; }
        public static IntPtr FindClass(string name) { return Handle(name); }

        public static IntPtr GetStaticMethodID(IntPtr clazz, string name, string sig)
        {
            return Handle(new Method { klass = (string)Get(clazz), name = name, signature = sig });
        }

        public static void DeleteLocalRef(IntPtr obj) { localRefs.Remove(obj); }
        public static IntPtr NewStringUTF(string bytes) { return Handle(bytes); }
        public static IntPtr ToByteArray(byte[] array) { return Handle(array); }
        public static IntPtr ToIntArray(int[] array) { return Handle(array); }
        public static IntPtr ToObjectArray(IntPtr[] array) { return Handle(array.Select(Get).ToArray()); }
        public static byte[] FromByteArray(IntPtr array) { return Get(array) as byte[]; }

        public static void CallStaticVoidMethod(IntPtr clazz, IntPtr methodID, jvalue[] args) { Call(methodID, args); }
        public static bool CallStaticBooleanMethod(IntPtr clazz, IntPtr methodID, jvalue[] args) { return (bool)Call(methodID, args); }
        public static int CallStaticIntMethod(IntPtr clazz, IntPtr methodID, jvalue[] args) { return (int)Call(methodID, args); }
        public static float CallStaticFloatMethod(IntPtr clazz, IntPtr methodID, jvalue[] args) { return (float)Call(methodID, args); }
        public static string CallStaticStringMethod(IntPtr clazz, IntPtr methodID, jvalue[] args) { return (string)Call(methodID, args); }
        public static IntPtr CallStaticObjectMethod(IntPtr clazz, IntPtr methodID, jvalue[] args) { return Handle(Call(methodID, args)); }

        static object Call(IntPtr methodID, jvalue[] args)
        {
            var method = (Method)Get(methodID);
            string sig = method.signature;
            List<string> types = ParameterTypes(sig.Substring(1, sig.IndexOf(')') - 1));
            var call = new DeviceCall
            {
                Class = method.klass,
                Method = method.name,
                Signature = sig,
                Args = types.Select((t, k) => Decode(t, args[k])).ToArray()
            };
            answers.TryGetValue(call.Key, out string answer);
            call.Result = Answer(sig.Substring(sig.IndexOf(')') + 1), answer);
            calls.Add(call);
            Console.WriteLine("[device] " + call);
            return call.Result;
        }

        static List<string> ParameterTypes(string parameters)
        {
            var types = new List<string>();
            for (int k = 0; k < parameters.Length;)
            {
                int start = k;
                while (parameters[k] == '[') k++;
                k = parameters[k] == 'L' ? parameters.IndexOf(';', k) + 1 : k + 1;
                types.Add(parameters.Substring(start, k - start));
            }
            return types;
        }

        static object Decode(string type, jvalue v)
        {
            switch (type[0])
            {
                case 'Z': return v.z;
                case 'I': return v.i;
                case 'J': return v.j;
                case 'F': return v.f;
                default: return Get(v.l);
            }
        }

        static object Answer(string type, string answer)
        {
            switch (type[0])
            {
                case 'V': return null;
                case 'Z': return answer != null && bool.Parse(answer);
                case 'I': return answer == null ? 0 : int.Parse(answer, CultureInfo.InvariantCulture);
                case 'F': return answer == null ? 0f : float.Parse(answer, CultureInfo.InvariantCulture);
                case '[': return answer == null ? null : Encoding.UTF8.GetBytes(answer);
                default: return answer;
            }
        }
    }
}
