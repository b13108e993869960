/*
 * Event data for a configuration step: a stage number, a progress value and a text description.
 */
using System;

namespace Ralvotor.Core
{
    public class ConfigEventArgs : EventArgs
    {
        public virtual Int32 Stage { get; set; }
        public virtual Int32 Progress { get; set; }
        public virtual String Description { get; set; }
    }
}
