/*
 * Defines a component that passes a value through a background worker. The constructor attaches
 * the DoWork and RunWorkerCompleted handlers, and DoWork returns its argument as the result, so
 * the completion handler receives whatever the run was started with. The private structs use
 * sequential layout so they can be marshaled to and from unmanaged memory. A separate event-args
 * class carries a device name and a change kind.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace Ralvotor.Controls
{
    public partial class DeviceMonitor : Component
    {
        private BackgroundWorker worker;

        private DeviceChangedEventHandler changedHandler;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DeviceBroadcastPort
        {
            public int Size;

            public int Type;

            public int Reserved;

            /// <summary>
            /// Marshals as an inline buffer of 14 characters, so a longer name is cut short to
            /// leave room for the terminating null.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=14)]
            public string Name;
        }

        /// <summary>
        /// Its three fields match, in the same order, the first three fields of
        /// DeviceBroadcastPort, so the start of a port record can be read through this header.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto)]
        private struct DeviceBroadcastHeader
        {
            public int Size;

            public int Type;

            public int Reserved;
        }

        public event DeviceChangedEventHandler DeviceChanged;

        /// <summary>
        /// Calls MasterBOX.Startup once, before the first instance or static member of this class
        /// is used.
        /// </summary>
        static DeviceMonitor()
        {
            MasterBOX.Startup();
        }

        public DeviceMonitor()
        {
            // DoWork runs on a thread-pool thread; RunWorkerCompleted is raised on the
            // synchronization context captured when the run starts.
            worker = new BackgroundWorker();
            worker.DoWork += OnWorkerDoWork;
            worker.RunWorkerCompleted += OnWorkerCompleted;
            window = new MessageWindow(this);
        }

        private void OnWorkerDoWork(object sender, DoWorkEventArgs e)
        {
            // For example, starting the worker with "COM3" delivers "COM3" as the completion
            // result, and a null argument gives a null result.
            e.Result = e.Argument;
        }
    }

    public class DeviceChangedEventArgs : EventArgs
    {
        private string deviceName;

        private DeviceChangeType type;

        static DeviceChangedEventArgs()
        {
            MasterBOX.Startup();
        }

        public string DeviceName
        {
            get
            {
                return deviceName;
            }
            set
            {
                deviceName = value;
            }
        }

        public DeviceChangeType Type
        {
            get
            {
                return type;
            }
            set
            {
                type = value;
            }
        }
    }
}
