namespace Ralvotor.Controls {
    /// <summary>
    /// The type of device change event.
    /// </summary>
    public enum DeviceChangeType {
        /// <summary>
        /// A device has arrived.
        /// </summary>
        PlugIn=0x8000,

        /// <summary>
        /// A device has been removed.
        /// </summary>
        PlugOut=0x8004,
    }
}
