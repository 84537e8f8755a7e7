/*
 * Wraps Unity logging behind one switch, _enablePrint, which starts off, so every log, warning,
 * error and timing line stays silent until it is set. StartDebug/EndDebug keep one Stopwatch per
 * name in a shared dictionary, while StartTimer/EndTimer/Print1 share a single Stopwatch.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace XTool
{
    /// <summary>
    /// 调试输出：只有 _enablePrint 打开时才通过 UnityEngine.Debug 打印；StartDebug/EndDebug 按名字计时，StartTimer/EndTimer 为单个计时器
    /// </summary>
    public static class XDebug
    {
        public static bool _enablePrint = false;

        private static Dictionary<string, Stopwatch> debugWatchs = new Dictionary<string, Stopwatch>();
        private static Stopwatch timer = new Stopwatch();

        public static void Log(object message)
        {
            if (_enablePrint)
            {
                UnityEngine.Debug.Log(message);
            }
        }

        /// <summary>
        /// "文字".Log() 的写法
        /// </summary>
        public static void Log(this string message)
        {
            Log((object)message);
        }

        public static void LogWarning(object message)
        {
            if (_enablePrint)
            {
                UnityEngine.Debug.LogWarning(message);
            }
        }

        public static void LogError(object message)
        {
            if (_enablePrint)
            {
                UnityEngine.Debug.LogError(message);
            }
        }

        /// <summary>
        /// 对象为空时报错
        /// </summary>
        public static void Assert(object obj)
        {
            // The second test catches destroyed Unity objects, whose overloaded == reports them
            // equal to null though the reference is not.
            if (obj == null || (obj is UnityEngine.Object && (UnityEngine.Object)obj == null))
            {
                // Goes through LogError, so this report is also silenced when _enablePrint is off.
                LogError("XDebug.Assert: object is null");
            }
        }

        public static void StartDebug(string name)
        {
            // Starting the same name again replaces the old watch, so its count restarts from
            // zero.
            debugWatchs[name] = Stopwatch.StartNew();
        }

        /// <summary>
        /// 打印 StartDebug(name) 以来的毫秒数
        /// </summary>
        public static void EndDebug(string name)
        {
            Stopwatch watch;
            // An EndDebug with no matching StartDebug prints nothing; the entry is kept, so a
            // repeated EndDebug prints the same stopped time.
            if (debugWatchs.TryGetValue(name, out watch))
            {
                watch.Stop();
                Log(name + " : " + watch.ElapsedMilliseconds + "ms");
            }
        }

        public static void StartTimer()
        {
            // Reset comes first, so every run starts from zero instead of adding to the last one.
            timer.Reset();
            timer.Start();
        }

        public static void EndTimer()
        {
            timer.Stop();
            Print1();
        }

        /// <summary>
        /// 打印计时器当前的毫秒数
        /// </summary>
        public static void Print1()
        {
            Log("Timer : " + timer.ElapsedMilliseconds + "ms");
        }
    }
}
