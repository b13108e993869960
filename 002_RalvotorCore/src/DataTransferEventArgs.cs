/*
 * Event data for a transfer: the bytes involved, the completed and total counts, and a
 * description.
 */
using System;

namespace Ralvotor.Core
{
    public class DataTransferEventArgs : EventArgs
    {
        public virtual Byte[] Data { get; set; }
        public virtual Int64 Completed { get; set; }
        public virtual Int64 Total { get; set; }
        public virtual String Description { get; set; }
    }
}
