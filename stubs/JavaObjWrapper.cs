// Stand-in for the plugin's JNI bridge (Google.Developers.JavaObjWrapper and the Gms API types):
// there is no JVM, so a Java object is a class name, its arguments and a pointer handed out here.
using System;

namespace Google.Developers
{
    public class JavaObjWrapper
    {
        static long lastPointer;

        public IntPtr pointer;
        public string javaClass;
        public object[] arguments;

        public JavaObjWrapper()
        {
        }

        public JavaObjWrapper(IntPtr ptr)
        {
            pointer = ptr;
        }

        protected void CreateInstance(string className, object[] args)
        {
            javaClass = className;
            arguments = args;
            pointer = new IntPtr(++lastPointer);
        }
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Result
    {
    }

    public class GoogleApiClient
    {
    }
}
