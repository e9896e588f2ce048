/*
 * Declares user32 imports and message constants for reaching another instance's window, with a
 * Send helper that gives a window a string through WM_COPYDATA. The text travels as a
 * null-terminated UTF-16 string marshalled inside COPYDATASTRUCT.
 */
using System;
using System.Runtime.InteropServices;

namespace MelvoDor
{
    public static class Win32
    {
        public const Int32 WS_SHOWNORMAL = 1;

        public const Int32 WM_COPYDATA = 0x004A;
        public const Int32 WM_DESTROY = 0x0002;
        public const Int32 WM_CREATE = 0x0001;
        public const Int32 WM_QUERYENDSESSION = 0x0011;
        public const string strOrderHeader = "xrp:";
        public const int WM_PLAYFILE = 0xFFFF;
        public static IntPtr HWND_BROADCAST = new IntPtr(WM_PLAYFILE);
        [DllImport("user32")]
        public static extern int RegisterWindowMessage(string lpString);
        [DllImport("user32")]
        public static extern Int32 PostMessage(IntPtr hWnd, Int32 Msg, Int32 wParam, Int32 lParam);
        [DllImport("user32")]
        public static extern Int32 PostMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32")]
        public static extern Int32 SendMessage(IntPtr hWnd, Int32 Msg, IntPtr wParam, ref COPYDATASTRUCT lParam);
        [DllImport("user32.dll")]
        public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        public static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Hands the text to the window with WM_COPYDATA.
        /// </summary>
        public static void Send(IntPtr hWnd, IntPtr ipcStringIntPtr, string msg)
        {
            // cbData counts bytes: two per UTF-16 character plus two for the terminating null, so
            // "xrp:a" (5 characters) gives 12.
            var data = new COPYDATASTRUCT { dwData = IntPtr.Zero, cbData = (msg.Length + 1) * 2, lpData = msg };
            // SendMessage waits until the target window has handled the message, so the marshalled
            // string stays valid while it is read.
            SendMessage(hWnd, WM_COPYDATA, ipcStringIntPtr, ref data);
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct COPYDATASTRUCT
    {
        public IntPtr dwData;
        public int cbData;
        /// <summary>
        /// The string is passed as a pointer to Unicode text, which matches the
        /// two-bytes-per-character count in Send.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string lpData;
    }
}
