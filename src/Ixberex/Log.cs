using System;

namespace Ixberex
{
    /// <summary>
    /// Console logger: i info, w warning, e error. A message with no args is printed as is.
    /// </summary>
    public static class Log
    {
        public static void i(object msg)
        {
            Write("[I] ", msg);
        }

        public static void i(string msg, params object[] args)
        {
            Write("[I] ", Format(msg, args));
        }

        public static void w(object msg)
        {
            Write("[W] ", msg);
        }

        public static void e(object msg)
        {
            Write("[E] ", msg);
        }

        public static void e(string msg, params object[] args)
        {
            Write("[E] ", Format(msg, args));
        }

        private static string Format(string msg, object[] args)
        {
            return args == null || args.Length == 0 ? msg : string.Format(msg, args);
        }

        private static void Write(string level, object msg)
        {
            Console.WriteLine(level + msg);
        }
    }
}
