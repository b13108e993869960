/*
 * Groups a chipset's processor, flash, port, address and loader settings with calls to initialize,
 * connect, download, format, boot, configure, read, reset, stop and uninitialize it. Transfer
 * progress is reported through the DataTransfer event. Dispose comes from IDisposable.
 */
using System;
using System.IO;

namespace Ralvotor.Core
{
	public interface IChipset : IDisposable
	{
		object Id { get; set; }
		Cpu Cpu { get; set; }
		Flash Flash { get; set; }
		IPort Port { get; set; }
		
		void Initialize();
		void Connect();
		
		event DataTransferEventHandler DataTransfer;
		
		void Download(byte[] sFileData, int size, int nINC, int mode);
		void Download(Stream stream, int address);
		void Format(int address, int length);
		void Boot();
		void Config();
		
		/// <summary>
		/// Both overloads return an int and take a device address, one filling a byte array range
		/// and one a stream.
		/// </summary>
		int Read(int address, byte[] buffer, int offset, int length);
		int Read(int address, Stream stream, int length);
		
		void Reset();
		void Stop();
		void Uninitialize();
		
		Address Address { get; set; }
		string FDL { get; set; }
		string FDL2 { get; set; }
		int FDL2Address { get; set; }
	}
}
