/*
 * Plain data record for one memory layout. It holds an object identifier, a display description,
 * and integer addresses or sizes for loaders, flash, images and other regions. Because ToString
 * returns Description, anything that formats an Address as text shows its description.
 */
using System;

namespace Ralvotor.Core
{
    public class Address
    {
        public virtual Object Id { get; set; }
        public virtual String Description { get; set; }
        public virtual Int32 FDL { get; set; }
        public virtual Int32 FDL2 { get; set; }
        public virtual Int32 PS { get; set; }
        public virtual Int32 RES { get; set; }
        public virtual Int32 FlashSA { get; set; }
        public virtual Int32 FlashSize { get; set; }
        public virtual Int32 Bootload { get; set; }
        public virtual Int32 MMIRes { get; set; }
        public virtual Int32 KernelImg { get; set; }
        public virtual Int32 UserImg { get; set; }
        public virtual Int32 GSM { get; set; }
        public virtual Int32 TD { get; set; }
        public virtual Int32 NV { get; set; }
        public virtual Int32 PhaseCheck { get; set; }

        public override string ToString()
        {
            // Gives null when Description was never set.
            return Description;
        }
    }
}
