/*
 * Sends port and volume broadcasts to a live DeviceMonitor. It pumps messages until two reports
 * arrive or ten seconds pass, then checks that only the port changes were reported, in order.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using Ralvotor.Controls;
using Xunit;

namespace Ralvotor.Tests
{
    public class DeviceMonitorTests
    {
        [Fact]
        public void ReportsPortsPluggedInAndOutAndIgnoresOtherDevices()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            List<string> reports = new List<string>();
            Queue<Action> broadcasts = new Queue<Action>();
            // Type 2 is a volume, not a port.
            broadcasts.Enqueue(() => { DeviceBroadcaster.Send("D:", DeviceChangeType.PlugIn, 2); DeviceBroadcaster.Send("COM7", DeviceChangeType.PlugIn); });
            broadcasts.Enqueue(() => DeviceBroadcaster.Send("COM7", DeviceChangeType.PlugOut));
            using (DeviceMonitor monitor = new DeviceMonitor())
            {
                monitor.DeviceChanged += (sender, e) => reports.Add(e.DeviceName + " " + e.Type);
                // Each pass pumps queued messages with DoEvents. The loop ends at two reports or
                // at the ten-second deadline.
                for (DateTime end = DateTime.Now.AddSeconds(10); reports.Count < 2 && DateTime.Now < end; Application.DoEvents())
                {
                    // A batch is sent only after the previous one has been reported. The first
                    // goes at 0 reports with 2 queued, and the second at 1 report with 1 queued.
                    if (broadcasts.Count > 0 && reports.Count == 2 - broadcasts.Count)
                    {
                        broadcasts.Dequeue()();
                    }
                }
            }
            // The volume broadcast yields no report, so exactly these two entries are expected.
            Assert.Equal(new[] { "COM7 PlugIn", "COM7 PlugOut" }, reports);
        }
    }
}
