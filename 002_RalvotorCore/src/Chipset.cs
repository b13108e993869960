/*
 * Base IChipset implementation whose device operations do nothing: Initialize, Connect, both
 * Download overloads, Format, Boot, Config, Reset, Stop and Dispose are empty, and both Read
 * overloads return 0. Subclasses supply real behaviour by overriding them. The constructor creates
 * a new Cpu, Flash and Port, so those properties start non-null. Uninitialize differs from the
 * rest only in that it calls Dispose.
 */
using System;
using System.IO;

namespace Ralvotor.Core
{
    public class Chipset : IChipset, IDisposable
    {
        private DataTransferEventHandler dataTransferHandler;

        public Chipset()
        {
            this.Cpu = new Cpu();
            this.Flash = new Flash();
            // Port here is the library's base Port, whose Read returns 0 and whose Write does
            // nothing until replaced or overridden.
            this.Port = new Port();
        }

        public virtual Object Id { get; set; }
        public virtual Cpu Cpu { get; set; }
        public virtual Flash Flash { get; set; }
        public virtual IPort Port { get; set; }

        public virtual void Initialize()
        {
        }

        public virtual void Connect()
        {
        }

        public event DataTransferEventHandler DataTransfer;

        public virtual void Download(Byte[] FDLData, Int32 address, Int32 FlashSA, Int32 FlashSize)
        {
        }

        public virtual void Download(Stream Stream, Int32 address)
        {
        }

        public virtual void Format(Int32 FlashSA, Int32 FlashSize)
        {
        }

        public virtual void Boot()
        {
        }

        public virtual void Config()
        {
        }

        /// <summary>
        /// Callers receive 0, meaning no bytes were read, unless a subclass overrides this.
        /// </summary>
        public virtual Int32 Read(Int32 address, Byte[] Buffer, Int32 offset, Int32 count)
        {
            return 0;
        }

        public virtual Int32 Read(Int32 address, Stream Stream, Int32 count)
        {
            return 0;
        }

        public virtual void Reset()
        {
        }

        public virtual void Stop()
        {
        }

        /// <summary>
        /// Uninitialize only delegates, so overriding Dispose also changes what Uninitialize does.
        /// </summary>
        public virtual void Uninitialize()
        {
            Dispose();
        }

        public virtual void Dispose()
        {
        }

        public virtual Address Address
        {
            get;
            set;
        }

        public virtual String FDL
        {
            get;
            set;
        }

        public virtual String FDL2
        {
            get;
            set;
        }

        public virtual Int32 FDL2Address
        {
            get;
            set;
        }
    }
}
