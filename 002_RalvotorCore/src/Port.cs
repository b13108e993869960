/*
 * Base IPort implementation holding a name, a baud rate and a port type. Open, Write and Dispose
 * do nothing, and Read returns 0, until a subclass overrides them.
 */
using System;

namespace Ralvotor.Core
{
    public class Port : IPort, IDisposable
    {
        public virtual String Name { get; set; }
        public virtual Int32 BaudRate { get; set; }
        public virtual PortType Type { get; set; }

        public virtual void Open()
        {
        }

        public virtual void Close()
        {
            // Close only delegates, so an override of Dispose also changes Close.
            Dispose();
        }

        public virtual Int32 Read(Byte[] buffer, Int32 offset, Int32 count)
        {
            return 0;
        }

        public virtual void Write(Byte[] buffer, Int32 offset, Int32 count)
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
