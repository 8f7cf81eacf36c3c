/*
 * Keeps lookup tables between register names, addresses and data-type labels, plus a label class
 * that turns a type string into an IntTypes value. SmRegistersDataType only creates three empty
 * dictionaries and does not fill them or keep them consistent; its callers are responsible for
 * that.
 */
using System;
using System.Collections.Generic;
using libEDSsharp;
namespace PrinoNo
{
	/// <summary>
	/// A container for indexing by name to data type and by type to name
	/// </summary>
	public class SmRegistersDataType
	{

		/// <summary>
		/// regNameToAdr and regAdrToName are separate maps, so they stay inverse only if every
		/// insertion updates both.
		/// </summary>
		public Dictionary<string, ushort> regNameToAdr;
		public Dictionary<ushort, string> regAdrToName;
		public Dictionary<ushort, SmRegisterDataTypeLabel> regAdrToType;

		/// <summary>
		/// The constructor leaves this null.
		/// </summary>
		public string regVersion;

		public SmRegistersDataType()
		{
			regNameToAdr = new Dictionary<string, ushort>();
			regAdrToName = new Dictionary<ushort, string>();
			regAdrToType = new Dictionary<ushort, SmRegisterDataTypeLabel>();
		}
	}

	/// <summary>
	/// Wraps a single IntTypes value that cannot change after construction.
	/// </summary>
	public class SmRegisterDataTypeLabel
	{
		SmRegistry.IntTypes type;

		public SmRegisterDataTypeLabel(string typeS)
		{
			type = stringToEnum(typeS);
		}

		public SmRegisterDataTypeLabel(SmRegistry.IntTypes typeE)
		{
			type = typeE;
		}

		/// <summary>
		/// Defaults to uns16 when no type is given.
		/// </summary>
		public SmRegisterDataTypeLabel()
		{
			type = SmRegistry.IntTypes.uns16;
		}


		public SmRegistry.IntTypes Type
		{
			get { return type; }
		}

		public override string ToString()
		{
			return Type.ToString();
		}


		/// <summary>
		/// Accepts both "str" and "string" as str. Any other spelling, including a different letter
		/// case, yields unknown instead of throwing, unlike the Enum.Parse call in the SmRegistry
		/// constructor.
		/// </summary>
		private SmRegistry.IntTypes stringToEnum(string typeS)
		{
			switch (typeS)
			{
				case "int8":
					return SmRegistry.IntTypes.int8;
				case "uns8":
					return SmRegistry.IntTypes.uns8;
				case "int16":
					return SmRegistry.IntTypes.int16;
				case "uns16":
					return SmRegistry.IntTypes.uns16;
				case "int32":
					return SmRegistry.IntTypes.int32;
				case "uns32":
					return SmRegistry.IntTypes.uns32;
				case "str":
					return SmRegistry.IntTypes.str;
				case "string":
					return SmRegistry.IntTypes.str;
				default:
					return SmRegistry.IntTypes.unknown;
			}
		}
	}
}
