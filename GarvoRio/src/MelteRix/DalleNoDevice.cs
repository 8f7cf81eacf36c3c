/*
 * Wraps one motor-drive unit reached through a native DLL, opened inside a shared DalleNoContext
 * whose mutex serializes the calls made on the link. Open gets a native handle and settles the
 * unit's address, either read back from the device or taken from the caller; Close and the
 * finalizer release that handle. Register reads and writes take one of two routes. In bridge mode
 * they are sent as arrays of 16-bit words addressed to the unit's id. Otherwise they pass through
 * WrapperSetGet, which on a CAN context first turns the register number into a CAN index and
 * subindex. The other public methods check isOpen, wait up to a second for the mutex, forward to
 * one native function and release the mutex.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using ZedGraph;
using System.Data;
using libEDSsharp;

namespace MelteRix
{
    public class DalleNoDevice
    {
        /// <summary>
        /// Shared link state: its context handle is used by SmOpen and the scans, its isOpen feeds
        /// this object's isOpen, and its mutex is taken before every locked native call.
        /// </summary>
        private DalleNoContext context;
        /// <summary>
        /// When set, CAN lookups in WrapperSetGet use only this table (columns modbus_register,
        /// can_index, can_subindex); when null they fall back to commonCanRegisters.
        /// </summary>
        public DataTable registerMap;
        /// <summary>
        /// The unit id sent with every bridge call; Open sets it, and the public setter can change
        /// it without reopening.
        /// </summary>
        private int _deviceAddress;
        /// <summary>
        /// Milliseconds that each Monitor.TryEnter waits for the context mutex before giving up.
        /// </summary>
        private const int mutexTimeout = 1000;
        /// <summary>
        /// CAN index/subindex pairs for the few common registers, so that Open's address read and
        /// the version reads work on a CAN context before any registerMap is loaded.
        /// </summary>
        private readonly Dictionary<UInt16, CanIndex> commonCanRegisters = new Dictionary<ushort, CanIndex>
        {
            {(UInt16)CommonRegisters.REG_VER_PARAMETERS, new CanIndex { index = 8193, subindex = 0 } },
            {(UInt16)CommonRegisters.REG_VER_FIRMWARE, new CanIndex { index = 8194, subindex = 0 } },
            {(UInt16)CommonRegisters.REG_VER_HARDWARE, new CanIndex { index = 8195, subindex = 0 } },
            {(UInt16)CommonRegisters.REG_MODEL_NAME, new CanIndex { index = 8202, subindex = 0 } },
            {(UInt16)CommonRegisters.REG_SERIAL_NUMBER, new CanIndex { index = 8212, subindex = 0 } },
            {(UInt16)CommonRegisters.REG_ADDRESS, new CanIndex { index = 8242, subindex = 0 } }
        };
        /// <summary>
        /// Chooses between the bridge word-array path and the WrapperSetGet path in every Set/Get
        /// method.
        /// </summary>
        private bool _bridgeMode = false;
        private int _usbAddress;
        /// <summary>
        /// Native handle from SmOpen; IntPtr.Zero means this unit is not open, and Close resets it
        /// to that.
        /// </summary>
        private IntPtr handle = IntPtr.Zero;

        /// <summary>
        /// Length of the buffer RecGet allocates and hands to SmRecGet for one channel.
        /// </summary>
        public const int RECORDER_SAMPLES = 500;
        public const int RECORDER_RATE = 2048;

        /// <summary>
        /// Only stores the context; nothing is opened until Open is called.
        /// </summary>
        public DalleNoDevice(DalleNoContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Releases the native handle if the object is collected while still open; Close zeroes the
        /// handle, so a later explicit Close does nothing.
        /// </summary>
        ~DalleNoDevice()
        {
            this.Close();
        }


        //
        // From DalleNoAPI.h
        //

        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr SmOpen(IntPtr context, int deviceAddr);
        /// <summary>
        /// Scans run on the context handle rather than a unit handle; the address found is returned
        /// through the out parameter.
        /// </summary>
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmScanNext(IntPtr context, int startAddr, out int nextAddr, int timeout);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmScanPrev(IntPtr context, int startAddr, out int prevAddr, int timeout);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern void SmClose(IntPtr handle);
        /// <summary>
        /// Returns a pointer to an ANSI string, which ErrorString copies into a managed string.
        /// </summary>
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr SmErrorString(IntPtr handle);

        // Single register get/set
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmGet8(IntPtr handle, int modbus_register, out byte data);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmSet8(IntPtr handle, int modbus_register, byte data);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmGet16(IntPtr handle, int modbus_register, out ushort data);

        // Multiple and individual 16-bit register access over bridge interface
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmBridgeGet16(IntPtr handle, int modbus_register, byte id, ushort[] data, int nr);
        /// <summary>
        /// SmSet16 writes one value; the bridge variants take a unit id plus a word array and a
        /// count of words.
        /// </summary>
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmSet16(IntPtr handle, int modbus_register, ushort data);
        /// <summary>
        /// Bridge writes send nr consecutive 16-bit words starting at modbus_register to the unit
        /// with the given id.
        /// </summary>
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmBridgeSet16(IntPtr handle, int modbus_register, byte id, ushort[] data, int nr);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmGet32(IntPtr handle, int modbus_register, out uint data);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmSet32(IntPtr handle, int modbus_register, uint data);
        /// <summary>
        /// Fills a caller-supplied StringBuilder, so its capacity must be set before the call, as
        /// GetString does.
        /// </summary>
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmGetString(IntPtr handle, int modbus_register, [MarshalAs(UnmanagedType.LPStr)] StringBuilder str);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmSetString(IntPtr handle, int modbus_register, [MarshalAs(UnmanagedType.LPStr)] String str);

        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmOutputControl(IntPtr handle, int nr, int settings);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmOutput(IntPtr handle, int nr, int data);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmEncoderControl(IntPtr handle, int type, int filter, int direction);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmHomeSequence(IntPtr handle, int nr, int condition, int direction, int polarity, int filter, int speed);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmHomeParameters(IntPtr handle, int offset, int speed, int acc, int torque, int done);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmHome(IntPtr handle);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmRegulator(IntPtr handle, int Kp, int Ki, int Kd, int limit, int delay);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmFeedforward(IntPtr handle, int friction, int inertia);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmRamp(IntPtr handle, int speed, int acc, int dec, int jerk);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmMode(IntPtr handle, int mode);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmTargetSource(IntPtr handle, int source);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmTarget(IntPtr handle, int value);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmTargetSettings(IntPtr handle, int mul, int div, int offset, int min, int max, int hysteresis, int filter);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmEventTrig(IntPtr handle, int nr, int type, int filter, int operation, int modbus_register, int lit);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmEventAction(IntPtr handle, int nr, int operation, int modbus_register, int lit, int destination);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmRecSettings(IntPtr handle, int period, int preceding, int ch1, int ch2, int ch3, int ch4);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmRecStart(IntPtr handle, int mode, int trigger);
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmRecStatus(IntPtr handle, out UInt16 status);
        /// <summary>
        /// Writes samples into the caller's array; RecGet supplies one of RECORDER_SAMPLES
        /// elements.
        /// </summary>
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        private static extern SmResult SmRecGet(IntPtr handle, int channel, ushort[] dataPtr);


        //
        // End of DLL
        //
        

        private delegate SmResult DelSetGet<T>(IntPtr handle, int modbus_register, ref T data);

        /// <summary>
        /// Shared non-bridge path for Set/Get. The delegate takes data by ref so one wrapper can
        /// serve writes (value passed in) and reads (value filled by an out-parameter lambda). The
        /// lock is released in finally, including on the early error returns inside the try.
        /// </summary>
        private SmResult WrapperSetGet<T>(DelSetGet<T> dll_function_reference, int modbus_register, ref T data)
        {
            // The open check comes before the lock, so a closed unit never waits on the mutex.
            if (!isOpen) return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            SmResult res = SmResult.RESULT_ERROR;
            try
            {
                // On CAN the DLL expects an encoded index/subindex rather than the raw register
                // number, so the register is translated first.
                if (this.context.currentContextType == DalleNoContext.ContextType.CAN)
                {
                    CanIndex ci = new CanIndex { index = 0, subindex = 0 };
                    if (this.registerMap != null)
                    {
                        // The filter is a DataTable expression; it must match exactly one row,
                        // because zero or several rows give RESULT_ERROR without calling the DLL.
                        DataRow[] rows = this.registerMap.Select(String.Format("modbus_register='{0}'", modbus_register));
                        if (rows.Length != 1) return SmResult.RESULT_ERROR;
                        // A row whose CAN columns are empty is treated as a register with no CAN
                        // mapping.
                        if (rows[0]["can_index"] == DBNull.Value || rows[0]["can_subindex"] == DBNull.Value) return SmResult.RESULT_ERROR;
                        ci.index = Convert.ToUInt16(rows[0]["can_index"]);
                        ci.subindex = Convert.ToByte(rows[0]["can_subindex"]);
                    }
                    else
                    {
                        // Convert.ToUInt16 throws OverflowException for negative numbers or
                        // numbers above 65535; finally still releases the mutex before it
                        // propagates.
                        if (!commonCanRegisters.TryGetValue(Convert.ToUInt16(modbus_register), out ci))
                            return SmResult.RESULT_ERROR;
                    }
                    // ToBitField packs the index and subindex into the int argument the DLL takes
                    // in place of a register number.
                    res = dll_function_reference(handle, ci.ToBitField(), ref data);
                }
                else
                {
                    res = dll_function_reference(handle, modbus_register, ref data);
                }
            }

            finally
            {
                Monitor.Exit(context.mutex);
            }
            return res;
        }



        /// <summary>
        /// In bridge mode the byte is widened to one 16-bit word, because the bridge only writes
        /// words.
        /// </summary>
        public SmResult Set8(int modbus_register, byte data)
        {
            // Modbus bridge
            if (this.bridgeMode)
            {
                if (!isOpen) return SmResult.RESULT_NOT_OPEN;
                if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                    return SmResult.RESULT_LOCK_TIMEOUT;
                SmResult res = SmResult.RESULT_ERROR;
                try
                {
                    // Sends one word to the unit id held in _deviceAddress, which Open set.
                    res = SmBridgeSet16(handle, modbus_register, (byte)this._deviceAddress, new UInt16[] { data }, 1);
                }
                finally
                {
                    Monitor.Exit(context.mutex);

                }
                return res;
            }
            else
            {
                return this.WrapperSetGet<byte>((IntPtr h, int reg, ref byte d) => SmSet8(h, reg, d), modbus_register, ref data);
            }
        }

        /// <summary>
        /// Same two routes as Set8; the bridge route sends one word.
        /// </summary>
        public SmResult Set16(int modbus_register, UInt16 data)
        {
            if (this.bridgeMode)
            {
                if (!isOpen) return SmResult.RESULT_NOT_OPEN;
                if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                    return SmResult.RESULT_LOCK_TIMEOUT;
                SmResult res = SmResult.RESULT_ERROR;
                try
                {
                    res = SmBridgeSet16(handle, modbus_register, (byte)this._deviceAddress, new UInt16[] { data }, 1);
                }
                finally
                {
                    Monitor.Exit(context.mutex);
                }
                return res;
            }
            else
            {
                return this.WrapperSetGet<UInt16>((IntPtr h, int reg, ref UInt16 d) => SmSet16(h, reg, d), modbus_register, ref data);
            }
        }

        /// <summary>
        /// In bridge mode the 32-bit value is split into two words, low word first.
        /// </summary>
        public SmResult Set32(int modbus_register, UInt32 data)
        {
            if (this.bridgeMode)
            {
                if (!isOpen) return SmResult.RESULT_NOT_OPEN;
                if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                    return SmResult.RESULT_LOCK_TIMEOUT;
                SmResult res = SmResult.RESULT_ERROR;
                try
                {
                    // Example: 0x12345678 is sent as {0x5678, 0x1234}, written to modbus_register
                    // and the register after it.
                    res = SmBridgeSet16(handle, modbus_register, (byte)this._deviceAddress, new UInt16[] { (ushort)(data), (ushort)(data >> 16) }, 2);
                }
                finally
                {
                    Monitor.Exit(context.mutex);

                }
                return res;
            }
            else
            {
                return this.WrapperSetGet<UInt32>((IntPtr h, int reg, ref UInt32 d) => SmSet32(h, reg, d), modbus_register, ref data);
            }
        }

        /// <summary>
        /// data is set to 0 first, so it stays 0 whenever the method returns before a read.
        /// </summary>
        public SmResult Get8(int modbus_register, out byte data)
        {
            data = 0;
            if (this.bridgeMode)
            {
                if (!isOpen) return SmResult.RESULT_NOT_OPEN;
                if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                    return SmResult.RESULT_LOCK_TIMEOUT;
                SmResult res = SmResult.RESULT_ERROR;
                try
                {
                    UInt16[] d = new UInt16[1];
                    res = SmBridgeGet16(handle, modbus_register, (byte)this._deviceAddress, d, 1);
                    // Only the low byte of the word is kept: 0x01FF yields 0xFF.
                    data = (byte)(d[0]);
                }
                finally
                {
                    Monitor.Exit(context.mutex);

                }
                return res;
            }
            else
            {
                return this.WrapperSetGet<byte>((IntPtr h, int reg, ref byte d) => SmGet8(h, reg, out d), modbus_register, ref data);
            }
        }

        /// <summary>
        /// deviceAddress is used only in bridge mode; 0 there means this unit's own address, and
        /// the non-bridge path ignores it.
        /// </summary>
        public SmResult Get16(int modbus_register, out UInt16 data, int deviceAddress = 0)
        {
            data = 0;

            SmResult result = SmResult.RESULT_ERROR;
            if (this.bridgeMode)
            {
                if (!isOpen) return SmResult.RESULT_NOT_OPEN;
                if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                    return SmResult.RESULT_LOCK_TIMEOUT;
                result = SmResult.RESULT_ERROR;
                try
                {
                    UInt16[] dataPtr = new UInt16[1];
                    // A nonzero argument lets one open handle read a register from a different
                    // unit id on the bridge.
                    if(deviceAddress == 0)
                    {
                        deviceAddress = this._deviceAddress;
                    }
                    // The bridge read runs on a worker task; after 100 ms without an answer the
                    // result is RESULT_ERROR, but the lock is released in finally only once the
                    // native call has ended, so no later call shares the link with it.
                    System.Threading.Tasks.Task task = System.Threading.Tasks.Task.Run(() =>
                    {
                        result = SmBridgeGet16(
                            handle,
                            modbus_register,
                           (byte)deviceAddress,
                            dataPtr,
                            1
                        );
                    });

                    // wait 100ms for device to give data, if not return fail (error), also needed if device is in usb mode
                    if (!task.Wait(100))
                    {
                        // On this path data stays 0 and any result the task sets later is
                        // discarded.
                        task.Wait();
                        return SmResult.RESULT_ERROR;
                    }
                    // Reached only when the task finished within the wait, so dataPtr holds the
                    // value the native call wrote.
                    data = dataPtr[0];

                }
                finally
                {
                    Monitor.Exit(context.mutex);

                }
                // result was written by the task's closure; the completed wait above makes that
                // value visible here.
                return result;
            }
            else
            {
                return this.WrapperSetGet<UInt16>((IntPtr h, int reg, ref UInt16 d) => SmGet16(h, reg, out d), modbus_register, ref data);
            }
        }

        /// <summary>
        /// The bridge route reads two words and joins them low word first, matching Set32.
        /// </summary>
        public SmResult Get32(int modbus_register, out UInt32 data)
        {
            data = 0;
            if (this.bridgeMode)
            {
                if (!isOpen) return SmResult.RESULT_NOT_OPEN;
                if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                    return SmResult.RESULT_LOCK_TIMEOUT;
                SmResult res = SmResult.RESULT_ERROR;
                try
                {
                    UInt16[] d = new UInt16[2];
                    res = SmBridgeGet16(handle, modbus_register, (byte)this._deviceAddress, d, 2);
                    // Example: {0x5678, 0x1234} becomes 0x12345678.
                    data = d[0] | ((UInt32)d[1] << 16);
                }
                finally
                {
                    Monitor.Exit(context.mutex);

                }
                return res;
            }
            else
            {
                return this.WrapperSetGet<UInt32>((IntPtr h, int reg, ref UInt32 d) => SmGet32(h, reg, out d), modbus_register, ref data);
            }
        }

        /// <summary>
        /// str starts empty and stays empty on the early returns. The buffer must hold at least 20
        /// bytes, since bytes up to index 19 are written.
        /// </summary>
        public SmResult GetString(int modbus_register, out string str)
        {
            str = "";
            byte[] data = new byte[DalleNoCommon.stringSize];
            SmResult res = SmResult.RESULT_ERROR;
            if (this.bridgeMode)
            {
                if (!isOpen) return SmResult.RESULT_NOT_OPEN;
                if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                    return SmResult.RESULT_LOCK_TIMEOUT;
                try
                {
                    // The bridge string field is ten words, each carrying two bytes.
                    UInt16[] d = new UInt16[10];
                    res = SmBridgeGet16(handle, modbus_register, (byte)this._deviceAddress, d, 10);
                    for (int n = 0; n < 10; n++)
                    {
                        // Each word puts its low byte first: word 0x4241 gives bytes 0x41 then
                        // 0x42.
                        data[n * 2] = (byte)d[n];
                        data[n * 2 + 1] = (byte)(d[n] >> 8);
                    }
                    // Byte 19 is forced to zero whatever the device sent.
                    data[19] = 0;
                    str = Encoding.UTF8.GetString(data);
                }
                finally
                {
                    Monitor.Exit(context.mutex);

                }
                return res;
            }
            else
            {
                // Capacity is set before the call because SmGetString writes into this buffer.
                StringBuilder sb = new StringBuilder(DalleNoCommon.stringSize);
                res = this.WrapperSetGet<StringBuilder>((IntPtr h, int reg, ref StringBuilder s) => SmGetString(h, reg, s), modbus_register, ref sb);
                str = sb.ToString();
                return res;
            }
        }

        /// <summary>
        /// The bridge route packs the text into ten words; the other route hands the string to
        /// SmSetString, marshalled as an ANSI C string.
        /// </summary>
        public SmResult SetString(int modbus_register, string str)
        {
            if (this.bridgeMode)
            {
                if (!isOpen) return SmResult.RESULT_NOT_OPEN;
                if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                    return SmResult.RESULT_LOCK_TIMEOUT;
                SmResult res = SmResult.RESULT_ERROR;
                try
                {
                    UInt16[] d = new UInt16[10];
                    byte[] data = new byte[DalleNoCommon.stringSize];
                    // At most 20 encoded bytes fill the 20-byte buffer, whatever the characters
                    // take; unused bytes stay zero, so the device sees a zero-padded field.
                    byte[] encoded = Encoding.UTF8.GetBytes(str);
                    Array.Copy(encoded, data, Math.Min(encoded.Length, DalleNoCommon.stringSize));
                    for (int n = 0; n < 10; n++)
                    {
                        // Two bytes form one word, low byte first: bytes 0x41, 0x42 give 0x4241,
                        // the reverse of GetString's unpacking.
                        d[n] = (UInt16)(data[n * 2] + (data[n * 2 + 1] << 8));
                    }
                    res = SmBridgeSet16(handle, modbus_register, (byte)this._deviceAddress, d, 10);
                }
                finally
                {
                    Monitor.Exit(context.mutex);

                }
                return res;
            }
            else
            {
                return this.WrapperSetGet<string>((IntPtr h, int reg, ref string s) => SmSetString(h, reg, s), modbus_register, ref str);
            }
        }
        /// <summary>
        /// Only the three version registers are formatted; any other register, or a failed read,
        /// gives an empty string.
        /// </summary>
        public String VersionToString(CommonRegisters register)
        {
            if (register == CommonRegisters.REG_VER_HARDWARE ||
                register == CommonRegisters.REG_VER_FIRMWARE ||
                register == CommonRegisters.REG_VER_PARAMETERS)
            {
                UInt16 val;
                // Passing 0 makes a bridge read go to this unit's own address.
                SmResult res = this.Get16((UInt16)register, out val, 0);
                if (res == SmResult.RESULT_OK)
                {
                    // High byte and low byte print as two hex digits each: 0x0102 becomes "01.02",
                    // 0x1A0F becomes "1a.0f".
                    return String.Format("{0:x2}.{1:x2}", (val >> 8), (val & 0xFF));
                }
            }
            return "";
        }
        /// <summary>
        /// The checks run in a fixed order. A bad address throws, a closed context returns
        /// RESULT_NOT_OPEN, an already open unit throws, and a busy mutex throws TimeoutException
        /// rather than returning RESULT_LOCK_TIMEOUT. usbAddress is used only on a USB context.
        /// </summary>
        public SmResult Open(Int32 deviceAddress, int usbAddress = 0)
        {
            if (deviceAddress < 0 || deviceAddress > context.MaxDeviceAddress)
                throw new ArgumentException("Address '" + deviceAddress + "' outside permitted range '0-" + (context.MaxDeviceAddress) + "' .");
            if (!this.context.isOpen) return SmResult.RESULT_NOT_OPEN;
            if (this.isOpen) throw new InvalidOperationException("Dalleno unit already open!");
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                throw new TimeoutException();
            try
            {
                SmResult readResult; UInt16 readAddress;
                // On USB the handle is opened by usbAddress; deviceAddress is then either given
                // or, when 0, read from the device.
                if(context.currentContextType == DalleNoContext.ContextType.USB)
                {
                    handle = SmOpen(context.context, usbAddress);
                    // A failed SmOpen leaves handle zero, so isOpen stays false.
                    if (handle == IntPtr.Zero) { 
                        this._deviceAddress = 0;
                        this._usbAddress = 0;
                        return SmResult.RESULT_ERROR;
                    }
                    if(deviceAddress == 0)
                    {
                        // Get16 re-enters the mutex already held here, which Monitor allows on the
                        // same thread. It succeeds because handle is already set, so isOpen is
                        // true.
                        readResult = this.Get16((UInt16)CommonRegisters.REG_ADDRESS, out readAddress, 0);
                        if(readResult != SmResult.RESULT_OK)
                        {
                            // The handle opened above is closed, so the object is left not open.
                            this.Close();
                            this._deviceAddress = 0;
                            this._usbAddress = 0;
                            return SmResult.RESULT_ERROR;
                        }
                        // The address read from the device becomes the unit id for later bridge
                        // calls.
                        this._deviceAddress = readAddress;
                    }
                    else
                    {
                        this._deviceAddress = deviceAddress;
                    }
                    this._usbAddress = usbAddress;

                    return SmResult.RESULT_OK;
                }
                else
                {
                    // On other contexts the handle is opened by the unit's address itself, and the
                    // device must confirm it.
                    handle = SmOpen(context.context, deviceAddress);
                    if (handle == IntPtr.Zero) { 
                        this._deviceAddress = 0;
                        return SmResult.RESULT_ERROR; 
                    }

                    // Get16 sets readAddress to 0 before reading, so a failed read also fails the
                    // comparison below.
                    readResult = this.Get16((UInt16)CommonRegisters.REG_ADDRESS, out readAddress, 0);
                    // A device that answers with another address is rejected, so later calls never
                    // go to the wrong unit.
                    if (readAddress != deviceAddress || readResult != SmResult.RESULT_OK)
                    {
                        // Close zeroes the handle, leaving this object not open so Open can be
                        // called again.
                        this.Close();
                        return SmResult.RESULT_ERROR;

                    }

                    this._deviceAddress = readAddress;
                    return SmResult.RESULT_OK;
                }
            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// Safe to call more than once: only a nonzero handle is passed to SmClose, and it is
        /// zeroed afterwards.
        /// </summary>
        public void Close()
        {
            if (this.handle != IntPtr.Zero)
            {
                SmClose(this.handle);
                this.handle = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Needs both a handle and an open context, so closing the context makes every unit report
        /// closed without touching its handle.
        /// </summary>
        public Boolean isOpen
        {
            get { return this.handle != IntPtr.Zero && this.context.isOpen; }
        }

        /// <summary>
        /// Needs only the context to be open, not this unit; nextAddr is -1 when the context is
        /// closed.
        /// </summary>
        public SmResult ScanNext(int startAddr, out int nextAddr)
        {
            if (!context.isOpen)
            {
                nextAddr = -1;
                return SmResult.RESULT_NOT_OPEN;
            }
            // The timeout argument passed to the DLL is 0.
            return SmScanNext(this.context.context, startAddr, out nextAddr, 0);
        }

        /// <summary>
        /// Mirrors ScanNext in the other direction, with prevAddr -1 when the context is closed.
        /// </summary>
        public SmResult ScanPrev(int startAddr, out int prevAddr)
        {
            if (!context.isOpen)
            {
                prevAddr = -1;
                return SmResult.RESULT_NOT_OPEN;
            }
            return SmScanPrev(this.context.context, startAddr, out prevAddr, 0);
        }

        /// <summary>
        /// Setting this redirects later bridge reads and writes to another unit id; the handle is
        /// not reopened.
        /// </summary>
        public int deviceAddress
        {
            get
            {
                return this._deviceAddress;
            }
            set
            {
                this._deviceAddress = value;
            }
        }

        /// <summary>
        /// Can be switched at any time; each later Set/Get call picks its route from the current
        /// value.
        /// </summary>
        public bool bridgeMode
        {
            get
            {
                return this._bridgeMode;
            }
            set
            {
                this._bridgeMode = value;
            }
        }

        /// <summary>
        /// Read-only; set by Open on a USB context and reset to 0 when that open fails.
        /// </summary>
        public int usbAddress
        {
            get
            {
                return this._usbAddress;
            }
        }

        /// <summary>
        /// When not open this returns the enum name of RESULT_NOT_OPEN, not a message from the DLL.
        /// </summary>
        public String ErrorString()
        {
            if (!isOpen) return SmResult.RESULT_NOT_OPEN.ToString();
            return Marshal.PtrToStringAnsi(SmErrorString(this.handle));
        }
        /// <summary>
        /// This method and the ones below follow one pattern: open check, mutex wait of
        /// mutexTimeout, one native call with this unit's handle, and release in finally even if
        /// the call throws.
        /// </summary>
        public SmResult OutputControl(int nr, int settings)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmOutputControl(this.handle, nr, settings);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }
        /// <summary>
        /// Same locked pass-through as OutputControl, forwarding nr and data to SmOutput.
        /// </summary>
        public SmResult Output(int nr, int data)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmOutput(this.handle, nr, data);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// Forwards the encoder type, filter and direction unchanged to SmEncoderControl.
        /// </summary>
        public SmResult EncoderControl(int type, int filter, int direction)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmEncoderControl(this.handle, type, filter, direction);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// All six arguments are passed unchanged to the native SmHomeSequence.
        /// </summary>
        public SmResult HomeSequence(int nr, int condition, int direction, int polarity, int filter, int speed)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmHomeSequence(this.handle, nr, condition, direction, polarity, filter, speed);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// This public method has the same name as the extern. The call below passes the handle
        /// first, which matches only the static extern's parameters, so it does not recurse.
        /// </summary>
        public SmResult SmHomeParameters(int offset, int speed, int acc, int torque, int doneMode)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmHomeParameters(this.handle, offset, speed, acc, torque, doneMode);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// The parameterless public SmHome and the extern SmHome(IntPtr) are told apart by their
        /// arguments, so the inner call reaches the DLL.
        /// </summary>
        public SmResult SmHome()
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmHome(this.handle);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// The gains, limit and delay go unchanged to SmRegulator.
        /// </summary>
        public SmResult Regulator(int Kp, int Ki, int Kd, int limit, int delay)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmRegulator(this.handle, Kp, Ki, Kd, limit, delay);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// Forwards friction and inertia unchanged to SmFeedforward.
        /// </summary>
        public SmResult Feedforward(int friction, int inertia)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmFeedforward(this.handle, friction, inertia);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }
        /// <summary>
        /// Forwards speed, acceleration, deceleration and jerk unchanged to SmRamp.
        /// </summary>
        public SmResult Ramp(int speed, int acc, int dec, int jerk)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmRamp(this.handle, speed, acc, dec, jerk);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// The mode number is passed straight through to SmMode.
        /// </summary>
        public SmResult Mode(int mode)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmMode(this.handle, mode);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// The source value is passed straight through to SmTargetSource.
        /// </summary>
        public SmResult TargetSource(int source)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmTargetSource(this.handle, source);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// The value is passed straight through to SmTarget.
        /// </summary>
        public SmResult Target(int value)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmTarget(this.handle, value);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// All seven settings go unchanged to SmTargetSettings.
        /// </summary>
        public SmResult TargetSettings(int mul, int div, int offset, int min, int max, int hysteresis, int filter)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmTargetSettings(this.handle, mul, div, offset, min, max, hysteresis, filter);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// Same name as the extern. The inner call with the handle first resolves to the static
        /// extern, not to this six-argument method.
        /// </summary>
        public SmResult SmEventTrig(int nr, int type, int filter, int operation, int modbus_register, int lit)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmEventTrig(this.handle, nr, type, filter, operation, modbus_register, lit);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// The src argument is passed in the extern's modbus_register position, and dest as
        /// destination.
        /// </summary>
        public SmResult SmEventAction(int nr, int operation, int src, int lit, int dest)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmEventAction(this.handle, nr, operation, src, lit, dest);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// The period, the preceding count and four channel selectors go unchanged to
        /// SmRecSettings.
        /// </summary>
        public SmResult RecSettings(int period, int preceding, int ch1, int ch2, int ch3, int ch4)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmRecSettings(this.handle, period, preceding, ch1, ch2, ch3, ch4);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// Forwards mode and trigger unchanged to SmRecStart.
        /// </summary>
        public SmResult RecStart(int mode, int trigger)
        {
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmRecStart(this.handle, mode, trigger);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }

        /// <summary>
        /// status is zeroed before the checks, so it reads 0 after RESULT_NOT_OPEN or
        /// RESULT_LOCK_TIMEOUT.
        /// </summary>
        public SmResult RecStatus(out UInt16 status)
        {
            status = 0;
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmRecStatus(this.handle, out status);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }
        /// <summary>
        /// The 500-element array is allocated before the checks, so callers get a zero-filled
        /// buffer of that length even when the call is refused.
        /// </summary>
        public SmResult RecGet(int channel, out UInt16[] dataPtr)
        {
            dataPtr= new ushort[RECORDER_SAMPLES];
            if (!isOpen)
                return SmResult.RESULT_NOT_OPEN;
            if (!Monitor.TryEnter(context.mutex, mutexTimeout))
                return SmResult.RESULT_LOCK_TIMEOUT;
            try
            {
                return SmRecGet(this.handle, channel, dataPtr);

            }
            finally
            {
                Monitor.Exit(context.mutex);
            }
        }


    }

}
