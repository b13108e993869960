/*
 * Serial port settings handed to ICommunicationChannel.Open. Nothing here reads a member of it, so
 * it holds none; sequential layout keeps it marshalable.
 */
using System.Runtime.InteropServices;

namespace Ralvotor.IO.Ports
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct SerialPortInfo
    {
    }
}
