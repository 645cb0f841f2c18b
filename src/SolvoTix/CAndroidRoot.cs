/*
 * Asks Android Java code whether the device is rooted. Each static method creates an
 * AndroidJavaClass for the same Java class name and returns the bool result of one parameterless
 * static Java method. IsDeviceRooted calls one method, and the numbered CheckRootMethod calls each
 * reach a separate one.
 */
using UnityEngine;

namespace SolvoTix
{
    public class CAndroidRoot
    {
        public CAndroidRoot() { }


        public static bool IsDeviceRooted()
        {
            // Builds a new Java class wrapper on every call, and the result comes straight from
            // the Java side without further checks.
            using (AndroidJavaClass androidRootClass = new AndroidJavaClass("com.aldagames.c.d"))
            return androidRootClass.CallStatic<bool>("e");
        }

        public static bool CheckRootMethod1()
        {
            using (AndroidJavaClass androidRootClass = new AndroidJavaClass("com.aldagames.c.d"))
            return androidRootClass.CallStatic<bool>("a");
        }

        public static bool CheckRootMethod2()
        {
            using (AndroidJavaClass androidRootClass = new AndroidJavaClass("com.aldagames.c.d"))
            return androidRootClass.CallStatic<bool>("b");
        }

        public static bool CheckRootMethod3()
        {
            using (AndroidJavaClass androidRootClass = new AndroidJavaClass("com.aldagames.c.d"))
            return androidRootClass.CallStatic<bool>("c");
        }

        public static bool CheckRootMethod4()
        {
            using (AndroidJavaClass androidRootClass = new AndroidJavaClass("com.aldagames.c.d"))
            return androidRootClass.CallStatic<bool>("d");
        }
    }
}
