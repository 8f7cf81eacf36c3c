/*
 * Pairs a 16-bit register address with an int value and its data type label.
 */
using System;

namespace Events.Linker {
    public struct adrVal {
        public UInt16 adr;
        public int val;
        public PrinoNo.SmRegisterDataTypeLabel datatype;
    }
}
