/*
 * Exercises the register table on the Registers tab and the register access beneath it, against a
 * connected unit. The grid tests start the main form connected over USB, find rows by their
 * register_name cell, and check values, tooltips and filtering. Edits go through the form's own
 * CellEndEdit handler and are checked by reading the register back from the unit. The lower tests
 * open DalleNoDevice directly on a USB or CAN context, or parse a temporary register file with its
 * EDS beside it. Each test puts back what it wrote in a finally block, since the unit is shared by
 * all tests.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MelteRix;
using Xunit;
using static GarvoRio.Tests.TestSupport;
using SmRegistry = PrinoNo.SmRegistry;

namespace GarvoRio.Tests
{
    /// <summary>The register table and register writes through the Registers tab, and the register access they rest on.</summary>
    public class RegisterTests
    {
        /// <summary>
        /// Single throws when no row, or more than one row, has the name, so a missing or
        /// duplicated register fails at the lookup.
        /// </summary>
        static DataGridViewRow Row(DataGridView grid, string name) =>
            grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["register_name"].Value == name);

        /// <summary>
        /// Keeps the grid's current row order, so the filter checks compare order as well as
        /// membership.
        /// </summary>
        static string[] Names(DataGridView grid) =>
            grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["register_name"].Value).ToArray();

        [Fact]
        public void RegisterTableRefreshesFiltersAndExplains()
        {
            var form = ShowConnected();
            try
            {
                var tabs = Get<TabControl>(form, "tabControlMain");
                tabs.SelectedTab = Get<TabPage>(form, "tabRegisters");
                var grid = Get<DataGridView>(form, "dataGridViewRegisters");
                // The unfiltered table holds 197 rows; the hex cell is filled in later, so the
                // check waits for it instead of reading it at once.
                Assert.Equal(197, grid.Rows.Count);
                Assert.True(WaitFor(() => (Row(grid, "TempMotor").Cells["hex"].Value as string) == "0A5A"));

                var name = Row(grid, "RegKp").Cells["register_name"];
                Assert.NotNull(name.FormattedValue); // formatting sets the tooltip
                Assert.StartsWith("Regulator proportional parameter", name.ToolTipText);

                var filter = Get<TextBox>(form, "textBoxRegisterFilter");
                filter.Text = "Temp";
                // "Temp" leaves the two temperature rows, in table order.
                Assert.True(WaitFor(() => Names(grid).SequenceEqual(new[] { "TempElectronics", "TempMotor" })));
                // The filter matches more than names: neither Mode nor Status contains "40", yet
                // both remain; Mode sits at register 400.
                filter.Text = "40";
                Assert.True(WaitFor(() => Names(grid).SequenceEqual(new[] { "Mode", "Status" })));
            }
            finally { Close(form); }
        }

        /// <summary>
        /// Typing 77 into dec shows hex 004d (77 = 0x4D, four lower-case digits); typing 64 into
        /// hex writes 0x64 = 100 and shows dec 100.
        /// </summary>
        [Theory]
        [InlineData("dec", "77", 77, "hex", "004d")]
        [InlineData("hex", "64", 100, "dec", "100")]
        public void EditingADecOrHexCellWritesTheRegister(string column, string typed, long written, string other, string shown)
        {
            var form = ShowConnected();
            var device = Get<DalleNoDevice>(form, "device");
            var grid = Get<DataGridView>(form, "dataGridViewRegisters");
            var row = Row(grid, "RegKp");
            // The data_type cell holds the SmRegistry object itself, so the read-back uses the
            // same register object the grid writes through.
            var reg = (SmRegistry)row.Cells["data_type"].Value;
            // The finally block writes 60 back to RegKp, so later tests find it at that value.
            try
            {
                row.Cells[column].Value = typed;
                // Setting Value raises no end-edit event, so the handler is called by reflection
                // with the edited cell's column and row to run the write path.
                Call(form, "dataGridViewRegisters_CellEndEdit", grid, new DataGridViewCellEventArgs(row.Cells[column].ColumnIndex, row.Index));
                Assert.Equal(shown, row.Cells[other].Value);
                // Reading from the unit shows the edit was written, not only reformatted in the
                // other column.
                Assert.Equal(SmResult.RESULT_OK, reg.Read(device, out long value));
                Assert.Equal(written, value);
            }
            finally { reg.Write(device, 60); Close(form); }
        }

        /// <summary>
        /// Each step is asserted, so a missing unit at the address fails here; the caller must
        /// Close the device and Destroy the context.
        /// </summary>
        static DalleNoDevice OpenUsb(DalleNoContext context, int unit = 1)
        {
            Assert.Equal(SmResult.RESULT_OK, context.ContextUsb());
            var device = new DalleNoDevice(context);
            Assert.Equal(SmResult.RESULT_OK, device.Open(0, unit));
            return device;
        }

        /// <summary>
        /// The signed types write -2 and the unsigned ones its equal (uns16 65534 = 0xFFFE, uns32
        /// 4294967294 = 0xFFFFFFFE), so hex shows the same bits at each width; a str register reads
        /// back with an empty hex string.
        /// </summary>
        [Theory]
        [InlineData("int8", 300, "-2", "FE")]
        [InlineData("uns8", 300, "254", "FE")]
        [InlineData("int16", 455, "-2", "FFFE")]
        [InlineData("uns16", 300, "65534", "FFFE")]
        [InlineData("int32", 450, "-2", "FFFFFFFE")]
        [InlineData("uns32", 450, "4294967294", "FFFFFFFE")]
        [InlineData("str", 20, "SN-42", "")]
        public void SmRegistryWritesAndReadsEachType(string type, int address, string value, string hex)
        {
            var context = new DalleNoContext();
            var device = OpenUsb(context);
            // Built by hand from an address, a name and a type string, not taken from a loaded
            // table.
            var reg = new SmRegistry((ushort)address, "register", type);
            // The old value is kept as its decimal string so the finally block can write it back
            // in the same form.
            Assert.Equal(SmResult.RESULT_OK, reg.Read(device, out string before, out _));
            try
            {
                Assert.Equal(SmResult.RESULT_OK, reg.Write(device, value));
                Assert.Equal(SmResult.RESULT_OK, reg.Read(device, out string dec, out string hx));
                // Comparing both strings as one array reports decimal and hex together on a
                // mismatch.
                Assert.Equal(new[] { value, hex }, new[] { dec, hx });
            }
            finally { reg.Write(device, before); device.Close(); context.Destroy(); }
        }

        [Fact]
        public void CanReachesRegistersThroughTheMapFromTheEdsFile()
        {
            // Two contexts reach the unit at address 1: one over CAN, used for the writes, and one
            // over USB, used to check what those writes did.
            var can = new DalleNoContext();
            var usb = new DalleNoContext();
            Assert.Equal(SmResult.RESULT_OK, can.ContextCan(0, 250000));
            var device = new DalleNoDevice(can);
            var sameUnit = OpenUsb(usb);
            // The finally block writes 20 back to 302 through USB before closing both devices and
            // destroying both contexts.
            try
            {
                // On CAN, Open takes only the unit address.
                Assert.Equal(SmResult.RESULT_OK, device.Open(1));
                // Before the map is loaded only the registers Open and the connect need answer.
                Assert.Equal(SmResult.RESULT_ERROR, device.Get16(302, out _));

                // The device's registerMap is filled straight from the register file; since it is
                // passed by out, the loaded table replaces whatever the field held.
                Utils.FileHandler.ReadRegistersToDataTable("PrinoNo_p01.05.dat", out device.registerMap, out _);
                Assert.Equal(SmResult.RESULT_OK, device.Set16(302, 33));
                // Reading 302 over USB shows the CAN write reached the unit itself.
                Assert.Equal(SmResult.RESULT_OK, sameUnit.Get16(302, out ushort kd));
                Assert.Equal(33, kd);
                // A 32-bit read of 200 also succeeds over CAN once the map is loaded.
                Assert.Equal(SmResult.RESULT_OK, device.Get32(200, out _));
                Assert.Equal(SmResult.RESULT_ERROR, device.Get16(142, out _)); // not in the map
            }
            finally { sameUnit.Set16(302, 20); device.Close(); sameUnit.Close(); can.Destroy(); usb.Destroy(); }
        }

        [Fact]
        public void FileHandlerReadsRegisterFileAndEdsIntoTheTable()
        {
            // A unique folder under the temp path keeps these files away from the register files
            // in the working directory; it is deleted with its contents at the end.
            var dir = Path.Combine(Path.GetTempPath(), "garvorio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var dat = Path.Combine(dir, "test.dat");
            try
            {
                // The header starts with #; each line is address;name;type;selectable, and
                // selectable 1 puts a register in the selections table.
                File.WriteAllText(dat, "#reg;name;type;selectable\n200;MotorPosition;int32;1\n300;RegKp;uns16;0\n301;RegKi;uns16;1\n480;HomeSequence1;uns16;0\n");
                // RegKp's type comes from the EDS; RegKi has no CAN object; HomeSequence1 is a subobject.
                File.WriteAllText(Path.ChangeExtension(dat, ".eds"),
                    "[FileInfo]\nFileName=test.eds\n\n[20C8]\nParameterName=MotorPosition\nDataType=0x0004\n\n" +
                    "[212C]\nParameterName=RegKp\nDataType=0x0003\n\n" +
                    "[2300]\nParameterName=HomeSequence\nSubNumber=2\n\n[2300sub1]\nParameterName=HomeSequence1\nDataType=0x0006\n");

                // The reader picks up the EDS written beside the .dat under the same base name.
                Utils.FileHandler.ReadRegistersToDataTable(dat, out DataTable table, out DataTable selections);

                // Each row is flattened to one space-joined string, so an empty CAN index and
                // subindex leave the two trailing spaces seen in RegKi's line.
                var rows = table.Rows.Cast<DataRow>().Select(r => string.Join(" ",
                    r["modbus_register"], r["register_name"], r["data_type"], r["can_index"], r["can_subindex"])).ToArray();
                // 0x20C8 = 8392, 0x212C = 8492, 0x2300 = 8960; RegKp's DataType 0x0003 (INTEGER16)
                // turns uns16 into int16, and HomeSequence1 takes index 0x2300 with subindex 1
                // from [2300sub1].
                Assert.Equal(new[] {
                    "200 MotorPosition int32 8392 0",
                    "300 RegKp int16 8492 0",
                    "301 RegKi uns16  ",
                    "480 HomeSequence1 uns16 8960 1" }, rows);
                // The recorder lists a 32-bit register by its low word, at address + 1.
                Assert.Equal(new[] { "MotorPosition - 201 (int32)", "RegKi - 301 (uns16)" },
                    selections.Rows.Cast<DataRow>().Select(r => (string)r["register_name"]).ToArray());
            }
            finally { Directory.Delete(dir, true); }
        }
    }
}
