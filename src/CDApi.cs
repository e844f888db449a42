/*
 * Exposes the Windows multimedia MCI command-string function from winmm.dll to managed code, once
 * ignoring and once returning its result code.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace MediaStorm
{
    class CDApi
    {
        [DllImport("winmm.dll")]
        public extern static void mciSendStringA(string lpstrCommand, StringBuilder lpstrReturnString, int uReturnLength, IntPtr hwndCallback);

        [DllImport("winmm.dll")]
        public static extern int mciSendString(string strCommand, StringBuilder strReturn, int iReturnLength, IntPtr hwndCallback);
    }
}
