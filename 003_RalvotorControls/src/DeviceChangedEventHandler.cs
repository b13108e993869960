namespace Ralvotor.Controls
{
    /// <summary>
    /// Handles DeviceMonitor.DeviceChanged, raised when a serial port is plugged in or out.
    /// </summary>
    public delegate void DeviceChangedEventHandler(object sender, DeviceChangedEventArgs e);
}
