/*
 * Checks that a new Chipset already has its parts. Counting subclasses also check that
 * Chipset.Uninitialize and Port.Close each reach the overridable Dispose exactly once.
 */
using Ralvotor.Core;
using Xunit;

namespace Ralvotor.Tests
{
    public class ChipsetTests
    {
        /// <summary>
        /// Dispose here only counts its calls and releases nothing, so the test can see whether
        /// Uninitialize reached it.
        /// </summary>
        private class CountingChipset : Chipset
        {
            public int Disposed;

            public override void Dispose()
            {
                Disposed++;
            }
        }

        private class CountingPort : Port
        {
            public int Disposed;

            public override void Dispose()
            {
                Disposed++;
            }
        }

        [Fact]
        public void ChipsetStartsWithPartsAndUninitializeReachesDispose()
        {
            CountingChipset chipset = new CountingChipset { Address = new Address { Description = "SC6530" } };
            Assert.NotNull(chipset.Cpu);
            Assert.NotNull(chipset.Flash);
            // IsType needs the exact type Port; a subclass would fail.
            Assert.IsType<Port>(chipset.Port);
            // Address.ToString gives back the Description set at construction.
            Assert.Equal("SC6530", chipset.Address.ToString());
            chipset.Uninitialize();
            Assert.Equal(1, chipset.Disposed);
        }

        [Fact]
        public void PortCloseReachesDispose()
        {
            CountingPort port = new CountingPort();
            port.Close();
            Assert.Equal(1, port.Disposed);
        }
    }
}
