/*
 * Describes one device register by its address, description and value type, and moves values
 * between callers and a DalleNoDevice through its 16-bit, 32-bit and string accessors. The
 * constructor turns a type name into an IntTypes member. Write overloads parse or truncate the
 * input and call Set16, Set32 or SetString. Read overloads call Get16, Get32 or GetString and
 * reinterpret the raw unsigned bits as signed where the type says so. Each call returns the
 * device's SmResult, or RESULT_ERROR when input cannot be parsed or the type has no branch for
 * that overload.
 */
using System;
using System.Text;
using MelteRix;
using System.Diagnostics;

namespace RenbeLor.Registers
{
    [DebuggerDisplay("desc={desc}, type={type}, reg={reg}")]
    class SmRegistry
    {
        /// <summary>
        /// Register address, passed unchanged to every device accessor.
        /// </summary>
        public UInt16 reg;
        public String desc;
        public IntTypes type;

        /// <summary>
        /// Member names matter because the constructor looks them up by name; int16 and int32 use
        /// the same device calls as their unsigned partners and differ only in parsing and sign
        /// handling.
        /// </summary>
        public enum IntTypes { int16 = 0, uns16, int32, uns32, str }

        public SmRegistry(UInt16 reg, String desc, String type)
        {
            this.reg = reg;
            this.desc = desc;
            // Enum.Parse is case-sensitive and needs an exact member name, so the alias "string"
            // is mapped to "str". Any other unknown name throws ArgumentException. A numeric
            // string such as "1" also parses, giving uns16, and an out-of-range number gives a
            // value that falls to the default branches.
            if (type == "string") type = "str";
            this.type = (SmRegistry.IntTypes)Enum.Parse(typeof(SmRegistry.IntTypes), type);
        }

        public override string ToString()
        {
            // Returns the type name, such as "uns32", and not the description or address.
            return Enum.GetName(typeof(IntTypes), this.type);
        }

        /// <summary>
        /// Parses the text with the TryParse of the register's own width and sign. A parse failure
        /// or an out-of-range value returns RESULT_ERROR before the device is touched, so "70000"
        /// is rejected for uns16.
        /// </summary>
        public SmResult Write(DalleNoDevice device, String value)
        {
            switch (this.type)
            {
                case IntTypes.int16:
                    {
                        Int16 v;
                        bool ok = Int16.TryParse(value, out v);
                        if (!ok) return SmResult.RESULT_ERROR;
                        // The cast keeps the two's-complement bits, so -1 is sent as 0xFFFF
                        // (65535).
                        return device.Set16(reg, (UInt16)v);
                    }
                case IntTypes.uns16:
                    {
                        UInt16 v;
                        bool ok = UInt16.TryParse(value, out v);
                        if (!ok) return SmResult.RESULT_ERROR;
                        return device.Set16(reg, v);
                    }
                case IntTypes.int32:
                    {
                        Int32 v;
                        bool ok = Int32.TryParse(value, out v);
                        if (!ok) return SmResult.RESULT_ERROR;
                        // Same bit-preserving cast at 32 bits: -2 is sent as 0xFFFFFFFE.
                        return device.Set32(reg, (UInt32)v);
                    }
                case IntTypes.uns32:
                    {
                        UInt32 v;
                        bool ok = UInt32.TryParse(value, out v);
                        if (!ok) return SmResult.RESULT_ERROR;
                        return device.Set32(reg, v);
                    }
                case IntTypes.str:
                    // String registers take the text as given, with no parsing or length check
                    // here.
                    return device.SetString(reg, value);
                default:
                    return SmResult.RESULT_ERROR;
            }
        }

        /// <summary>
        /// Convert.ToInt64 rounds to nearest with ties to even, so 2.5 writes 2 and 3.5 writes 4.
        /// Values outside the Int64 range throw OverflowException instead of returning an error.
        /// </summary>
        public SmResult Write(DalleNoDevice device, decimal value) { return this.Write(device, Convert.ToInt64(value)); }
        public SmResult Write(DalleNoDevice device, double value) { return this.Write(device, Convert.ToInt64(value)); }
        /// <summary>
        /// Keeps only the low 16 or 32 bits, with no range check. 70000 written to an int16
        /// register becomes 70000 &amp; 0xFFFF = 4464, and -1 becomes 0xFFFF. String registers
        /// reach the default branch and get RESULT_ERROR.
        /// </summary>
        public SmResult Write(DalleNoDevice device, Int64 value)
        {
            switch (this.type)
            {
                case IntTypes.int16: return device.Set16(reg, (UInt16)(value & 0xFFFF));
                case IntTypes.uns16: return device.Set16(reg, (UInt16)(value & 0xFFFF));
                case IntTypes.int32: return device.Set32(reg, (UInt32)(value & 0xFFFFFFFF));
                case IntTypes.uns32: return device.Set32(reg, (UInt32)(value & 0xFFFFFFFF));
                default: return SmResult.RESULT_ERROR;
            }
        }

        public SmResult Read(DalleNoDevice device, out String decValue, out String hexValue)
        {
            // The "x" placeholders survive only when the type matches no branch. A device failure
            // clears both outputs to empty strings instead.
            decValue = "x";
            hexValue = "x";
            switch (this.type)
            {
                case IntTypes.int16:
                    {
                        UInt16 v;
                        var res = device.Get16(reg, out v);
                        if (res != SmResult.RESULT_OK)
                        {
                            decValue = "";
                            hexValue = "";
                            return res;
                        }
                        // Reinterprets the raw bits as signed: 0xFFFF gives decValue "-1". The x4
                        // format of a negative Int16 prints its bit pattern, so hexValue is
                        // "ffff".
                        Int16 vv = (Int16)v;
                        decValue = vv.ToString();
                        hexValue = string.Format("{0:x4}", vv);
                        return SmResult.RESULT_OK;
                    }
                case IntTypes.uns16:
                    {
                        UInt16 v;
                        var res = device.Get16(reg, out v);
                        if (res != SmResult.RESULT_OK)
                        {
                            decValue = "";
                            hexValue = "";
                            return res;
                        }
                        decValue = v.ToString();
                        hexValue = string.Format("{0:x4}", v);
                        return SmResult.RESULT_OK;
                    }
                case IntTypes.int32:
                    {
                        UInt32 v;
                        var res = device.Get32(reg, out v);
                        if (res != SmResult.RESULT_OK)
                        {
                            decValue = "";
                            hexValue = "";
                            return res;
                        }
                        Int32 vv = (Int32)v;
                        decValue = vv.ToString();
                        // x8 pads to eight hex digits. A raw 0xFFFFFFFE gives decValue "-2" and
                        // hexValue "fffffffe".
                        hexValue = string.Format("{0:x8}", vv);
                        return SmResult.RESULT_OK;
                    }
                case IntTypes.uns32:
                    {
                        UInt32 v;
                        var res = device.Get32(reg, out v);
                        if (res != SmResult.RESULT_OK)
                        {
                            decValue = "";
                            hexValue = "";
                            return res;
                        }
                        decValue = v.ToString();
                        hexValue = string.Format("{0:x8}", v);
                        return SmResult.RESULT_OK;
                    }
                case IntTypes.str:
                    {
                        // String registers have no hex form, so hexValue stays empty even on
                        // success.
                        hexValue = "";
                        var res = device.GetString(reg, out decValue);
                        if (res != SmResult.RESULT_OK)
                        {
                            decValue = "";
                        }
                        return res;
                    }
                default:
                    return SmResult.RESULT_ERROR;
            }
        }

        /// <summary>
        /// In every numeric branch, value is filled from the device's output before res is known to
        /// be OK. Callers must check the result before using value. String registers return
        /// RESULT_ERROR with value 0.
        /// </summary>
        public SmResult Read(DalleNoDevice device, out decimal value)
        {
            value = 0;
            switch (this.type)
            {
                case IntTypes.int16:
                    {
                        UInt16 v;
                        var res = device.Get16(reg, out v);
                        // The Int16 cast restores the sign, so a raw 0xFFFF reads as -1 rather
                        // than 65535.
                        value = Convert.ToDecimal((Int16)v);
                        return res;
                    }
                case IntTypes.uns16:
                    {
                        UInt16 v;
                        var res = device.Get16(reg, out v);
                        value = Convert.ToDecimal(v);
                        return res;
                    }
                case IntTypes.int32:
                    {
                        UInt32 v;
                        var res = device.Get32(reg, out v);
                        value = Convert.ToDecimal((Int32)v);
                        return res;
                    }
                case IntTypes.uns32:
                    {
                        UInt32 v;
                        var res = device.Get32(reg, out v);
                        value = Convert.ToDecimal(v);
                        return res;
                    }
                default:
                    return SmResult.RESULT_ERROR;
            }
        }

        /// <summary>
        /// Same pattern as the decimal read: the conversion happens whatever the result, and the
        /// cast picks signed or unsigned meaning.
        /// </summary>
        public SmResult Read(DalleNoDevice device, out double value)
        {
            value = 0;
            switch (this.type)
            {
                case IntTypes.int16:
                    {
                        UInt16 v;
                        var res = device.Get16(reg, out v);
                        value = Convert.ToDouble((Int16)v);
                        return res;
                    }
                case IntTypes.uns16:
                    {
                        UInt16 v;
                        var res = device.Get16(reg, out v);
                        value = Convert.ToDouble(v);
                        return res;
                    }
                case IntTypes.int32:
                    {
                        UInt32 v;
                        var res = device.Get32(reg, out v);
                        value = Convert.ToDouble((Int32)v);
                        return res;
                    }
                case IntTypes.uns32:
                    {
                        UInt32 v;
                        var res = device.Get32(reg, out v);
                        value = Convert.ToDouble(v);
                        return res;
                    }
                default:
                    return SmResult.RESULT_ERROR;
            }
        }

        /// <summary>
        /// Every branch converts to Int32. The uns32 branch throws OverflowException for raw values
        /// above Int32.MaxValue, such as 0x80000000.
        /// </summary>
        public SmResult Read(DalleNoDevice device, out int value)
        {
            value = 0;
            switch (this.type)
            {
                case IntTypes.int16:
                    {
                        UInt16 v;
                        var res = device.Get16(reg, out v);
                        value = Convert.ToInt32((Int16)v);
                        return res;
                    }
                case IntTypes.uns16:
                    {
                        UInt16 v;
                        var res = device.Get16(reg, out v);
                        value = Convert.ToInt32(v);
                        return res;
                    }
                case IntTypes.int32:
                    {
                        UInt32 v;
                        var res = device.Get32(reg, out v);
                        // Casting to Int32 first makes the conversion reinterpret bits instead of
                        // range-checking, so 0xFFFFFFFF reads as -1.
                        value = Convert.ToInt32((Int32)v);
                        return res;
                    }
                case IntTypes.uns32:
                    {
                        UInt32 v;
                        var res = device.Get32(reg, out v);
                        value = Convert.ToInt32(v);
                        return res;
                    }
                default:
                    return SmResult.RESULT_ERROR;
            }
        }

        /// <summary>
        /// Returns raw unsigned bits with no sign handling: an int16 register holding -1 reads as
        /// 65535.
        /// </summary>
        public SmResult Read(DalleNoDevice device, out ushort value)
        {
            value = 0;
            switch (this.type)
            {
                case IntTypes.int16:
                case IntTypes.uns16:
                    {
                        UInt16 v;
                        var res = device.Get16(reg, out v);
                        value = v;
                        return res;
                    }
                case IntTypes.int32:
                case IntTypes.uns32:
                    {
                        UInt32 v;
                        var res = device.Get32(reg, out v);
                        // For 32-bit registers only the low half is kept, so 0x00012345 reads as
                        // 0x2345.
                        value = (UInt16)(v & 0xFFFF);
                        return res;
                    }
                default:
                    return SmResult.RESULT_ERROR;
            }
        }
    }
}
