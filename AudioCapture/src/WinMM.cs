using System;
using System.Runtime.InteropServices;
using System.Text;

namespace AudioCapture
{
    /// <summary>
    /// The Windows multimedia (MCI) command interface, which plays and records the MediaFile device.
    /// </summary>
    static class WinMM
    {
        [DllImport("winmm.dll")]
        public static extern int mciSendString(string command, StringBuilder returnString, int returnLength, IntPtr callback);
    }
}
