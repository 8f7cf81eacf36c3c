/*
 * Groups shared pieces for calling the native library: a CAN object index that packs into one int,
 * the library name and calling convention that the imports use, and a version getter that splits
 * one packed uint into four bytes.
 */
using System.Runtime.InteropServices;

namespace MelteRix
{
    public class CanIndex
    {
        public ushort index { get; set; }
        public byte subindex { get; set; }

        public int ToBitField() {
            // The subindex goes into bits 24–31 and the index into bits 0–15, with bits 16–23 left
            // zero; for example, index 0x1234 with subindex 2 gives 0x02001234, and a subindex of
            // 128 or more makes the int negative.
            return ((subindex << 24) | (0xffff & index));
        }
    }

    public class DalleNoCommon
    {
        public const string dllName = "DalleNoAPI.dll";
        public const System.Runtime.InteropServices.CallingConvention callConv = CallingConvention.Cdecl;
        public const int stringSize = 20;

        [DllImport(dllName, EntryPoint = "SmVersion", CallingConvention = callConv)]
        private extern static uint SmVersion();
        public static uint[] version {
            get
            {
                uint v = SmVersion();
                uint[] fields = new uint[4];
                // Field 0 is the lowest byte, so a packed value of 0x01020304 yields {4, 3, 2, 1}.
                fields[0] = 0xff & (v >> 0);
                fields[1] = 0xff & (v >> 8);
                fields[2] = 0xff & (v >> 16);
                fields[3] = 0xff & (v >> 24);
                return fields;
            }
        }
        public static int numberOfEvents = 20;
        
    }

}
