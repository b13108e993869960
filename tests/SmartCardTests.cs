/*
 * Checks how SmartCard fails when no key is present. Open throws, Execute throws the exception
 * mapped from the no-device code or a COMException for an empty module name, and Close returns
 * normally.
 */
using System;
using System.Runtime.InteropServices;
using Ralvotor.Senselock;
using Xunit;

namespace Ralvotor.Tests
{
    public class SmartCardTests
    {
        // The stand-in's "no device" code, HRESULT_FROM_WIN32(ERROR_DEV_NOT_EXIST).
        private const int NoDevice = unchecked((int)0x80070037);

        [Fact]
        public void WithoutAKeyOpenAndExecuteFailAndCloseDoesNot()
        {
            using (SmartCard card = new SmartCard())
            {
                // Throws needs exactly Exception; a subclass would fail.
                Assert.Throws<Exception>(() => card.Open());
                // The expected type and message come from the runtime's mapping of the code, so
                // neither is written out here.
                Exception expected = Marshal.GetExceptionForHR(NoDevice);
                Exception thrown = Assert.Throws(expected.GetType(), () => card.Execute("check", new byte[] { 1 }, new byte[8]));
                Assert.Equal(expected.Message, thrown.Message);
                COMException invalid = Assert.Throws<COMException>(() => card.Execute("", new byte[] { 1 }, new byte[8]));
                Assert.Equal(87, invalid.ErrorCode);
                card.Close();
            }
        }
    }
}
