/*
 * Holds process-wide state shared between forms. SharedFlags keeps integer flags as static fields,
 * and StrtButtonLabels keeps fixed display texts for durations plus a version string.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Controls.Primitives;

namespace PodControl
{
    public class SharedFlags
    {
        /// <summary>
        /// Has no initializer, so like the other two fields it starts at 0. FloatAllForm writes 1
        /// to AllReset or AllFloating and reads ActiveFloats.
        /// </summary>
        public static int AllReset;
        public static int AllFloating = 0;
        public static int ActiveFloats = 0;
    }

    internal static class StrtButtonLabels
    {
        public const String Min30  = "30 Minutes";
        public const String Min45  = "45 Minutes";
        public const String Min60  = "60 Minutes";
        public const String Min75  = "1.25 Hours";
        public const String Min90  = "1.50 Hours";
        public const String Min105 = "1.75 Hours";
        public const String Min120 = "2.00 Hours";
        public const String Min150 = "2.50 Hours";
        public const String Min180 = "3.00 Hours";
        public const String Min270 = "4.50 Hours";
        public const String ThisVer = "Ver 0.9.4";
    }
}
