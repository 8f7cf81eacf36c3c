/*
 * Describes one device register by its address, name and type, and converts between text or
 * numbers and the device's 8-, 16- and 32-bit accesses. Numeric writes all pass through
 * Write(device, long), which masks the value to the register width before calling Set8, Set16 or
 * Set32. Numeric reads all pass through Read(device, out long), which sign- or zero-extends the
 * raw bits according to the type. String registers go straight to SetString and GetString.
 * Failures are reported as SmResult codes, except for a bad type name in the constructor and
 * out-of-range values in the narrowing conversions.
 */
using System;
using System.Text;
using System.Diagnostics;
using MelteRix;
using libEDSsharp;

namespace PrinoNo
{
	/// <summary>
	/// Contains all the data for a DalleNo register that is needed
	/// by the GUI interface
	/// </summary>
	[DebuggerDisplay("desc={desc}, type={data_type}, reg={modbus_register}")]
	public class SmRegistry
	{

		/// <summary>
		/// This address is passed to every device Get and Set call made for this register.
		/// </summary>
		public ushort modbus_register;

		public string desc;

		/// <summary>
		/// Selects the access width and the sign handling for every read and write.
		/// </summary>
		public IntTypes data_type;

		/// <summary>
		/// unknown has no read or write path, so both Read and Write return RESULT_ERROR for it.
		/// </summary>
		public enum IntTypes
		{
			int8,
			uns8,
			int16,
			uns16,
			int32,
			uns32,
			str,
			unknown
		};


		/// <summary>
		/// Enum.Parse is case-sensitive and throws ArgumentException for a name outside IntTypes,
		/// and ArgumentNullException for null. "string" is rewritten to "str" first, so both
		/// spellings work.
		/// </summary>
		public SmRegistry(ushort modbus_register, string register_name, string data_type)
		{
			this.modbus_register = modbus_register;
			this.desc = register_name;

			if (data_type == "string")
			{
				data_type = "str";
			}

			this.data_type = (IntTypes)Enum.Parse(typeof(IntTypes), data_type);
		}

		public override string ToString()
		{
			return Enum.GetName(typeof(IntTypes), this.data_type);
		}

		/// <summary>
		/// For a non-string register, the text must parse as a whole base-10 long. An input such as
		/// "0x10" or "1.5" returns RESULT_ERROR without contacting the device.
		/// </summary>
		public SmResult Write(DalleNoDevice device, string value)
		{

			if (data_type == IntTypes.str)
			{
				return device.SetString(this.modbus_register, value);
			}

			long v;
			if (!long.TryParse(value, out v))
			{
				return SmResult.RESULT_ERROR;
			}

			return Write(device, v);
		}

		/// <summary>
		/// Convert.ToInt64 rounds to the nearest integer with ties going to even, so 2.5 becomes 2
		/// and 3.5 becomes 4. NaN, or a value beyond the range of long, throws OverflowException.
		/// </summary>
		public SmResult Write(DalleNoDevice device, double value)
		{
			return Write(device, Convert.ToInt64(value));
		}

		/// <summary>
		/// Masking keeps only the low bits of the value: -1 written as int16 sends 0xFFFF, and
		/// 70000 written as uns16 sends 70000 &amp; 0xFFFF = 4464. Signed and unsigned types share
		/// a case because the device receives the same bit pattern either way.
		/// </summary>
		public SmResult Write(DalleNoDevice device, long value)
		{


			switch (data_type)
			{
				case IntTypes.int8:
				case IntTypes.uns8:
					return device.Set8(this.modbus_register, (byte)(value & 0xFF));
				case IntTypes.int16:
				case IntTypes.uns16:
					return device.Set16(this.modbus_register, (UInt16)(value & 0xFFFF));
				case IntTypes.int32:
				case IntTypes.uns32:
					return device.Set32(this.modbus_register, (UInt32)(value & 0xFFFFFFFF));
				default:
					return SmResult.RESULT_ERROR;
			}
		}

		/// <summary>
		/// Both outputs start empty, so a failed read leaves them empty. hexValue also stays empty
		/// for string registers.
		/// </summary>
		public SmResult Read(DalleNoDevice device, out string decValue, out string hexValue)
		{

			decValue = "";
			hexValue = "";

			if (data_type == IntTypes.str)
			{
				return device.GetString(this.modbus_register, out decValue);
			}

			long v;
			SmResult result = Read(device, out v);

			if (result != SmResult.RESULT_OK)
			{
				return result;
			}

			decValue = v.ToString();

			switch (data_type)
			{
				case IntTypes.int8:
					// The hex text uses the type's own width. For example, an int8 value of -1
					// cast to sbyte formats as "FF", because the X format prints the
					// two's-complement bits of the value's type.
					hexValue = string.Format("{0:X2}", (sbyte)v);
					break;
				case IntTypes.uns8:
					hexValue = string.Format("{0:X2}", (byte)v);
					break;
				case IntTypes.int16:
					hexValue = string.Format("{0:X4}", (Int16)v);
					break;
				case IntTypes.int32:
					hexValue = string.Format("{0:X8}", (Int32)v);
					break;
				case IntTypes.uns16:
					hexValue = string.Format("{0:X4}", (UInt16)v);
					break;
				case IntTypes.uns32:
					hexValue = string.Format("{0:X8}", (UInt32)v);
					break;
				default:
					return SmResult.RESULT_ERROR;
			}

			return SmResult.RESULT_OK;

		}

		/// <summary>
		/// For signed types, the raw bits are cast to the signed width before widening: a raw 0xFF
		/// becomes -1 as int8 and 255 as uns8. value is filled from the out argument whether or not
		/// the device call succeeded, so callers must check the result before trusting it.
		/// </summary>
		public SmResult Read(DalleNoDevice device, out long value)
		{
			value = 0;

			SmResult result;
			switch (data_type)
			{
				case IntTypes.int8:
					byte v8;
					result = device.Get8(this.modbus_register, out v8);
					value = Convert.ToInt64((sbyte)v8);
					break;
				case IntTypes.uns8:
					result = device.Get8(this.modbus_register, out v8);
					value = Convert.ToInt64(v8);
					break;
				case IntTypes.int16:
					UInt16 v16;
					result = device.Get16(this.modbus_register, out v16, 0);
					value = Convert.ToInt64((Int16)v16);
					break;
				case IntTypes.uns16:
					result = device.Get16(this.modbus_register, out v16, 0);
					value = Convert.ToInt64(v16);
					break;
				case IntTypes.int32:
					UInt32 v32;
					result = device.Get32(this.modbus_register, out v32);
					value = Convert.ToInt64((Int32)v32);
					break;
				case IntTypes.uns32:
					result = device.Get32(this.modbus_register, out v32);
					value = Convert.ToInt64(v32);
					break;
				default:
					result = SmResult.RESULT_ERROR;
					break;
			}
			return result;
		}


		/// <summary>
		/// The conversion runs even when the read failed, so value holds whatever Read(device, out
		/// long) left in v.
		/// </summary>
		public SmResult Read(DalleNoDevice device, out double value)
		{
			long v;
			SmResult r = Read(device, out v);
			value = Convert.ToDouble(v);
			return r;
		}


		/// <summary>
		/// Convert.ToInt32 throws OverflowException for an uns32 value above int.MaxValue, for
		/// example 0xFFFFFFFF read as 4294967295.
		/// </summary>
		public SmResult Read(DalleNoDevice device, out int value)
		{
			long v;
			SmResult r = Read(device, out v);
			value = Convert.ToInt32(v);
			return r;
		}

		/// <summary>
		/// Convert.ToUInt16 throws OverflowException for any negative value, such as an int16
		/// register that holds -1.
		/// </summary>
		public SmResult Read(DalleNoDevice device, out UInt16 value)
		{
			long v;
			SmResult r = Read(device, out v);
			value = Convert.ToUInt16(v);
			return r;
		}
	}

	/// <summary>
	/// Contains data that is tool specific and not part of DalleNoAPI
	/// </summary>
	class SmRegistryMetaData
	{
		/// <summary>
		/// Parameter structure versions that have their own register file, inserted into
		/// registersFileFormat as {0}, e.g. "PrinoNo_p01.05.dat".
		/// </summary>
		public static readonly string[] RegistryVersions = { "01.02", "01.03", "01.04", "01.05" };

		public const string registersFileFormat = "PrinoNo_p{0}.dat";
		/// <summary>
		/// This name has no {0} placeholder, so it is used as is, without string.Format.
		/// </summary>
		public const string registersFileFallback = "PrinoNo_Default.dat";
	}

}
