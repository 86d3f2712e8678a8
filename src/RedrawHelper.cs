/*
 * Switches a window's redrawing off and back on by sending WM_SETREDRAW through user32
 * SendMessage. Each BeginBulkUpdate needs a later EndBulkUpdate on the same handle, or the window
 * stops repainting.
 */
using System;
using System.Runtime.InteropServices;

internal static class RedrawHelper
{
    private const int WM_SETREDRAW = 0x000B;

    public static void BeginBulkUpdate(IntPtr handle)
    {
        WindowMessageNative.SendMessage(handle, WM_SETREDRAW, new IntPtr(0), IntPtr.Zero);
    }

    public static void EndBulkUpdate(IntPtr handle)
    {
        // A wParam of 1 turns drawing back on but does not repaint the window by itself.
        WindowMessageNative.SendMessage(handle, WM_SETREDRAW, new IntPtr(1), IntPtr.Zero);
    }

    internal static class WindowMessageNative
    {
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        internal static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);
    }
}
