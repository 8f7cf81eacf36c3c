/*
 * Tests the Events tab and the Events libraries under it: the compiler, the linker, the CSV reader
 * and writer, and the upload pipeline. Form tests go through Open, which pins register version
 * 01.05 so that the register addresses in Row and Read are valid; each closes its form in finally.
 * A row written with Fill goes through compile, link, write or upload, clear and load, and must
 * come back as Read, where each register cell has lost its name and holds only the address. The
 * last three tests call the library methods alone, without a form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Events;
using Events.Design;
using Events.Linker;
using Xunit;
using static GarvoRio.Tests.TestSupport;

namespace GarvoRio.Tests
{
    /// <summary>
    /// The Events tab: the grid, CSV file, porting between register versions, moving rows
    /// and upload/download, and the rules under them. Handlers that open a file dialog or a
    /// message box are replaced by the calls they make.
    /// </summary>
    public class EventsTests
    {
        /// <summary>
        /// Nine cells after the number column, in grid order: trigger register, trigger operator,
        /// trigger data, filter, trigger type, source register, event operator, source data,
        /// destination register.
        /// </summary>
        static readonly string[] Row = { "100- Supply", ">", "7", "2ms", "Edge", "145- Input", "OR", "5", "154- Output1" };
        /// <summary>The row as the grid shows it after a load: register cells hold the address.</summary>
        static readonly string[] Read = { "100", ">", "7", "2ms", "Edge", "145", "OR", "5", "154" };

        /// <summary>Shows the form on register version 01.05 (the saved choice may be another).</summary>
        static RenbeLor.MainForm Open(out DataGridView grid, out EventDesignTable table)
        {
            // The Events tab is selected before the version is set, and the grid and table are
            // taken from the same form.
            var form = ShowForm();
            Get<TabControl>(form, "tabControlMain").SelectedTab = Get<TabPage>(form, "tabPageEvents");
            // Choosing 01.05 loads that map into the form, so the register addresses in Row
            // resolve the same way whatever version was saved last.
            Get<ComboBox>(form, "comboBox_events_selRegVersion").SelectedItem = "01.05";
            grid = Get<DataGridView>(form, "dataGridView_events");
            table = Get<EventDesignTable>(form, "eventDesignTable");
            return form;
        }

        /// <summary>Fills a row as the user's choices leave it (Mono keeps a combo's shown text).</summary>
        static void Fill(DataGridView grid, int row)
        {
            // c + 1 skips column 0, which holds the row's number from 1 to 20.
            for (int c = 0; c < Row.Length; c++) grid.Rows[row].Cells[c + 1].Value = Row[c];
        }

        /// <summary>
        /// Skips the number column; Convert.ToString turns a null cell into "", so a cleared row
        /// compares equal to nine empty strings.
        /// </summary>
        static string[] Shown(DataGridView grid, int row) =>
            grid.Rows[row].Cells.Cast<DataGridViewCell>().Skip(1).Select(c => Convert.ToString(c.Value)).ToArray();

        [Fact]
        public void WriteToFileClearAndReadFromFileBringTheRowsBack()
        {
            var form = Open(out var grid, out var table);
            string path = Path.GetTempFileName();
            try
            {
                // Only versions named NN.NN are offered, so the test map written by the linker
                // test never shows here.
                Assert.Equal(new[] { "01.04", "01.05" }, Get<ComboBox>(form, "comboBox_events_selRegVersion").Items.Cast<string>());
                // The row at grid index 1 is written to the registers named with 2, such as
                // EventControl2 at 681, EventTrgReg2 at 701 and EventDstReg2 at 781.
                Fill(grid, 1);
                // Write to file: compile, then link and write (the dialog gives the path).
                Assert.True((bool)Call(form, "prepareProgramForExport"));
                EventsCSV.WriteEventsProgramToCSV(path, EventsLinker.LinkSmProgam(table.program));
                string csv = File.ReadAllText(path);
                // Each CSV line is address;name;type;value with "\n" endings, and the value is
                // written in decimal.
                Assert.Contains("681;EventControl2;uns16;20772\n", csv); // 0x5124
                Assert.Contains("701;EventTrgReg2;uns16;100\n", csv);
                Assert.Contains("781;EventDstReg2;uns16;154\n", csv);

                // Emptying the grid first shows that the rows checked after the load come from the
                // file.
                Click(form, "button_clearEventView");
                Assert.All(Shown(grid, 1), v => Assert.Equal("", v));

                // Read from file: read, map onto the editor's register version, load.
                var program = new SmEventsProgram("01.05");
                // The rows read from the file are matched by address onto the form's current
                // register map; the two extra outputs are not checked.
                Assert.True(EventsCompiler.MapEventsListToRegDefByAdr(EventsCSV.ReadEventsProgramFromCSV(path),
                    Get<PrinoNo.SmRegistersDataType>(form, "currentRegisterDefinitions"), program, out _, out _));
                table.LoadProgram(program);
                // After the load the register cells show the bare address, for example "100" where
                // Fill wrote "100- Supply".
                Assert.Equal(Read, Shown(grid, 1));
            }
            finally { File.Delete(path); Close(form); }
        }

        /// <summary>
        /// 70000 is above 65535 and is clamped to it, so the row compiles; "abc" is replaced by
        /// "Invalid input" and the compile fails with a message naming ID 3 for the row at index 2.
        /// </summary>
        [Theory]
        [InlineData("70000", "65535", true)]
        [InlineData("abc", "Invalid input", false)]
        public void ValueCellIsClampedOrMarkedAndTheCompileRefusesInvalidInput(string typed, string shown, bool compiles)
        {
            var form = Open(out var grid, out var table);
            try
            {
                grid.Rows[2].Cells[3].Value = typed;
                // Setting Value in code does not raise CellEndEdit, so the form's handler is
                // called with the cell's column and row.
                Call(form, "DataGridView_events_CellEndEdit", grid, new DataGridViewCellEventArgs(3, 2));
                Assert.Equal(shown, grid.Rows[2].Cells[3].Value);

                // The cells are read into table.program before the compile, since the compiler
                // works on the program and not on the grid.
                table.ReadProgramFromGridView();
                Assert.Equal(compiles, EventsCompiler.CompileLinkAndCheckForErrors(table.program, out string output));
                Assert.Equal(!compiles, output.Contains("Integer overflow in trigger/event with ID 3"));
            }
            finally { Close(form); }
        }

        [Fact]
        public void MoveDownAndUpMoveTheSelectedRowAndRenumber()
        {
            var form = Open(out var grid, out var table);
            try
            {
                Fill(grid, 0);
                // The move handlers act on the row that holds the selected cell.
                grid.Rows[0].Cells[0].Selected = true;
                Click(form, "button_moveEventDown");
                Assert.Equal(Read, Shown(grid, 1));
                // The empty row moved up into index 0, and its trigger-register cell shows "0".
                Assert.Equal("0", Convert.ToString(grid.Rows[0].Cells[1].Value));
                // After a move the event IDs are renumbered 0 to 19 in order while the grid shows
                // 1 to 20, so a move swaps the contents of two rows but keeps every ID in place.
                Assert.Equal(Enumerable.Range(0, 20), table.program.eventsList.Select(e => (int)e.EventID));
                Assert.Equal(Enumerable.Range(1, 20), grid.Rows.Cast<DataGridViewRow>().Select(r => (int)r.Cells[0].Value));
                // The selection follows the moved row, so repeated clicks keep moving the same
                // row.
                Assert.True(grid.Rows[1].Cells[0].Selected);

                Click(form, "button_moveEventUp");
                Assert.Equal(Read, Shown(grid, 0));
                // The first row selected: nothing moves up.
                Click(form, "button_moveEventUp");
                Assert.Equal(Read, Shown(grid, 0));
            }
            finally { Close(form); }
        }

        [Fact]
        public void ChangingTheVersionPortsTheProgramTo0104AndBack()
        {
            var form = Open(out var grid, out var table);
            var combo = Get<ComboBox>(form, "comboBox_events_selRegVersion");
            try
            {
                Fill(grid, 0);
                // Porting to 01.04 and back must update both the form's map and the program's, and
                // registers 100, 145 and 154 keep the same addresses in both versions.
                foreach (string version in new[] { "01.04", "01.05" })
                {
                    combo.SelectedItem = version;
                    Assert.Equal(version, Get<PrinoNo.SmRegistersDataType>(form, "currentRegisterDefinitions").regVersion);
                    Assert.Equal(version, table.program.registerDefinitions.regVersion);
                    Assert.Equal(Read, Shown(grid, 0));
                }
            }
            finally { combo.SelectedItem = "01.05"; Close(form); }
        }

        [Fact]
        public void PortingTo0104IsRefusedWhenARowUsesApplData1()
        {
            var program = new SmEventsProgram("01.05");
            // Register 620 is ApplData1 in 01.05, and the error text shows that 01.04 has no such
            // register.
            program.eventsList[3].Event.DstReg = 620;
            var v0104 = new PrinoNo.SmRegistersDataType();
            // Fills v0104 from the register file of version 01.04.
            Utils.FileHandler.ReadNewRegistersDefinition("01.04", v0104);

            // A refused port returns false and leaves the program on its old map.
            Assert.False(EventsCompiler.PortProgramToAnotherRegDef(program, v0104, out string output));
            Assert.Contains("Could not find register '620-ApplData1' in registermap 01.04", output);
            Assert.Equal("01.05", program.registerDefinitions.regVersion);
        }

        [Fact]
        public void UploadThenReadFromMotorBringsTheProgramBack()
        {
            var form = Open(out var grid, out var table);
            try
            {
                var tabs = Get<TabControl>(form, "tabControlMain");
                // The connection is made from the Start tab and the test then goes back to Events.
                tabs.SelectedTab = Get<TabPage>(form, "tabStart");
                Get<RadioButton>(form, "radioButton_usb").Checked = true;
                Click(form, "buttonConnect");
                tabs.SelectedTab = Get<TabPage>(form, "tabPageEvents");
                var device = Get<MelteRix.DalleNoDevice>(form, "device");
                Assert.True(device.isOpen);

                // Index 4 maps to the registers named with 5: EventControl5 at 684 up to
                // EventDstReg5 at 784, 20 apart, the addresses checked below.
                Fill(grid, 4);
                // Write to motor: compile, then upload through the version's pipeline.
                Assert.True((bool)Call(form, "prepareProgramForExport"));
                Assert.True(new EventPipeLine("01.05").UploadEventsProgramToMotor(table.program, device));
                // The unit must hold the linked row: the control word 20772 and then 100, 7, 145,
                // 5 and 154.
                foreach (var (register, value) in new[] { (684, 20772), (704, 100), (724, 7), (744, 145), (764, 5), (784, 154) })
                {
                    device.Get16(register, out ushort v);
                    Assert.Equal(value, v);
                }

                Click(form, "button_clearEventView");
                // Reading from the motor refills the grid from the unit's registers, and row 4
                // comes back as Read.
                Click(form, "button_eventRead_motor");
                Assert.Equal(Read, Shown(grid, 4));
            }
            finally { Close(form); }
        }

        /// <summary>
        /// Each row must survive packing into the control word and unpacking back into the four
        /// texts.
        /// </summary>
        [Theory]
        [InlineData("Always", "None", "Active", "Always", 0x0000)]
        [InlineData(">", "2ms", "Edge", "+", 0xB124)]
        [InlineData("Value", "16.4s", "Repeat", "Value", 0xF2FF)]
        public void EventControlWordPacksAndUnpacks(string trgOper, string filter, string type, string evOper, int word)
        {
            // eventControlCalculator packs the four texts into the word;
            // convertEventControlRegister unpacks a word into the trigger and event of e.
            Assert.Equal(word, Event.eventControlCalculator(trgOper, filter, type, evOper));
            var e = new SmTriggerAndEvent();
            Event.convertEventControlRegister((ushort)word, ref e);
            Assert.Equal(new[] { trgOper, filter, type, evOper }, new[] { e.Trg.Oper, e.Trg.Filter, e.Trg.TriggerType, e.Event.Oper });
            // The Setup tab reads a saved row back as text.
            var saved = new Event();
            // The word is stored for row 1 of an Event, and eventControlInterpreter gives the same
            // four texts back.
            saved.setEventControl(1, word);
            Assert.Equal(new[] { trgOper, filter, type, evOper }, saved.eventControlInterpreter(1));
        }

        [Fact]
        public void LinkerTakesAddressesFromTheRegisterFileAndTheCsvReadsBackByName()
        {
            // A register file of the test's own, its event registers at other addresses; "test" is
            // no NN.NN version, so the version list never shows it.
            string file = "PrinoNo_ptest.dat", csv = Path.GetTempFileName();
            // An empty line and an indented comment are skipped.
            File.WriteAllText(file, "#reg;name;type;selectable\n\n  # speed\n5;Speed;uns16;1\n9;Out;uns16;1\n" + string.Concat(
                new[] { "EventControl", "EventTrgReg", "EventTrgData", "EventSrcReg", "EventSrcData", "EventDstReg" }
                .SelectMany((name, g) => Enumerable.Range(1, 20).Select(n => $"{1000 + 100 * g + n};{name}{n};uns16;0\n"))));
            // The file written above puts six groups of 20 event registers at 1000 + 100 × group +
            // n, so EventControl3 is 1000 + 0 + 3 = 1003 and EventDstReg3 (group 5) is 1000 + 500
            // + 3 = 1503; Speed at 5 and Out at 9 are the registers the row uses.
            try
            {
                // The program is built on version "test", so it takes the addresses from the file
                // written above rather than from a shipped map.
                var program = new SmEventsProgram("test");
                // Index 2 is linked to the registers named with 3.
                var e = program.eventsList[2];
                e.Trg = new SmTrigger { Reg = 5, Oper = "<", Data = 300, Filter = "None", TriggerType = "Repeat" };
                e.Event = new SmEvent { SrcReg = 0, Oper = "Value", SrcData = 1, DstReg = 9 };

                Assert.True(EventsCompiler.CompileLinkAndCheckForErrors(program, out _));
                var linked = EventsLinker.LinkSmProgam(program);
                // Linking takes each address from the map by name, so it is 1003 here and not the
                // 01.05 address.
                Assert.Equal(1003, linked.events[2].EventControl.adr);
                Assert.Equal(1503, linked.events[2].EventDstReg.adr);
                EventsCSV.WriteEventsProgramToCSV(csv, linked);
                // The CSV records the version that the program was linked against.
                Assert.Contains("#RegisterVersion:test\n", File.ReadAllText(csv));

                // Read back by name, every field of the row matches what was set before linking.
                var back = EventsCSV.ReadEventsProgramFromCSV(csv);
                Assert.Equal(new object[] { 5, "<", 300, "None", "Repeat", 0, "Value", 1, 9 }, new object[] {
                    back[2].Trg.Reg, back[2].Trg.Oper, back[2].Trg.Data, back[2].Trg.Filter, back[2].Trg.TriggerType,
                    back[2].Event.SrcReg, back[2].Event.Oper, back[2].Event.SrcData, back[2].Event.DstReg });

                // The same map takes the definition again, as a fresh one.
                Utils.FileHandler.ReadNewRegistersDefinition("test", program.registerDefinitions);
                // Reading the map into the existing definitions replaces them, and EventDstReg3
                // still maps to 1503.
                Assert.Equal(1503, program.registerDefinitions.regNameToAdr["EventDstReg3"]);
            }
            finally { File.Delete(file); File.Delete(csv); }
        }
    }
}
