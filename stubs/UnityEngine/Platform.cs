// Stand-in for the Unity engine (UnityEngine): platform types. There is no Java here: Java objects can be made,
// and every call or field read gives the default value.
namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

    public enum SystemLanguage { English = 10, French = 14, German = 15, Italian = 21, Japanese = 22, Portuguese = 28, Spanish = 34 }

    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args) { }

        public T Call<T>(string methodName, params object[] args) { return default(T); }
        public T GetStatic<T>(string fieldName) { return default(T); }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    // This machine's hardware, in Unity's units (Mb, MHz); there is no graphics card here, so no video memory.
    // The values can be set, so that a test runs as another device.
    public static class SystemInfo
    {
        public static int systemMemorySize { get; set; } = (int)(System.GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024));
        public static int graphicsMemorySize { get; set; }
        public static int processorFrequency { get; set; } = ProcessorMHz();

        static int ProcessorMHz()
        {
            try
            {
                foreach (string line in System.IO.File.ReadLines("/proc/cpuinfo"))
                    if (line.StartsWith("cpu MHz"))
                        return (int)double.Parse(line.Substring(line.IndexOf(':') + 1), System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (System.IO.IOException) { }
            return 0;
        }
    }
}

namespace UnityEngine.Profiling
{
    // The memory counters of this process: reserved is what the runtime holds from the system, allocated what is in use.
    public static class Profiler
    {
        public static long GetTotalReservedMemoryLong() { return System.Environment.WorkingSet; }
        public static long GetTotalAllocatedMemoryLong() { return System.GC.GetTotalMemory(false); }
    }
}

namespace UnityEngine.Device
{
    public static class Application
    {
        public static RuntimePlatform platform { get { return UnityEngine.Application.platform; } }
    }
}
