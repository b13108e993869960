/*
 * Declares a COM channel interface reached through IUnknown vtable calls, so member order must
 * match the native slot order. Read and Write move bytes through unmanaged buffers sized by
 * bufferSize.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Ralvotor.IO.Ports;

namespace Ralvotor.SpreadTrum.Interop
{
    [Guid("9D122AD5-F0CF-45ab-87A8-E7D71162AFDB")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    internal interface ICommunicationChannel
    {
        void SetReceiver(int hWnd, [In] bool bUnicode, [In] int msg);

        void GetReceiver(ref int hWnd, ref bool bUnicode, ref int msg);

        void Open([In] SerialPortInfo portInfo);

        void Close();

        void Clear();

        int Read([In] IntPtr buffer, [In] int bufferSize);

        int Write(IntPtr buffer, [In] int bufferSize);

        void FreeMem([In] IntPtr memory);

        /// <summary>
        /// The type name travels as a BSTR and value as a VARIANT by reference.
        /// </summary>
        void GetProperty([In] int index, [MarshalAs(UnmanagedType.BStr)] [In] string type, ref object value);

        void PutProperty(int index, [MarshalAs(UnmanagedType.BStr)] [In] string type, ref object value);
    }
}
