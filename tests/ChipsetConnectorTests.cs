/*
 * Tests ChipsetConnector's Open and Close in two cases. The first uses a pair of linked
 * pseudo-terminals made by socat. The second uses a device path that doesn't exist.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Ralvotor.Core;
using Xunit;

namespace Ralvotor.Tests
{
    public class ChipsetConnectorTests
    {
        [Fact]
        public void OpenAndCloseThroughThePseudoTerminal()
        {
            // The process id keeps the link names of concurrent test runs apart. socat links one
            // terminal end at device and the other at line, and the connector opens line.
            string device = Path.Combine(Path.GetTempPath(), "ralvotor-device-" + Process.GetCurrentProcess().Id);
            string line = Path.Combine(Path.GetTempPath(), "ralvotor-line-" + Process.GetCurrentProcess().Id);
            using (Process socat = Process.Start("socat", $"pty,raw,echo=0,link={device} pty,raw,echo=0,link={line}"))
            {
                try
                {
                    // Polls up to 50 times at 100 ms each, about five seconds, until both links
                    // exist. If they never appear, the test goes on anyway and Open fails.
                    for (int i = 0; i < 50 && !(File.Exists(device) && File.Exists(line)); i++)
                    {
                        Thread.Sleep(100);
                    }
                    ChipsetConnector connector = new ChipsetConnector(line);
                    connector.Open();
                    Assert.True(connector.IsOpen);
                    connector.Close();
                    Assert.False(connector.IsOpen);
                }
                finally
                {
                    // Runs even when an assertion fails, so socat is stopped and both links are
                    // removed.
                    socat.Kill();
                    File.Delete(device);
                    File.Delete(line);
                }
            }
        }

        [Fact]
        public void OpenOnAMissingPortThrowsIOException()
        {
            ChipsetConnector connector = new ChipsetConnector("/dev/ralvotor-missing");
            // ThrowsAny also passes on any subclass of IOException.
            Assert.ThrowsAny<IOException>(() => connector.Open());
            Assert.False(connector.IsOpen);
        }
    }
}
