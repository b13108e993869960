/*
 * Mirrors a native file image record for marshaling; with sequential layout, field order and types
 * fix the unmanaged layout, so reordering or retyping a field changes what native code reads.
 */
using System;
using System.Security.Cryptography;
using System.Runtime.InteropServices;

namespace Ralvotor.SpreadTrum.Interop
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
    struct BootModeFile
    {
        internal int Length;
        internal int Address;
        internal IntPtr Data;
        internal int BufferLength;
        /// <summary>
        /// Marshaled inline as a fixed 260-character buffer, not a pointer; CharSet.Auto picks the
        /// character width.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        internal string Type;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        internal string Name;
        /// <summary>
        /// Marshaled by default as a 4-byte Win32 BOOL.
        /// </summary>
        internal bool FromFile;
        internal int MaxLength;
        internal IntPtr FDLCode;
        internal IntPtr FDLCodeMapView;
        internal bool IsChanged;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        internal string Id;
    }
}
