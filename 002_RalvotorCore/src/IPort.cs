/*
 * Serial or USB link with a name, baud rate and type that opens, closes, and moves byte ranges.
 */
using System;

namespace Ralvotor.Core
{
	public interface IPort : IDisposable
	{
		string Name { get; set; }
		int BaudRate { get; set; }
		PortType Type { get; set; }
		
		void Open();
		void Close();
		
		int Read(byte[] buffer, int index, int length);
		void Write(byte[] buffer, int index, int length);
	}
}
