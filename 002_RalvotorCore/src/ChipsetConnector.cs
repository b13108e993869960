/*
 * Wraps one serial port for talking to a device. The constructor fixes the line settings, and
 * Open, Close, IsOpen and PortName pass straight through to that port. IsConnected and Version can
 * be set only inside this class. Configuration can also be set by a subclass.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.IO.Ports;
using System.Text.RegularExpressions;

namespace Ralvotor.Core
{
    public class ChipsetConnector
    {
        private SerialPort port;

        public ChipsetConnector(string portName)
        {
            // Line settings are 115200 baud, even parity, 8 data bits and one stop bit, the same
            // for every connector.
            port = new SerialPort(portName, 115200, Parity.Even, 8, StopBits.One);
            // ReadLine and WriteLine on this port use CR LF as the line terminator.
            port.NewLine = "\r\n";
            // A write that cannot finish within 100 ms throws TimeoutException.
            port.WriteTimeout = 100;
            // Reads wait up to 8 seconds before SerialPort throws TimeoutException.
            port.ReadTimeout = 8000;
        }

        public string PortName
        {
            get { return port.PortName; }
            // SerialPort rejects a name change with InvalidOperationException while the port is
            // open, so close it first.
            set { port.PortName = value; }
        }

        public bool IsOpen
        {
            get { return port.IsOpen; }
        }
        
        public bool IsConnected
        {
            get;
            private set;
        }

        public string Version
        {
            get;
            private set;
        }

        public virtual string[] Configuration
        {
            get;
            protected set;
        }

        public void Open()
        {
            port.Open();
        }

        public void Close()
        {
            port.Close();
        }

        public event ConfigEventHandler Configuring;

        private bool active = true;
        private string[] lines;
        private ConfigEventHandler configHandler;

        private static IList<string> PortNames;

        private static Regex ok;
        private static Regex gnd;
        private static Regex vcc;
        private static Regex scan;
        private static Regex total;
        private static Regex progress;
        private static Regex chip;
        private static Regex sta;
        private static Regex keyvalue;
        private static Regex yes;
        private static Regex power;
        private static Regex usb;
    }
}
