/*
 * Supplies help text for trigger types, operators, data types and register names from four static
 * dictionaries that the instance constructor fills. The dictionaries are null until a
 * SmRegisterToolTips object has been built, and every new instance replaces all four with fresh
 * copies. preFormat turns a numbered register name into the base key that regEntries uses by
 * stripping trailing digits, so names such as Output2 and Output3 share one entry. Names
 * containing HomeOffset are left whole, because their digits separate two different entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace PrinoNo
{
	/// <summary>
	/// Description of SmRegisterToolTips.
	/// </summary>
	public class SmRegisterToolTips
	{
		/// <summary>
		/// Maps a trigger mode name (Active, Edge, Repeat) to its explanation. It is null until the
		/// constructor has run.
		/// </summary>
		public static Dictionary<string, string> trgTypeEntries;
		/// <summary>
		/// Maps an operator, written either as a symbol such as "!=" or as a word such as "NXOR",
		/// to its description. Comparison, bitwise and arithmetic operators share this one table,
		/// so the caller must pass the exact key string.
		/// </summary>
		public static Dictionary<string, string> operatorEntries;
		/// <summary>
		/// Maps a base register name to its help text. Keys carry no trailing index digits except
		/// HomeOffset16 and HomeOffset32, so a numbered register name has to go through preFormat
		/// before lookup.
		/// </summary>
		public static Dictionary<string, string> regEntries;
		/// <summary>
		/// Maps a type name spelled as in SmRegistry.IntTypes to a readable description. There is
		/// no entry for "unknown" or for the alternative spelling "string", so a lookup with either
		/// of those misses.
		/// </summary>
		public static Dictionary<string, string> typeEntries;

		/// <summary>
		/// Strips trailing digits from a register name so that it matches a regEntries key. For
		/// example, "Analog3" becomes "Analog", and "TargetInput" is returned unchanged. Any name
		/// containing "HomeOffset" is returned untouched, which keeps "HomeOffset16" and
		/// "HomeOffset32" as separate keys. A null argument throws NullReferenceException at the
		/// Length check, and an empty string comes back as is.
		/// </summary>
		public static string preFormat(string regDesc)

		{
			// The length test guards the indexing below, because regDesc[Length - 1] on an empty
			// string would throw. Contains is case-sensitive, so "homeoffset16" is not protected
			// and would be cut to "homeoffset".
			if (regDesc.Length > 0 && !regDesc.Contains("HomeOffset"))
			{
				// char.IsDigit is true for any Unicode decimal digit, not only 0-9, so those
				// characters are stripped as well. The loop stops at the first non-digit from the
				// end, so "Out12a" is returned unchanged.
				while (char.IsDigit(regDesc[regDesc.Length - 1]))
				{
					regDesc = regDesc.Remove(regDesc.Length - 1, 1);
					// Worked example for an all-digit name "123": the loop removes 3, then 2, then
					// 1, and the length becomes 0. The break then exits before the while condition
					// would read regDesc[-1] and throw IndexOutOfRangeException, so the result is
					// an empty string.
					if (regDesc.Length < 1) //prevent removing everything
					{
						break;
					}
				}

			}

			// When digits were removed, the method returns a new string; the caller's string is
			// left as it was.
			return regDesc;
		}
		/// <summary>
		/// The constructor writes static fields, so code that reads the four dictionaries depends
		/// on some instance having been created first, and each later instance swaps in new
		/// dictionary objects. Collection initializers call Add, so a repeated key in any table
		/// makes this constructor throw ArgumentException.
		/// </summary>
		public SmRegisterToolTips()
		{

			// Keys use the default case-sensitive comparer, so "active" does not match "Active".
			// The texts contain \n so that a multi-line tooltip breaks where intended.
			trgTypeEntries = new Dictionary<string, string>{
		{"Active", "Event is performed each time the filtered trigger condition is true."},
		{"Edge", "Event is only performed the first time the filtered trigger condition becomes true.\n The trigger condition has to become deactivated again before next trigger can occur."},
		{"Repeat", "Event is performed repeatedly while the trigger condition is true,\n but the filter is reset each time so that the filter creates a time delay between event executions."}
	};

			// Both comparison keys ("=", "!=", ">", "<") and result-producing keys ("+", "Value",
			// "AND") live here. Because of that, the same table can label an operator whether it
			// tests a trigger condition or computes a value.
			operatorEntries = new Dictionary<string, string>{
		{"Always", "Always true, will in effect ignore other trig settings for the event/trigger"},
		{"=", "Equals to"},
		{"!=", "Is not equal to"},
		{">", "Greter than"},
		{"<", "Less than"},
		{"OR","Bitwise OR"},
		 {"NOR", "Biwise NOR (not or)"},
		{"AND","Bitwise AND"},
		 {"NAND", "Bitwise NAND"},
		{"XOR",	"Bitwise XOR(exlusive or)"},
        {"NXOR", "Bitwise NXOR(not exlusive or)"},
		 {"+", "Add"},
		{"-",	"Substract"},
		 {"*", "Multiply"},
		{"/",   "Divide"},
		 {"Value", "Assign value directly, applying no other operation."}
	};
			// Every IntTypes name except unknown appears as a key, so the string from
			// IntTypes.ToString(), as returned by SmRegisterDataTypeLabel.ToString, can index this
			// table. SmRegisterDataTypeLabel accepts "string" on input, but that spelling has no
			// entry here.
			typeEntries = new Dictionary<string, string>{
		{"uns8", "Unsigned 8 bit integer"},
		{"uns16", "Unsigned 16 bit integer"},
		{"uns32", "Unsigned 32 bit integer"},
		{"int8", "Signed 8 bit integer"},
		{"int16", "Signed 16 bit integer"},
		{"int32", "Signed 32 bit integer"},
		{"str", "String"}
	};


			// Several texts give unit conversions that invert each other. Per the RampSpeed
			// formula, 60 rpm gives 60 * 4096 / 16 / 60 = 256, and a MotorSpeed of 256 reads back
			// as 60 * 256 / 256 = 60 rpm. The InputThreshold example value 13107 for 1.0 V on a 5
			// V system equals 65535 / 5. Indexed registers such as Output, Analog and SeqTarget
			// each have one entry, because callers reach them through preFormat. Texts mentioning
			// other registers use the bare key name, such as <Mode> or <RampDecMax>.
			regEntries = new Dictionary<string, string>{
		{"VerParameters","Version number for the parameter structure\nThe most significant byte is major revision and the lower is minor."},
		{"VerFirmware","Version number of the software in the unit.\nThe most significant byte is major revision and the lower is minor."},
		{"VerHardware","Version number of the unit hardware.\nThe most significant byte is major revision and the lower is minor."},
		{"ModelName","Model name.\n20 character string stored in 10 16 bit registers"},
		{"SerialNumber","Serial number.\n20 character string stored in 10 16 bit registers."},
		{"UserString","A user defined string.\n20 character string stored in 10 16 bit registers."},
		{"Address","Unit address used for communication. This address selects correct unit when there are several units \nconnected to the same host computer (via USB hub or several units on the same Modbus data bus).\n When this value is changed it does not take effect until a reset operation has been performed \n(setting <Mode> register to 1)."},
		{"Identification","Used for secure identification of DalleNo unit"},
		{"ModbusControl","Sets bauderate and parity settings of the Modbus RTU interface.\nUse Bit 15 to implement changes immediately or after next power cycling"},
		{"Communication","Set the Communication protocol.\nUse Bit 15 to implement changes immediately or after next power cycling"},
		{"Supply","Measured supply voltage.\nUnit is 0.01V"},
		{"TempElectronics","Measured temperature of the electronics.\nUnit is 0.01°C"},
		{"TempMotor","Estimated temperature of the motor winding.\nUnit is 0.01°C"},
		{"Heating","Control heating for low temperature environments"},
		{"OverVoltage","Future options"},
		{"SpreadSpectrum","Control of the spread spectrum feature.\nUsed to minimize conducted switching noise on the power supply lines."},
		{"SpeedFilter","Control of motor speed measurement filter.\n0 = no filtering\n4 = normal filtering\nIncreasing value is equal to more filtering."},
		{"InputPolarity","The 8 lower bits control input polarity on the inputs IN1-IN7.\nWhen set to 0 the corresponding input is active high,\nwhile it is active low if set to 1."},
		{"InputThreshold","Threshold level for low/high for the inputs IN5-8.\nThe 16bit value represents the range 0V to max V.\nDepending on model, the max V differs.\nSee motor specification for exact value.\nA typical setting at 1.0V is the value 13107 for a +5V system"},
		{"Input","8 bits hold states for digital inputs IN1..7,\nIN1 in least significant bit\n1 = Active input"},
		{"OutputControl","Controls the mode of a digital output:\nSimple digital\nPulse\nPWM\nRC servo pulse\nSee manual for settings"},
		{"Output","Output values. These are interpreted differently depending\non the output modes set in the respective OutputControl register."},
		{"Analog","Values from analog inputs AIN1..4. The values are full 16 bits that\nrepresent 0 to Max voltage on inputs. Depending on model, the max V differs\nSee motor specification for exact value."},
		{"EncoderControl","Controls function of quadrature encoder inputs"},
		{"Encoder","Value from quadrature encoder interface.\nCounts 4 * pulse frequency from encoder when using the quadrature encoder mode.\nIn the step/direction mode this register holds the pulse count."},
		{"MotorPosition","Current motor position. 4096 positions per revolution."},
		{"MotorSpeed","Measured motor speed.\nUnit is positions/second / 16.\nValue in unit rpm = 60 * MotorSpeed / 256."},
		{"MotorTorque","Measured motor torque.\nUnit is 1mNm"},
		{"MotorTorqueMax","Setting of torque limit value.\nUnit is 1mNm."},
		{"MotorTorqueStop","Maximum torque to use for quickstop of motor in case of error"},
		{"MotorVd","Motor flux voltage. Only for debugging purposes"},
		{"MotorVq","Motor torque generating voltage. Only for debugging purposes."},
		{"MotorAngle","Motor commutation angle within electrical turn.\nOnly for debugging purposes."},
		{"MotorMagneticA","Only for debugging purposes"},
		{"MotorMagneticB","Only for debugging purposes"},
		{"MotorOptions","Future options"},
		{"CurrIa","Only for debugging purposes"},
		{"CurrIb","Only for debugging purposes"},
		{"CurrId","Motor flux current. Only for debugging purposes."},
		{"CurrIq","Motor torque current. Only for debugging purposes."},
		{"CurrIdFilter","Only for debugging purposes"},
		{"CurrIqFilter","Only for debugging purposes"},
		{"CurrIdKp","Only for debugging purposes"},
		{"CurrIdKi","Only for debugging purposes"},
		{"CurrIqKp","Only for debugging purposes"},
		{"CurrIqKi","Only for debugging purposes"},
		{"RegKp","Regulator proportional parameter. Normal values 500..2000."},
		{"RegKi","Regulator integrative parameter. Normal values 500..2000."},
		{"RegKd","Regulator derivative parameter. Normal values 500..2000."},
		{"RegLimit","Limit value for regulator integration. Normal values 100..500"},
		{"RegDelay","Controls derivative calculation filtering by setting time delay.\nNormal values 2..4 Larger values limits the noise, but introduces some time lag."},
		{"RegFriction","Speed feedforward term. Used when friction increases with speed.\nUnit is Nm/rpm * 10E-6 "},
		{"RegInertia","Acceleration feedforward term. Used for high inertia loads.\nUnit is load inertia, kgm2 * 10E-6"},
		{"RegDeadband","Deadband on regulator input error. Typical values 0..20.\nHigher values reduce motor noise when stationary (regulator hunting)\nbut degrades positioning precision."},
		{"RegError","Regulator error, sometimes called following error.\nThe actual difference between present and target values that are inputs to the regulator."},
		{"RegErrorMax","Maximum allowed regulator error. Sets status bit when the error gets beyond this value.\nSame unit as the RegError register."},
		{"RegOutput","Regulator output (Torque request). Value is relative to the model maximum torque.\nUsed for debugging purposes"},
		{"RampSpeed","Current speed command\nUnit is positions/second / 16\nRegister value = rpm * 4096 / 16 / 60"},
		{"RampSpeedMax","Setting of maximum speed\nUnit is positions/second / 16\nRegister value = rpm * 4096 / 16 / 60"},
		{"RampAcc","Current acceleration command.\nUnit is positions/second^2 / 256\nRegister value = rpm/s * 4096 / 256 / 60"},
		{"RampAccMax","Setting of acceleration value.\nUnit is positions/second^2 / 256\nRegister value = rpm/s * 4096 / 256 / 60"},
		{"RampDecMax","Setting of deceleration value.\nUnit is positions/second^2 / 256\nRegister value = rpm/s * 4096 / 256 / 60"},
		{"RampJerk","Not used at the moment.\nWill later be implemented to control 3rd\nderivative of position during ramp control."},
		{"Mode","Controls mode of drive, according to \n0, Off\n1, Reset\n4, Shutdown\n5, Quickstop\n6, Firmware\n7, Factory Reset\n8, Reload\n9, Store\n10, Pwm\n21, PositionRamp\n23, Rotary\n33, SpeedRamp\n35, SpeedLowRamp\n40, Torque\n70, Homing\nSee manual for all modes"},
		{"ModeStartup","Set the value of <Mode> at power on.\nAllows fot automatic start at power on."},
		{"Status","Drive status. Each bit has status information\naccording to the table in the manual"},
		{"StatusLatched","A latched version of the <Status> register.The corresponding bit\nin this register is set when it is set in the <Status> register,\nand then kept set until it is read."},
		{"StatusInputs","This register defines two digital inputs that are available in the\nstatus register as InputA and InputB. This is useful for Limit switches\nthat should cause a driver shutdown.\nIt is also possible to filter these inputs from noise."},
		{"MaskQuickstop","Mask to select status bits to cause driver quickstop.A one in a bit\nenables the corresponding status bit as a trigger for quickstop.\nA quickstop event causes the motor to stop in a controlled fashion,\nusually by applying the <RampDecMax> setting for deceleration of the motor speed."},
		{"MaskShutdown","Mask to select status bits to cause a driver shutdown. A one in a bit\nenables the corresponding status bit as a trigger for shutdown.\nA shutdown event disconnects the motor from the driver immediately,\ncausing the motor to run freely from its inertia to a stop.\nSome errors are masked by ddefault and can't be turned off, see manual for more info."},
		{"Error","This register holds the latest generated error code"},
		{"Time","Tracks time as 2000 counts per second.\nWraps around after about 12 days.\nThis register can also be written"},
		{"TargetRelative","Value is added to TargetInput.\nUsed to make a relative change to position or speed."},
		{"TargetInput","Target value for regulator.\nUsed when <TargetSelect> = Register."},
		{"TargetSelect","Sets the target source according to:\n0, Register \n1, Analog 1\n2, Analog 2\n3, Analog 3\n4, Analog 4\n5, Encoder\n6, Pulse\nSee manual for more details"},
		{"TargetMul","Value to multiply with input target value before used by the regulator"},
		{"TargetDiv","Value to divide the input target with before it is used by the regulator"},
		{"TargetOffset","Value to add to the input target before it is used by the regulator.\nThe Offset is applied after <TargetMul> and <TargetDiv>."},
		{"TargetMin","Minimum value for target value"},
		{"TargetMax","Maximum value for target value"},
		{"TargetHysteresis","Hysteresis value to remove noise from target values.\nThis is typically useful when the target source is an analog input.\nApplied after Mul/Div/Offset. Typical values 0..1000"},
		{"TargetFilter","Allows filtering of target values to reduce noise and limit rate of change.\n0 = no filtering, increasing values allows more filtering.\nTypical values 0..7\n"},
		{"TargetPresent","The current target value as it is sent to the regulator.\nUseful for debugging."},
		{"RotaryStart","In Rotary mode, this is the minimum value for register MotorPosition\nWhen MotorPosition goes below RotaryStart, it wraps around to RotaryStop – 1."},
		{"RotaryStop","In Rotary mode, this is the maximum value for the MotorPosition\nWhen RotaryStop is reached, MotorPosition wraps around to RotaryStart.\n(the maximum value of MotorPosition is RotaryStop - 1)"},
		{"HomeSeq","Sequence definition for homing sequence. 4 individual sequence steps can be set.\nThe homing features are used to find a position reference at system startup."},
		{"HomeOffset16","Position value to set at homing point\nRegister kept for legacy reasons. Use HomeOffset32"},
		{"HomeSpeed","Reference speed to use for homing.\nUnit is positions/second / 16\nRegister value = rpm * 4096 / 16 / 60"},
		{"HomeAcc","Homing acceleration.\nUnit is positions/second^2 / 256\nRegister value = rpm/s * 4096 / 256 / 60"},
		{"HomeTorque","Torque limit to use by hard stop homing\nUnit is mNm."},
		{"HomeDoneMode","Mode to switch to when homing sequence is finished.\nThis value is then written to register 400."},
		{"HomeChange","The amount of position change after a completed homing.\nUseful for debugging and basically shows how much repetitive homings deviate."},
		{"HomeOffset32","Position value to set at homing point.\nAllows the 0 position to be placed with an offset from the homing sensor."},
		{"SeqControl","Controls the sequence function\nBit 1, Delay mode\nBits 2-3, Time Scale\nBit 4, Repeat\nSee manual for more info"},
		{"SeqIndex","Current index into the table of positions and time values.\nCan have values from 0 to 15. During sequence control this\nregister automatically increments for each processed table entry.\nSee manual for more info"},
		{"SeqTarget","Target values of the table.\nUnit is 1/4096 revolution"},
		{"SeqTime","Time values of the table.\nUnit is milliseconds, seconds or minutes."},
		{"ApplControl","Control for custom application code loaded into firmware in the device."},
		{"ApplStatus","Status information from custom application code loaded into the firmware."},
		{"ApplRuntime","Runtime indication for custom application code.\nIndicates the percent of available runtime that is used up by the application code."},
		{"ApplVersion","Version of the custom application code.\nThe most significant byte is major revision and the lower is minor."},
		{"ApplData","General use for custom applications"},
		{"Debug","Debugging of custom applications"},
		{"EventControl","Event Control register"},
		{"EventTrgReg","Event Trigger"},
		{"EventTrgData","Event Triggger Data value"},
		{"EventSrcReg","Event Source register"},
		{"EventSrcData","Event Source Data value"},
		{"EventDstReg","Event Destination register"},
		{"RecState","Recorder state"},
		{"RecTrigger","Recorder trigger"},
		{"RecPeriod","Sets the recording speed"},
		{"RecPreceding","Sets the number of samples recorded before trigger"},
		{"RecOffset","Offset position into data for start"},
		{"RecRegister","Defines which register to record"}
	};
		}
	}
}
