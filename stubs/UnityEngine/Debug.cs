// Stand-in for the Unity engine (UnityEngine.dll): log messages go to the console (messages to
// standard output, warnings and errors to standard error) and to Application.logMessageReceived.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        static readonly object _g_lock = new object();

        public static void Log(object message) { _write(LogType.Log, _text(message), null); }

        public static void LogWarning(object message) { _write(LogType.Warning, _text(message), null); }

        public static void LogError(object message) { _write(LogType.Error, _text(message), null); }
        public static void LogErrorFormat(string format, params object[] args) { _write(LogType.Error, string.Format(format, args), null); }

        public static void LogException(Exception exception)
        {
            _write(LogType.Exception, exception.GetType().Name + ": " + exception.Message, exception.ToString());
        }

        static string _text(object _message)
        {
            return null == _message ? "Null" : _message.ToString();
        }

        static void _write(LogType _type, string _message, string _stackTrace)
        {
            lock (_g_lock)
            {
                if (_type == LogType.Log)
                    Console.Out.WriteLine(_message);
                else
                    Console.Error.WriteLine((_type == LogType.Warning ? "Warning: " : _type == LogType.Exception ? "" : "Error: ")
                                            + (_type == LogType.Exception ? _stackTrace : _message));
            }
            // As in Unity, logMessageReceived hears only the main thread's messages.
            if (Application._hasLogListeners && EngineLoop._isMainThread)
                Application._sendLog(_message, _stackTrace ?? new System.Diagnostics.StackTrace(2, true).ToString(), _type);
        }
    }
}
