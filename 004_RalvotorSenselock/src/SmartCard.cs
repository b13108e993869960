/*
 * Wraps a native smart-card device library through P/Invoke so managed code can open a device, run
 * a named module stored on the card with caller-supplied buffers, and release it. One
 * SmartCardInfo context object lives for the life of each instance and is handed to every native
 * call, so whatever the open call writes into it is what execute and close later see. Callers are
 * expected to call Open, then Execute as often as needed, then Close or Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralvotor.Senselock
{
	public class SmartCard : IDisposable
	{
		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleSign(ref SmartCardInfo EleDeviceContext, byte[] pucSerial, byte[] pcModuleName, byte[] pucModuleContent, int ulModuleSize, byte[] pPkgBuffer, int ulPkgBufferLen, ref int pulActualPkgLen);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleUpdate(ref SmartCardInfo EleDeviceContext, byte[] pucPkgContent, int ulPkgLen);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleChangePin(ref SmartCardInfo EleDeviceContext, byte[] pucOldPin, byte[] pucNewPin);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleReadModule(ref SmartCardInfo EleDeviceContext, byte[] pcModuleName, byte[] pucModuleBuffer, int ulModuleBufferLen, ref int pulActuralModuleLen);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleChangeModuleName(ref SmartCardInfo EleDeviceContext, byte[] pcOldModuleName, byte[] pcNewModuleName);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleGetFirstModuleName(ref SmartCardInfo EleDeviceContext, byte[] pcModuleNameBuffer, int ulModuleNameBufferLen, ref int pulModuleNameLen, ref int pulIndex);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleNextModuleName(ref SmartCardInfo EleDeviceContext, byte[] pcModuleNameBuffer, int ulModuleNameBufferLen, ref int pulModuleNameLen, ref int pulIndex);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleOpenFirstDevice(byte[] DeviceNumber, byte[] Desc, byte[] SerialNumber, int ShareMode, [In][Out] SmartCardInfo EleDeviceContext);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleVerifyPin(ref SmartCardInfo EleDeviceContext, byte[] Pin);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleWriteModule(ref SmartCardInfo EleDeviceContext, string ModuleName, byte[] ModuleContent, int ModuleContentLen, ref int ActualWrittenLen);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleExecute(SmartCardInfo EleDeviceContext, string ModuleName, byte[] Input, int InputLen, byte[] Output, int OutputLen, ref int ActualOutputLen);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleClose([In][Out] SmartCardInfo EleDeviceContext);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern int EleGetLastError();

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleOpenNextDevice(ref SmartCardInfo EleDeviceContext);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleControl(ref SmartCardInfo EleDeviceContext, int ulCtrlCode, byte[] pucInput, int ulInputLen, byte[] pucOutput, int ulOutputLen, ref int pulActualLen);

		[DllImport("elitee.dll", CallingConvention = CallingConvention.StdCall)]
		private static extern bool EleGetVersion(ref Version pEleLibVersionInfo);

		/// <summary>
		/// Managed mirror of the native device context, laid out field by field in declaration
		/// order; being a class, it is marshaled by reference, so the native side reads and writes
		/// one shared record.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		private class SmartCardInfo
		{
			/// <summary>
			/// The first field carries the marshaled size of the whole record, computed once when
			/// the object is created.
			/// </summary>
			public int Size = Marshal.SizeOf(typeof(SmartCardInfo));

			public int Finger;

			public int Mask;

			/// <summary>
			/// Each of the three byte arrays is marshaled inline as exactly 8 bytes inside the
			/// record.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] DevNumber;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] Desp;

			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
			public byte[] SerialNumber;

			public int ShareMode;

			public int Index;

			public int DriverMode;

			public int Device;

			public int Mutex;
		}

		/// <summary>
		/// The single context for this instance: Open fills it in, and Execute and Close reuse it.
		/// </summary>
		private SmartCardInfo info = new SmartCardInfo();

		public void Open()
		{
			// No device number, description or serial number is passed, with share mode 1. On
			// failure a bare Exception is thrown without reading the native error code.
			if (!SmartCard.EleOpenFirstDevice(null, null, null, 1, this.info))
			{
				throw new Exception();
			}
		}

		public virtual int Execute(string module, byte[] inputBuffer, byte[] outputBuffer)
		{
			// The native call overwrites this with the number of bytes it actually produced; for
			// example, with a 64-byte outputBuffer and a module that writes 10 bytes, Execute
			// returns 10.
			int result = -1;
			// Both lengths come from the arrays themselves, so a null buffer raises
			// NullReferenceException before the native call is made.
			if (!SmartCard.EleExecute(this.info, module, inputBuffer, inputBuffer.Length, outputBuffer, outputBuffer.Length, ref result))
			{
				// ThrowExceptionForHR throws only for negative codes, so a zero or positive error
				// code is thrown as a COMException carrying it.
				int error = SmartCard.EleGetLastError();
				Marshal.ThrowExceptionForHR(error);
				throw new COMException(null, error);
			}
			return result;
		}

		public void Close()
		{
			// The native result is discarded, so Close never reports a failure to the caller.
			SmartCard.EleClose(this.info);
		}

		/// <summary>
		/// Lets a using block release the device by delegating to Close.
		/// </summary>
		public void Dispose() { this.Close(); }
	}
}
