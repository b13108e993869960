/*
 * Stand-in for MasterBOX.Startup, the start call of an outside runtime that can't be had here.
 * It does nothing; it lets DeviceMonitor's static constructors run.
 */
namespace Ralvotor.Controls
{
    internal static class MasterBOX
    {
        internal static void Startup()
        {
        }
    }
}
