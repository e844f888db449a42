using System;
using System.Runtime.InteropServices;

namespace MediaStorm
{
    class DWMApi
    {
        /// <summary>
        /// Frame widths, in pixels, that the desktop compositor extends into the client area.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Margins
        {
            public int Left;
            public int Right;
            public int Top;
            public int Bottom;
        }

        /// <summary>
        /// Entry points into the Windows desktop compositor.
        /// </summary>
        [DllImport("dwmapi.dll")]
        public static extern int DwmExtendFrameIntoClientArea(IntPtr hWnd, ref Margins pMarInset);

        [DllImport("dwmapi.dll")]
        public static extern int DwmIsCompositionEnabled(ref bool pfEnabled);
    }
}
