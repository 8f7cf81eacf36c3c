namespace MelteRix
{
    /// <summary>
    /// Registers available in any device
    /// </summary>
    public enum CommonRegisters : ushort
    {
        /// <summary>
        /// Version number of the parameter layout
        /// </summary>
        REG_VER_PARAMETERS = 0x01,
        /// <summary>
        /// Firmware version
        /// </summary>
        REG_VER_FIRMWARE = 0x02,
        /// <summary>
        /// Hardware version
        /// </summary>
        REG_VER_HARDWARE = 0x03,
        /// <summary>
        /// Model name (4 registers)
        /// </summary>
        REG_MODEL_NAME = 0x0A,
        /// <summary>
        /// Serial number (2 registers)
        /// </summary>
        REG_SERIAL_NUMBER = 0x14,
        // OBSERVE!
        /// <summary>
        /// Address setting in the application (2 manual registers, 1 Modbus register)
        /// </summary>
        REG_ADDRESS = 0x32,
        /// <summary>
        /// Internal supply voltage of the device [mV]
        /// </summary>
        REG_SUPPLY = 0x64,
        /// <summary>
        /// Temperature on the internal PCB in the device [milli-Celsius]
        /// </summary>
        REG_TEMP_ELECTRONICS = 0x65,
        /// <summary>
        /// All digital inputs bit0-to-bit7
        /// </summary>
        REG_INPUT = 0x91,
        /// <summary>
        /// Measured analog value on input 1 [mV]
        /// </summary>
        REG_ANALOG_1 = 0xAA,
        /// <summary>
        /// Measured analog value on input 2 [mV]
        /// </summary>
        REG_ANALOG_2 = 0xAB,
        /// <summary>
        /// Measured analog value on input 3 [mV]
        /// </summary>
        REG_ANALOG_3 = 0xAC,
        /// <summary>
        /// Measured analog value on input 4 [mV]
        /// </summary>
        REG_ANALOG_4 = 0xAD,
        // OBSERVE!
        /// <summary>
        /// Current position in pulses (2 manual registers, 1 Modbus register)
        /// </summary>
        REG_MOTOR_POSITION = 0xC8,
        /// <summary>
        /// Current speed [pulses/second]
        /// </summary>
        REG_MOTOR_SPEED = 0xCA,
        /// <summary>
        /// Motor torque [mN*m]
        /// </summary>
        REG_MOTOR_TORQUE = 0xCB,
        /// <summary>
        /// Operation mode
        /// </summary>
        REG_MODE = 0x190,
        /// <summary>
        /// Internal error
        /// </summary>
        REG_ERROR = 0x19F
    }

    /// <summary>
    /// Field values from different fields share numbers, so 0x0 is both quadrature and no filter;
    /// read a value only within its own field.
    /// </summary>
    public enum RegEncoder : ushort
    {
        ENCODER_QUADRATURE = 0x0,
        ENCODER_STEPDIR = 0x1,
        ENCODER_FILTER_NONE = 0x0,
        ENCODER_FILTER_MID = 0x3,
        ENCODER_FILTER_MAX = 0x7,
        ENCODER_DIR_POS = 0x0,
        ENCODER_DIR_NEG = 0x1
    }

    /// <summary>
    /// The high byte groups the fault: 0x1xxx communication, 0x2xxx current, 0x3xxx supply, 0x4xxx
    /// temperature, 0x5xxx torque, 0x6xxx locked, 0x7xxx regulator.
    /// </summary>
    public enum RegError : ushort
    {
        ERR_NONE = 0x0000,
        ERR_INTERN = 0x0001,
        ERR_INTERN_OVERRUN = 0x0002,
        ERR_COMM = 0x1001,
        ERR_COMM_REGISTER = 0x1002,
        /// <summary>
        /// Codes 0x11xx narrow a communication fault to the Modbus layer, for example 0x1104 for a
        /// checksum failure.
        /// </summary>
        ERR_COMM_MB_PARITY = 0x1101,
        ERR_COMM_MB_FRAMING = 0x1102,
        ERR_COMM_MB_OVERRUN = 0x1103,
        ERR_COMM_MB_CHECKSUM = 0x1104,
        ERR_COMM_MB_FUNCTION = 0x1105,
        ERR_COMM_MB_DIAGNOSTIC = 0x1106,
        ERR_CURRENT = 0x2001,
        ERR_SUPPLY_LOW = 0x3001,
        ERR_SUPPLY_HIGH = 0x3002,
        ERR_TEMP_ELECTRONICS = 0x4001,
        ERR_TEMP_MOTOR = 0x4002,
        ERR_TORQUE = 0x5001,
        ERR_LOCKED = 0x6001,
        ERR_REGULATOR = 0x7001
    }

    /// <summary>
    /// Values 0x1 to 0x4 compare, 0x5 to 0xA combine bits, and 0xB to 0xE do arithmetic.
    /// </summary>
    public enum RegEventOp : ushort
    {
        EVENT_OP_NONE = 0x0,
        EVENT_OP_EQUAL = 0x1,
        EVENT_OP_NOTEQUAL = 0x2,
        EVENT_OP_LESS = 0x3,
        EVENT_OP_GREATER = 0x4,
        EVENT_OP_OR = 0x5,
        EVENT_OP_NOR = 0x6,
        EVENT_OP_AND = 0x7,
        EVENT_OP_NAND = 0x8,
        EVENT_OP_XOR = 0x9,
        EVENT_OP_NXOR = 0xA,
        EVENT_OP_ADD = 0xB,
        EVENT_OP_SUB = 0xC,
        EVENT_OP_MUL = 0xD,
        EVENT_OP_DIV = 0xE
    }

    public enum RegEventTrig : ushort
    {
        EVENT_TRIG_HIGH = 0x0,
        EVENT_TRIG_EDGE = 0x1,
        EVENT_TRIG_REPEAT = 0x2
    }

    /// <summary>
    /// Condition, direction, polarity and filter are separate fields, so 0x0 means none, positive
    /// and low alike.
    /// </summary>
    public enum RegHome : ushort
    {
        /// <summary>
        /// Input conditions are offset by one, so input n maps to n + 1, for example IN3 is 0x4.
        /// </summary>
        HOME_COND_NONE = 0x0,
        HOME_COND_TORQUE = 0x1,
        HOME_COND_IN1 = 0x2,
        HOME_COND_IN2 = 0x3,
        HOME_COND_IN3 = 0x4,
        HOME_COND_IN4 = 0x5,
        HOME_COND_IN5 = 0x6,
        HOME_COND_IN6 = 0x7,
        HOME_COND_IN7 = 0x8,
        HOME_COND_IN8 = 0x9,
        HOME_DIR_POS = 0x0,
        HOME_DIR_NEG = 0x1,
        HOME_POL_LOW = 0x0,
        HOME_POL_HIGH = 0x1,
        HOME_FILTER_NONE = 0x0,
        /// <summary>
        /// The filter runs from 0x0 to 0xF here, wider than the encoder filter's 0x0 to 0x7.
        /// </summary>
        HOME_FILTER_MID = 0x7,
        HOME_FILTER_MAX = 0xF
    }

    /// <summary>
    /// Modes in the same family sit in blocks of ten, for example speed at 0x1E to 0x21 and
    /// position at 0x14 to 0x15.
    /// </summary>
    public enum RegMode : ushort
    {
        Off = 0x0,
        Reset = 0x001,
        Shutdown = 0x004,
        QuickStop = 0x005,
        Firmware = 0x006,
        Factory = 0x007,
        Reload = 0x008,
        Store = 0x009,
        PWM = 0x00A,
        Position = 0x014,
        PositionRamp = 0x015,
        Speed = 0x01E,
        SpeedRamp = 0x01F,
        SpeedPosition = 0x020,
        SpeedPositionRamp = 0x021,
        Torque = 0x028,
        Forced = 0x032,
        Beep = 0x03C,
        Homing = 0x046,
        CalibrateSensor = 0x064,
        DemoOn = 0x0C8,
        DemoOff = 0x0C9
    }

    /// <summary>
    /// Bits 0 to 3 hold polarity and pull resistor and bits 4 to 6 hold the output kind, so OR one
    /// of each, for example 0x1 | 0x30 gives 0x31 for active-high 16-bit PWM.
    /// </summary>
    public enum RegOutputControl : ushort
    {
        OUTPUT_ACTIVE_LOW = 0x0,
        OUTPUT_ACTIVE_HIGH = 0x1,
        OUTPUT_PULLUP = 0x4,
        OUTPUT_PULLDOWN = 0x8,
        /// <summary>
        /// Zero, so plain digital output is what is left when no kind bits are set.
        /// </summary>
        OUTPUT_DIGITAL = 0x0,
        OUTPUT_PULSE_SHORT = 0x10,
        OUTPUT_PULSE_LONG = 0x20,
        OUTPUT_PWM_16 = 0x30,
        OUTPUT_PWM_14 = 0x40,
        OUTPUT_PWM_12 = 0x50,
        OUTPUT_PWM_10 = 0x60,
        OUTPUT_RCSERVO = 0x70
    }

    public enum RegRecState : ushort
    {
        Idle = 0x0,
        Continuous = 0x1,
        Single = 0x2,
        Trigger = 0x3
    }

    /// <summary>
    /// Each status is one bit, so several can be set at once; test with a bitwise AND rather than
    /// equality.
    /// </summary>
    public enum RegStatus : ushort
    {
        /// <summary>
        /// Bits 0 to 7 are fault flags that line up with the error groups, and bits 8 and up report
        /// motion, inputs and user flags.
        /// </summary>
        STATUS_INTERN = 0x0001,
        STATUS_COMM = 0x0002,
        STATUS_CURRENT = 0x0004,
        STATUS_VOLTAGE = 0x0008,
        STATUS_TEMP = 0x0010,
        STATUS_TORQUE = 0x0020,
        STATUS_LOCKED = 0x0040,
        STATUS_REGULATOR = 0x0080,
        STATUS_MOVING = 0x0100,
        STATUS_REVERSE = 0x0200,
        STATUS_TARGET = 0x0400,
        STATUS_RESERVED = 0x0800,
        STATUS_INPUTA = 0x1000,
        STATUS_INPUTB = 0x2000,
        STATUS_USER1 = 0x4000,
        STATUS_USER2 = 0x8000
    }

    public enum RegTarget : ushort
    {
        Register = 0x0,
        Analog1 = 0x1,
        Analog2 = 0x2,
        Analog3 = 0x3,
        Analog4 = 0x4,
        Encoder = 0x5,
        Pulse = 0x6
    }

    /// <summary>
    /// DalleNoAPI mode numbers used by the Setup tab; the same values as RegMode's ramp and
    /// open loop torque modes.
    /// </summary>
    public enum SmMode
    {
        RAMP_POSITION = 21,
        RAMP_SPEED = 33,
        OPENLOOP_TORQUE = 40
    }

    /// <summary>
    /// Target multiplier passed to SmTargetSettings: 1 leaves the target as given.
    /// </summary>
    public enum SmTargetFlags
    {
        ABS = 1
    }

    /// <summary>
    /// Target divisor passed to SmTargetSettings: 1 leaves the target as given.
    /// </summary>
    public enum SmTargetConditionMask
    {
        STOP_TIME = 1
    }

    /// <summary>
    /// Target source for SmTargetSource (register TargetSelect); COMMAND is RegTarget.Register.
    /// </summary>
    public enum SmTargetSource
    {
        COMMAND = 0
    }

    /// <summary>
    /// Register numbers of the DalleNoAPI register map used by the Setup tab.
    /// </summary>
    public enum SmRegister
    {
        MOTOR_TORQUE_MAX = 204,
        RAMP_SPEED_MAX = 321,
        RAMP_ACC_MAX = 322,
        RAMP_DEC_MAX = 323
    }

    /// <summary>
    /// Device registers - the following are added to REG_USER which are defined in the firmware for the actual device
    /// </summary>
    public enum Registers
    {
        /// <summary>
        /// Only a placeholder; entries are offset from REG_USER as the comment above says.
        /// </summary>
        empty       // empty register
    }

    /// <summary>
    /// Members have no explicit values, so they number from 0 in the order listed and the order
    /// must be kept.
    /// </summary>
    public enum SmResult
    {
        RESULT_OK,
        RESULT_ERROR,
        RESULT_MEM,
        RESULT_NOT_OPEN,
        RESULT_ALREADY_OPEN,
        ERROR_NOT_IMPLEMENTED,
        RESULT_PARAMETERS,
        RESULT_NOT_FOUND,
        RESULT_LOCK_TIMEOUT
    };
}
