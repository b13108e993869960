/*
 * Plain data record describing a flash chip: its identifier, type, model, size and CFI string.
 */
using System;

namespace Ralvotor.Core
{
    public class Flash
    {
        public virtual String Id { get; set; }
        public virtual FlashType Type { get; set; }
        public virtual String Model { get; set; }
        public virtual Int32 Size { get; set; }
        public virtual String CFI { get; set; }
    }
}
