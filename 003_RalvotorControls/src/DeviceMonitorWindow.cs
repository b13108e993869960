/*
 * The other half of DeviceMonitor: a message-only NativeWindow receives WM_DEVICECHANGE, and a port
 * plugged in or out starts the worker with the port's name and the change, whose completion raises
 * DeviceChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralvotor.Controls
{
    public partial class DeviceMonitor
    {
        private const int WM_DEVICECHANGE = 0x0219;

        private const int DBT_DEVTYP_PORT = 3;

        private MessageWindow window;

        private void OnWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DeviceChanged?.Invoke(this, (DeviceChangedEventArgs)e.Result);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    window.DestroyHandle();
                }
                catch (InvalidCastException)
                {
                    // Mono's X11 driver destroys only a Control's window; there the handle is let go.
                    window.ReleaseHandle();
                }
            }
            base.Dispose(disposing);
        }

        private class MessageWindow : NativeWindow
        {
            private DeviceMonitor monitor;

            public MessageWindow(DeviceMonitor monitor)
            {
                this.monitor = monitor;
                CreateHandle(new CreateParams { Caption = "" });
            }

            protected override void WndProc(ref Message m)
            {
                int change = m.WParam.ToInt32();
                if (m.Msg == WM_DEVICECHANGE && (change == (int)DeviceChangeType.PlugIn || change == (int)DeviceChangeType.PlugOut))
                {
                    DeviceBroadcastHeader header = (DeviceBroadcastHeader)Marshal.PtrToStructure(m.LParam, typeof(DeviceBroadcastHeader));
                    if (header.Type == DBT_DEVTYP_PORT)
                    {
                        DeviceBroadcastPort port = (DeviceBroadcastPort)Marshal.PtrToStructure(m.LParam, typeof(DeviceBroadcastPort));
                        monitor.worker.RunWorkerAsync(new DeviceChangedEventArgs { DeviceName = port.Name, Type = (DeviceChangeType)change });
                        return;
                    }
                }
                base.WndProc(ref m);
            }
        }
    }
}
