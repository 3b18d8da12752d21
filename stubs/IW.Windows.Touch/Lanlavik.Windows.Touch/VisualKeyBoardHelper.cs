// Stands in for the touch assembly's on-screen keyboard helper (Lanlavik.Windows.Touch.VisualKeyBoardHelper.Minimize):
// puts away the system's touch keyboard (the Windows input panel, window class IPTip_Main_Window) when it is shown;
// where there is no such window (no touch keyboard, or not Windows) it does nothing.
using System;
using System.Runtime.InteropServices;

namespace Lanlavik.Windows.Touch
{
    public static class VisualKeyBoardHelper
    {
        private const uint WM_SYSCOMMAND = 0x0112;
        private const int SC_CLOSE = 0xF060;

        public static void Minimize()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            IntPtr clavier = FindWindow("IPTip_Main_Window", null);
            if (clavier != IntPtr.Zero)
            {
                PostMessage(clavier, WM_SYSCOMMAND, new IntPtr(SC_CLOSE), IntPtr.Zero);
            }
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }
}
