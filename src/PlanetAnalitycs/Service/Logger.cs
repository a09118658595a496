/*
 * Reports exception chains by walking InnerException from the outer exception inward. It either
 * writes each level to debug output or collects each level as a string.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace GalteTec.Service
{
    public static class Logger
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DebugOutputTextError(Exception exception)
        {
            var tmpe = exception;
            // A do-while body runs once even for a null exception, writing a line with an empty
            // message and stack trace.
            do
            {
                Debug.WriteLine($"{tmpe?.Message}{Environment.NewLine}" +
                                $"Stack Trace: {tmpe?.StackTrace}");
                tmpe = tmpe?.InnerException;
            }
            while (tmpe != null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]

        public static void FillListStringErrors(ICollection<string> list, Exception e, int level)
        {
            if (e == null)
                return;

            if (list == null)
                list = new List<string>();

            // Each entry starts with its nesting level. Called with level 0, the outer exception
            // is tagged 0, its inner exception 1, and so on, because ++level passes level+1 down.
            list.Add($"{level}{Environment.NewLine}{e.Message}{Environment.NewLine}{e.StackTrace}" +
                     $"{Environment.NewLine}{Environment.NewLine}");

            FillListStringErrors(list, e.InnerException, ++level);
        }
    }
}
