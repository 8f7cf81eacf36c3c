/*
 * Drives the main form's Start tab through its own controls and reads back what it shows, then
 * calls the device and context classes directly to check their result codes. Each form test shows
 * a fresh form and closes it in finally, so a failed assertion leaves no window or connection
 * behind. The assertions expect the unit at address 1 to report model DN-STUB, serial STUB-0001
 * and parameter file PrinoNo_p01.05.dat. A test that changes a unit register writes the old value
 * back in finally, so later tests find the same readings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MelteRix;
using Xunit;
using static GarvoRio.Tests.TestSupport;

namespace GarvoRio.Tests
{
    /// <summary>Connect, scan and live status through the Start tab's own handlers, and DalleNoDevice's rules.</summary>
    public class ConnectionTests
    {
        /// <summary>
        /// The status-strip label carries both the connect result and the error and scan messages,
        /// so every test that checks an outcome reads it here.
        /// </summary>
        static string Status(Form form) => Get<ToolStripStatusLabel>(form, "toolStripStatusLabelConnection").Text;
        /// <summary>
        /// Returns the Text of each named control in the order given, so a whole set of fields can
        /// be compared with one expected array.
        /// </summary>
        static string[] Texts(Form form, params string[] controls) => controls.Select(c => Get<Control>(form, c).Text).ToArray();

        /// <summary>
        /// Picks the link by checking its radio button before clicking Connect, because the
        /// following assertions expect a connection over that link.
        /// </summary>
        static void Connect(Form form, string radioButton)
        {
            Get<RadioButton>(form, radioButton).Checked = true;
            Click(form, "buttonConnect");
        }

        /// <summary>
        /// The serial row passes null, so the port name is taken from the form's combo box at run
        /// time instead of from the attribute.
        /// </summary>
        [Theory]
        [InlineData("radioButton_usb", "USB #1")]
        [InlineData("radioButton_can", "CAN")]
        [InlineData("radioButton_serial", null)] // the first port of the list
        public void ConnectShowsTheUnitAndDisconnectResets(string radioButton, string connection)
        {
            var form = ShowForm();
            try
            {
                // For USB and CAN the attribute already names the link; for serial, the value
                // SelectPort returns from the combo box is the name the status line must show.
                connection = connection ?? SelectPort(Get<ComboBox>(form, "comPortSelection"));
                Connect(form, radioButton);
                Assert.Equal($"Connected to {connection} address 1 (PrinoNo_p01.05.dat)", Status(form));
                Assert.Equal(new[] { "1", "DN-STUB", "STUB-0001", "01.00", "02.10", "01.05" },
                    Texts(form, "textBoxAddress", "textBoxDeviceModel", "textBoxDeviceSerial", "textBoxDeviceHardware", "textBoxDeviceFirmware", "textBoxDeviceVerParam"));

                // The same button toggles the connection: a second click disconnects, resets the
                // device fields to "-" and puts the caption back to "Connect".
                Click(form, "buttonConnect");
                Assert.StartsWith("Disconnected, API DLL v", Status(form));
                Assert.Equal(new[] { "Connect", "-", "-" }, Texts(form, "buttonConnect", "textBoxDeviceModel", "textBoxDeviceSerial"));
                // The form's context must be closed too, not only the device, after the
                // disconnect.
                Assert.False(Get<DalleNoContext>(form, "context").isOpen);
            }
            finally { Close(form); }
        }

        [Fact]
        public void SerialConnectWithoutPortCannotConnectBus()
        {
            var form = ShowForm();
            try
            {
                // Index -1 leaves no port chosen, so the serial connect has nothing to open: the
                // status reports the bus failure and the context stays closed.
                Get<ComboBox>(form, "comPortSelection").SelectedIndex = -1;
                Connect(form, "radioButton_serial");
                Assert.Equal("Could not connect bus", Status(form));
                Assert.False(Get<DalleNoContext>(form, "context").isOpen);
            }
            finally { Close(form); }
        }

        [Theory]
        [InlineData("radioButton_can")] // bus: probes the addresses
        [InlineData("radioButton_usb")] // USB: steps through the USB units
        public void ScanGoesToTheNextAndPreviousUnit(string radioButton)
        {
            var form = ShowForm();
            // The "none found" message stands for a second before the unit is shown again.
            var said = new List<string>();
            // Every status text is recorded as it is set, because reading Status at the end would
            // see only the unit text that replaces the message.
            Get<ToolStripStatusLabel>(form, "toolStripStatusLabelConnection").TextChanged += (s, e) => said.Add(((ToolStripItem)s).Text);
            try
            {
                Connect(form, radioButton);
                // From unit 1, on both CAN and USB, the next unit found is the one at address 5.
                Click(form, "buttonScanNext");
                Assert.Equal(new[] { "5", "STUB-0005" }, Texts(form, "textBoxAddress", "textBoxDeviceSerial"));
                Assert.EndsWith("address 5 (PrinoNo_p01.05.dat)", Status(form));

                // Cleared so the Contains check below sees only the texts set by the second scan.
                said.Clear();
                Click(form, "buttonScanNext");
                Assert.Contains("Found no other device in search direction", said);
                // A scan that finds nothing leaves the form on unit 5 rather than dropping the
                // connection.
                Assert.Equal(new[] { "5", "STUB-0005" }, Texts(form, "textBoxAddress", "textBoxDeviceSerial"));

                // Scanning back from 5 returns to unit 1, and the status names address 1 again.
                Click(form, "buttonScanPrev");
                Assert.Equal(new[] { "1", "STUB-0001" }, Texts(form, "textBoxAddress", "textBoxDeviceSerial"));
                Assert.EndsWith("address 1 (PrinoNo_p01.05.dat)", Status(form));
            }
            finally { Close(form); }
        }

        [Fact]
        public void StartTabShowsLiveValuesOfTheUnit()
        {
            var form = ShowForm();
            try
            {
                Connect(form, "radioButton_usb");
                string[] labels = { "labelStartTempValue", "labelStartVoltageValue", "startAnalog1", "startAnalog2", "startDigital1", "startDigital2", "startDigital3" };
                var expected = new[] { "26.5 °C", "24.0 V", "0.13 V", "0.25 V", "1", "0", "1" };
                // Polled with WaitFor because the live values come from a periodic read, not from
                // the connect itself; on failure the message lists the label texts last seen.
                Assert.True(WaitFor(() => Texts(form, labels).SequenceEqual(expected)), string.Join(" | ", Texts(form, labels)));

                // A change on the unit shows at the next poll.
                var device = Get<DalleNoDevice>(form, "device");
                // The voltage register holds 1/100 V: 2400 shows as "24.0 V" and 1250 as "12.5 V".
                // The finally puts 2400 back so other tests see the usual reading.
                device.Set16(100, 1250);
                try { Assert.True(WaitFor(() => Texts(form, "labelStartVoltageValue")[0] == "12.5 V")); }
                finally { device.Set16(100, 2400); }

                // Register 142 holds the analog full scale in 1/100 V, read as the poll starts.
                device.Set16(142, 330);
                try
                {
                    // Leaving the Start tab and coming back restarts the poll, which is when
                    // register 142 is read; with 330 there, startAnalog2 changes from "0.25 V" to
                    // "0.17 V". Register 142 is reset to 0 in finally.
                    UnitAtWorkTests.Select(form, "tabRegisters");
                    UnitAtWorkTests.Select(form, "tabStart");
                    Assert.True(WaitFor(() => Texts(form, "startAnalog2")[0] == "0.17 V"), Texts(form, "startAnalog2")[0]);
                }
                finally { device.Set16(142, 0); }
            }
            finally { Close(form); }
        }

        /// <summary>
        /// -1 and 127 each lie one step outside 0 to 126, the addresses the next test uses as its
        /// ends.
        /// </summary>
        [Theory]
        [InlineData(-1)]
        [InlineData(127)]
        public void OpenRefusesAnAddressOutsideTheRange(int address)
        {
            // The range is checked before the context, so a closed one throws too.
            var device = new DalleNoDevice(new DalleNoContext());
            // The context here was never opened, yet the call throws ArgumentException instead of
            // returning RESULT_NOT_OPEN.
            Assert.Throws<ArgumentException>(() => device.Open(address));
        }

        [Theory]
        [InlineData("USB", 0, 2, 5)]   // the second USB unit, its address read from it
        [InlineData("USB", 0, 3, 0)]   // no third USB unit
        [InlineData("CAN", 5, 0, 5)]   // register 50 read before any register map is loaded
        [InlineData("CAN", 126, 0, 0)] // no unit answers at the highest address
        public void OpenFindsTheUnitAndItsAddress(string link, int address, int usbAddress, int expected)
        {
            var context = new DalleNoContext();
            // Either link must open before a device can be tried on it; the CAN context takes the
            // arguments 0 and 250000.
            Assert.Equal(SmResult.RESULT_OK, link == "USB" ? context.ContextUsb() : context.ContextCan(0, 250000));
            var device = new DalleNoDevice(context);
            try
            {
                // An expected address of 0 stands for no unit: Open then returns RESULT_ERROR,
                // isOpen stays false and deviceAddress stays 0. On USB the address argument is 0,
                // and the found unit's own address (5 for the second unit) ends up in
                // deviceAddress.
                Assert.Equal(expected != 0 ? SmResult.RESULT_OK : SmResult.RESULT_ERROR, device.Open(address, usbAddress));
                Assert.Equal(expected != 0, device.isOpen);
                Assert.Equal(expected, device.deviceAddress);
                // A second Open on a device that is already open throws instead of returning a
                // result code.
                if (expected != 0) Assert.Throws<InvalidOperationException>(() => device.Open(address, usbAddress));
            }
            finally { device.Close(); context.Destroy(); }
        }

        [Fact]
        public void DeviceOnAClosedContextAnswersNotOpen()
        {
            var context = new DalleNoContext();
            var device = new DalleNoDevice(context);
            // With no context opened, Open, ScanNext and SetTimeout all return RESULT_NOT_OPEN,
            // and ScanNext sets its out value to -1.
            Assert.Equal(SmResult.RESULT_NOT_OPEN, device.Open(1));
            Assert.Equal(SmResult.RESULT_NOT_OPEN, device.ScanNext(1, out int next));
            Assert.Equal(-1, next);
            Assert.Equal(SmResult.RESULT_NOT_OPEN, context.SetTimeout(100));

            // Destroying the context closes the units opened on it.
            context.ContextUsb();
            // Address 0 with USB index 1 opens the first USB unit.
            Assert.Equal(SmResult.RESULT_OK, device.Open(0, 1));
            context.Destroy();
            // After Destroy, reads, writes and mode changes on the device return RESULT_NOT_OPEN,
            // and ErrorString gives that result's name.
            Assert.False(device.isOpen);
            Assert.Equal(SmResult.RESULT_NOT_OPEN, device.Get16(50, out _));
            Assert.Equal(SmResult.RESULT_NOT_OPEN, device.SetString(20, "x"));
            Assert.Equal(SmResult.RESULT_NOT_OPEN, device.Mode(0));
            Assert.Equal("RESULT_NOT_OPEN", device.ErrorString());
            // Close is still called on a device that Destroy has already closed.
            device.Close();
        }
    }
}
