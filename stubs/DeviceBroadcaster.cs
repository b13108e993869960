/*
 * Stand-in for Windows' device-change broadcast, which nothing sends under Mono on X11. It builds a
 * DEV_BROADCAST_PORT record for a port name in unmanaged memory and sends WM_DEVICECHANGE to every
 * NativeWindow of the process, through Mono's internal NativeWindow.window_collection and
 * XplatUI.SendMessage. It needs a display (Xvfb).
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralvotor.Controls
{
    public static class DeviceBroadcaster
    {
        private const int WM_DEVICECHANGE = 0x0219;

        public const int DBT_DEVTYP_PORT = 3;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DeviceBroadcastPort
        {
            public int Size;

            public int Type;

            public int Reserved;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 14)]
            public string Name;
        }

        public static void Send(string portName, DeviceChangeType change, int deviceType = DBT_DEVTYP_PORT)
        {
            DeviceBroadcastPort record = new DeviceBroadcastPort { Type = deviceType, Name = portName };
            record.Size = Marshal.SizeOf(record);
            IntPtr lParam = Marshal.AllocHGlobal(record.Size);
            try
            {
                Marshal.StructureToPtr(record, lParam, false);
                Type platform = typeof(NativeWindow).Assembly.GetType("System.Windows.Forms.XplatUI");
                Type msg = typeof(NativeWindow).Assembly.GetType("System.Windows.Forms.Msg");
                MethodInfo send = platform.GetMethod("SendMessage", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
                Hashtable windows = (Hashtable)typeof(NativeWindow).GetField("window_collection", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
                foreach (IntPtr handle in new ArrayList(windows.Keys))
                {
                    send.Invoke(null, new object[] { handle, Enum.ToObject(msg, WM_DEVICECHANGE), new IntPtr((int)change), lParam });
                }
            }
            finally
            {
                Marshal.FreeHGlobal(lParam);
            }
        }
    }
}
