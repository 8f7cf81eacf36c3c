using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using MelteRix;
using libEDSsharp;
using System.Threading;

namespace MelteRix 
{
    public class DalleNoContext
    {
        /*
         * This class represents a lowest level context, that can do all actual
         * communication between the PC and the DalleNo Devices.
         * Physically this is a COM port, USB-CAN device or similar.
         */
        //communiction channel types
        public enum ContextType
        {
            /// <summary>
            /// Stays NONE until the first successful open.
            /// </summary>
            NONE = -1,  //no connection type yet
            MODBUS = 0, //modbus rtu over COM port
            USB = 1,    //microusb port
            CAN = 2     //USB-CAN adapter
        }
        public ContextType currentContextType = ContextType.NONE; //type of this context
        /// <summary>
        /// Valid device addresses run from MinDeviceAddress to MaxDeviceAddress, 1 to 126
        /// inclusive.
        /// </summary>
        public readonly int MaxDeviceAddress = 126;
        public readonly int MinDeviceAddress = 1;
        // constructor
        public DalleNoContext()
        {
        }

        //destructor
        ~DalleNoContext()
        {
            //destroying the context
            Destroy();
        }

        private List<DalleNoDevice> deviceList = new List<DalleNoDevice>();
        //low level diver function context pointer in the dynamic library
        private IntPtr _context = IntPtr.Zero;
        /// <summary>
        /// Open state comes only from the native handle; every open method sets it and only Destroy
        /// clears it.
        /// </summary>
        public bool isOpen { get { return _context != IntPtr.Zero; } }
        public IntPtr context { get { return _context; } }
        //contact description, all info the user needs to know to identify the context
        private string _description = "";
        public string desription { get { return _description; } }
        //mutex for atomic access
        public Mutex mutex = new Mutex();

        #region lowLevelApi
        //dallenoapi low level driver functions imported from dll

        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr SmContextModbusCOM(int serialPort, int baudrate);    //create modbus context

        /// <summary>
        /// The device name is marshalled as an ANSI C string.
        /// </summary>
        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr SmContextModbusDevice([MarshalAs(UnmanagedType.LPStr)] string device, int baudrate);    //create modbus context

        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr SmContextUsb();    //create usb context

        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr SmContextCan(int channel, int baudrate);    //create can context

        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern SmResult SmSetTimeout(IntPtr context, int timeout_ms);    //set modus timeout

        [DllImport("DalleNoAPI.dll", CallingConvention = CallingConvention.Cdecl)]
        static extern void SmDestroy(IntPtr context);   //destroy existing context

        #endregion
        #region HighLevelApi

        /*
         * **********************************
         * High level operational functions *
         * **********************************
         */
        //open modbus communication context
        public SmResult ContextModbusCOM(int serialPort, int baudRate)
        {
            // Only one native context per object: a second open is refused so the existing handle
            // is not overwritten and lost.
            if (isOpen)
                return SmResult.RESULT_ALREADY_OPEN;
            else
                _context = SmContextModbusCOM(serialPort, baudRate);
            //error handling
            if (context != IntPtr.Zero)
            {
                // Serial port 3 is shown as "COM3".
                _description = string.Format("COM{0}", serialPort);
                currentContextType = ContextType.MODBUS;
                return SmResult.RESULT_OK;
            }
            else
                return SmResult.RESULT_ERROR;
        }

        //you can also use this to create a old style modbus context direcrly with a device name
        public SmResult ContextModbusDevice(string device, int baudRate)
        {
            if (isOpen)
                return SmResult.RESULT_ALREADY_OPEN;

            _context = SmContextModbusDevice(device, baudRate);
            //error handling
            if (_context != IntPtr.Zero)
            {
                // Drops the Win32 "\\.\" prefix, so "\\.\COM12" gives "COM12" and "\\.\/dev/ttyS0"
                // gives "/dev/ttyS0".
                _description = device.StartsWith(@"\\.\") ? device.Substring(4) : device;
                currentContextType = ContextType.MODBUS;
                return SmResult.RESULT_OK;
            }
            else
                return SmResult.RESULT_ERROR;
        }

        //open usb communication context
        public SmResult ContextUsb()
        {
            if (isOpen)
                return SmResult.RESULT_ALREADY_OPEN;
            else
                _context = SmContextUsb();
            //error handling
            if (context != IntPtr.Zero)
            {
                _description = "USB";
                currentContextType = ContextType.USB;
                return SmResult.RESULT_OK;
            }
            else
                return SmResult.RESULT_ERROR;
        }

        //open can communication context
        public SmResult ContextCan(int channel, int baudrate)
        {
            if (isOpen)
                return SmResult.RESULT_ALREADY_OPEN;
            else
                _context = SmContextCan(channel, baudrate);
            //error handling
            if (context != IntPtr.Zero)
            {
                currentContextType = ContextType.CAN;
                _description = "CAN";
                return SmResult.RESULT_OK;
            }
            else
                return SmResult.RESULT_ERROR;
        }

        //destroy current context if open
        public SmResult Destroy()
        {
            // With nothing open this returns RESULT_ERROR and touches nothing, so calling Destroy
            // twice is harmless.
            if (_context == IntPtr.Zero)
                return SmResult.RESULT_ERROR;
            else
            {
                SmDestroy(context);
                // The handle is zeroed right after SmDestroy so later calls, and the finalizer's
                // Destroy, never pass a destroyed handle to the driver again.
                _context = IntPtr.Zero;
                _description = "";
                return SmResult.RESULT_OK;
            }
        }

        /// <summary>
        /// The timeout goes to the current native context, so it has to be set after opening and
        /// again after each reopen.
        /// </summary>
        public SmResult SetTimeout(int timeout_ms)
        {
            // Without an open context nothing reaches the driver and RESULT_NOT_OPEN is returned.
            if (isOpen)
                return SmSetTimeout(_context, timeout_ms);
            return SmResult.RESULT_NOT_OPEN;
        }
        #endregion
    }
}
