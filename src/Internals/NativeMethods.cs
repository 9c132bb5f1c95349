using System;
using System.Runtime.InteropServices;

namespace libmpv.Internals
{
    /// <summary>
    /// user32 calls for the native video window. Windows only.
    /// </summary>
    internal static class NativeMethods
    {
        [Flags]
        internal enum ExtendedWindowStyles : uint
        {
            WS_EX_TRANSPARENT = 0x00000020
        }

        [Flags]
        internal enum WindowStyles : uint
        {
            WS_CLIPSIBLINGS = 0x04000000,
            WS_VISIBLE = 0x10000000,
            WS_CHILD = 0x40000000
        }

        [DllImport("user32.dll", EntryPoint = "CreateWindowExW", CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern IntPtr CreateWindowEx(ExtendedWindowStyles exStyle, string className, string windowName,
            WindowStyles style, int x, int y, int width, int height, IntPtr parent, IntPtr menu, IntPtr instance, IntPtr param);

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        internal static extern bool DestroyWindow(IntPtr hwnd);
    }
}
