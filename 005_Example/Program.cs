/*
 * A caller's program for the libraries: one verb per job, each taking its input from the command
 * line.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ralvotor.Controls;
using Ralvotor.Core;
using Ralvotor.Senselock;

namespace Ralvotor.Example
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // With no arguments the verb is null and falls to the usage branch. Each branch also
            // needs an exact argument count; monitor needs at least one port.
            string verb = args.Length > 0 ? args[0] : null;
            if (verb == "chipset" && args.Length == 2)
            {
                // Only the description comes from the command line. Cpu, Flash and Port are
                // reported only as set or not.
                Chipset chipset = new Chipset { Address = new Address { Description = args[1] } };
                Console.WriteLine("Address: " + chipset.Address);
                Console.WriteLine($"Cpu set: {chipset.Cpu != null}, Flash set: {chipset.Flash != null}, Port set: {chipset.Port != null}");
                // Reads 16 bytes from offset 0 into a new buffer and prints the returned value.
                Console.WriteLine("Read: " + chipset.Read(0, new byte[16], 0, 16));
                chipset.Uninitialize();
            }
            else if (verb == "connector" && args.Length == 2)
            {
                ChipsetConnector connector = new ChipsetConnector(args[1]);
                // Only IOException is caught. Any other exception escapes Main.
                try
                {
                    connector.Open();
                    Console.WriteLine($"PortName: {connector.PortName}, IsOpen: {connector.IsOpen}");
                    connector.Close();
                    Console.WriteLine("IsOpen: " + connector.IsOpen);
                }
                catch (System.IO.IOException e)
                {
                    Console.WriteLine($"{e.GetType()}: {e.Message}");
                }
            }
            else if (verb == "monitor" && args.Length > 1)
            {
                Monitor(args.Skip(1).ToArray());
            }
            else if (verb == "smartcard" && args.Length == 3)
            {
                using (SmartCard card = new SmartCard())
                {
                    // Each step goes through Run, so a failing Open still lets Execute and Close
                    // be tried, and using then disposes the card.
                    Run("Open", () => card.Open());
                    // The second argument names the module. The third is sent as UTF-8 bytes, with
                    // a 256-byte buffer for output.
                    Run("Execute", () => Console.WriteLine("Execute: " + card.Execute(args[1], Encoding.UTF8.GetBytes(args[2]), new byte[256])));
                    Run("Close", () => card.Close());
                }
            }
            else
            {
                Console.WriteLine("Verbs: chipset DESCRIPTION | connector PORT | monitor PORT... | smartcard MODULE INPUT");
                // Exit code 1 marks an unknown verb or wrong argument count. Every other path
                // returns 0, even when a step failed.
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Runs one step and swallows any exception. It prints either "done" or the exception's
        /// type, HResult and message.
        /// </summary>
        private static void Run(string step, Action action)
        {
            try
            {
                action();
                Console.WriteLine(step + ": done");
            }
            catch (Exception e)
            {
                // X8 prints the HResult as eight hex digits in 32-bit two's complement, so -1
                // shows as 0xFFFFFFFF.
                Console.WriteLine($"{step}: {e.GetType()} (0x{e.HResult:X8}): {e.Message}");
            }
        }

        /// <summary>
        /// Broadcasts PlugIn then PlugOut for each port, each after the report of the one before.
        /// </summary>
        private static void Monitor(string[] ports)
        {
            // With this context, Post queues work onto this thread's message loop, which
            // Application.Run pumps below.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Queue<Action> broadcasts = new Queue<Action>();
            foreach (string port in ports)
            {
                // Each lambda captures its own port, because foreach declares a fresh variable per
                // pass. Two ports give four broadcasts: in, out, in, out.
                broadcasts.Enqueue(() => DeviceBroadcaster.Send(port, DeviceChangeType.PlugIn));
                broadcasts.Enqueue(() => DeviceBroadcaster.Send(port, DeviceChangeType.PlugOut));
            }
            using (DeviceMonitor monitor = new DeviceMonitor())
            {
                monitor.DeviceChanged += (sender, e) =>
                {
                    Console.WriteLine($"{e.DeviceName} {e.Type}");
                    // Posting rather than calling Next directly sends the next broadcast only
                    // after this handler has returned.
                    SynchronizationContext.Current.Post(state => Next(broadcasts), null);
                };
                // The first broadcast runs once Application.Run starts pumping, after the
                // monitor's window exists.
                SynchronizationContext.Current.Post(state => Next(broadcasts), null);
                Application.Run();
            }
        }

        /// <summary>
        /// Runs the next broadcast, or ends the loop when none is left. With two ports, the fifth
        /// call finds the queue empty.
        /// </summary>
        private static void Next(Queue<Action> broadcasts)
        {
            if (broadcasts.Count == 0)
            {
                // This ends Application.Run, after which using disposes the monitor.
                Application.ExitThread();
                return;
            }
            broadcasts.Dequeue()();
        }
    }
}
