using System.Collections.Generic;
using System.Diagnostics;

namespace Jalrinor.Devs
{
    /// <summary>
    /// Times a piece of code between StartTrace and StopTrace of the same name and logs the
    /// elapsed real time.
    /// </summary>
    public static class Profiler
    {
        private static readonly Dictionary<string, Stopwatch> traces = new Dictionary<string, Stopwatch>();

        public static void StartTrace(string name)
        {
            traces[name] = Stopwatch.StartNew();
        }

        public static void StopTrace(string name)
        {
            Stopwatch stopwatch = traces[name];
            traces.Remove(name);
            stopwatch.Stop();
            UnityEngine.Debug.Log(name + ": " + stopwatch.Elapsed.TotalMilliseconds + " ms");
        }
    }
}
