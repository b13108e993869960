/*
 * Plain data record holding a processor's identifier and model name.
 */
using System;

namespace Ralvotor.Core
{
    public class Cpu
    {
        public virtual String Id { get; set; }
        public virtual String Model { get; set; }
    }
}
