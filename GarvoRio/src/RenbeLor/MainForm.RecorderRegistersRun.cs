/*
 * Wires up the recorder, register and run tabs of the main form. Settings in combo boxes and
 * numeric boxes are restored on init and saved on closing. Channel combos are bound to copies of
 * dtRegisterSelections, and GetRegistry looks names up in dtRegisters, so both tables must be
 * filled by ReadRegisters before the init methods run. The register grid is refreshed by
 * threadUpdateRegsFunc or timerUpdateRegs_Tick, each pulling only the visible rows through
 * PullRow, while cell edits and CSV import and export go through PushRowDec, PushRowHex and
 * PullRow. The shared flags inhibitUpdateRegsFile and inhibitUpdateRegsScroll pause that polling
 * during file transfers, LongEvent mode changes and scrolling.
 */
namespace RenbeLor {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Globalization;
	using System.IO;
	using System.IO.Compression;
	using System.Linq;
	using System.Reflection;
	using System.Text;
	using System.Text.RegularExpressions;
	using System.Threading;
	using System.Windows.Forms;
	using WinForms = System.Windows.Forms;

	using MelteRix;
	using PrinoNo;
	using Utils;
	using System.Collections.Concurrent;
	using RenbeLor.Registers;
	using SmRegistry = PrinoNo.SmRegistry;
	using Timer = System.Windows.Forms.Timer;

	public partial class MainForm : System.Windows.Forms.Form {
		//---------------- Recorder tab.
		/// <summary>Initialize the recorder with channel/time-range selections.</summary>
		private void MainForm_Init_Recorder(object sender, EventArgs e) {
			// Each channel combo gets its own copy of the selection table, because combos bound to
			// the same DataTable share one binding position and would all change together.
			// ValueMember is the data_type column, which holds the SmRegistry objects that
			// buttonRecStart_Click casts back.
			comboBoxRecCh1.DataSource = dtRegisterSelections.Copy();
			comboBoxRecCh1.ValueMember = "data_type";
			comboBoxRecCh1.DisplayMember = "register_name";
			// The label colour comes from the same index of SmRecorder.channelColors as the
			// channel number, here index 0 for channel 1.
			labelRecCh1.BackColor = SmRecorder.channelColors[0];

			comboBoxRecCh2.DataSource = dtRegisterSelections.Copy();
			comboBoxRecCh2.ValueMember = "data_type";
			comboBoxRecCh2.DisplayMember = "register_name";
			labelRecCh2.BackColor = SmRecorder.channelColors[1];

			comboBoxRecCh3.DataSource = dtRegisterSelections.Copy();
			comboBoxRecCh3.ValueMember = "data_type";
			comboBoxRecCh3.DisplayMember = "register_name";
			labelRecCh3.BackColor = SmRecorder.channelColors[2];

			comboBoxRecCh4.DataSource = dtRegisterSelections.Copy();
			comboBoxRecCh4.ValueMember = "data_type";
			comboBoxRecCh4.DisplayMember = "register_name";
			labelRecCh4.BackColor = SmRecorder.channelColors[3];

			ComboFill(comboBoxRecMode, recModeNames, recModeValues);
			ComboFill(comboBoxRecTriggerSrc, typeof(MelteRix.RegStatus));
			ComboFill(comboBoxRecTriggerPos, triggerPosNames, triggerPosValues);
			ComboFill(comboBoxRecTime, triggerTimeNames, triggerTimeValues);


			//loads vars from register = dropdown list select index set when closed
			ComboRegLoad(comboBoxRecMode, "Single");
			ComboRegLoad(comboBoxRecTriggerSrc);
			ComboRegLoad(comboBoxRecTriggerPos);
			ComboRegLoad(comboBoxRecTime, "4s");
			// The second argument is the selection used when nothing was saved. These four
			// register names must exist in dtRegisters, since GetRegistry returns null for an
			// unknown name.
			ComboRegLoad(comboBoxRecCh1, GetRegistry("MotorPosition").desc);
			ComboRegLoad(comboBoxRecCh2, GetRegistry("MotorSpeed").desc);
			ComboRegLoad(comboBoxRecCh3, GetRegistry("MotorTorque").desc);
			ComboRegLoad(comboBoxRecCh4, GetRegistry("RampSpeed").desc);

			// Each channel scale falls back to 1 when no value was saved.
			NumericRegLoad(numericUpDownRecCh1Scale, Decimal.One);
			NumericRegLoad(numericUpDownRecCh2Scale, Decimal.One);
			NumericRegLoad(numericUpDownRecCh3Scale, Decimal.One);
			NumericRegLoad(numericUpDownRecCh4Scale, Decimal.One);
		}

		private void MainForm_FormClosing_Recorder(object sender, FormClosingEventArgs e) {
			// Any running recording is aborted before the settings are stored; the default
			// parameters let this handler be called without event arguments.
			buttonRecStop_Click();

			// The saved controls mirror the list loaded in MainForm_Init_Recorder.
			ComboRegSave(comboBoxRecMode);
			ComboRegSave(comboBoxRecTriggerSrc);
			ComboRegSave(comboBoxRecTriggerPos);
			ComboRegSave(comboBoxRecTime);
			ComboRegSave(comboBoxRecCh1);
			ComboRegSave(comboBoxRecCh2);
			ComboRegSave(comboBoxRecCh3);
			ComboRegSave(comboBoxRecCh4);

			NumericRegSave(numericUpDownRecCh1Scale);
			NumericRegSave(numericUpDownRecCh2Scale);
			NumericRegSave(numericUpDownRecCh3Scale);
			NumericRegSave(numericUpDownRecCh4Scale);
		}

		/// <summary>
		/// Switches between the idle state, where settings and Start are usable, and the recording
		/// state, where only Stop is; Stop is always the inverse of Start.
		/// </summary>
		private void RecorderSettingsEnable(bool enable) {
			comboBoxRecMode.Enabled = enable;
			comboBoxRecTriggerSrc.Enabled = enable;
			comboBoxRecTriggerPos.Enabled = enable;
			comboBoxRecTime.Enabled = enable;
			buttonRecStart.Enabled = enable;
			buttonRecStop.Enabled = !enable;
			groupBoxRecorderDiagram.Enabled = enable;
		}

		/// <summary>
		/// Builds a new SmRecorder on every start from the current selections and replaces the
		/// recorder field, so Stop and Save always act on the latest recording.
		/// </summary>
		private void buttonRecStart_Click(object sender, EventArgs e) {
			RegRecState mode;
			RegStatus trigsel;
			UInt16 trigpos, lenidx;

			// Indices 0 to 3 are filled below, so SmRecorder.numChannels must be at least four.
			SmRegistry[] reg = new SmRegistry[SmRecorder.numChannels];

			// Mode and trigger source are read as UInt16 values and cast to their enums; trigger
			// position and length are passed on as raw indices.
			mode = (RegRecState)comboBox_GetSelectedUInt16(comboBoxRecMode);
			trigsel = (RegStatus)comboBox_GetSelectedUInt16(comboBoxRecTriggerSrc);
			trigpos = comboBox_GetSelectedUInt16(comboBoxRecTriggerPos);
			lenidx = comboBox_GetSelectedUInt16(comboBoxRecTime);
			reg[0] = (SmRegistry)comboBoxRecCh1.SelectedValue;
			reg[1] = (SmRegistry)comboBoxRecCh2.SelectedValue;
			reg[2] = (SmRegistry)comboBoxRecCh3.SelectedValue;
			reg[3] = (SmRegistry)comboBoxRecCh4.SelectedValue;

			NumericUpDown[] scaling = { numericUpDownRecCh1Scale, numericUpDownRecCh2Scale, numericUpDownRecCh3Scale, numericUpDownRecCh4Scale };
			// The scale controls themselves are passed rather than their current values.
			recorder = new SmRecorder(zgRecorder, device, GetRegistry("RecOffset"), scaling, this);
			// The finished callback re-enables the settings, which are disabled right after
			// Initiate.
			recorder.SetFinishedCallback(RecorderFinished);
			recorder.SetProgressBar(toolStripProgressBarCommon.ProgressBar);
			recorder.Initiate(mode, trigsel, reg, trigpos, lenidx);
			RecorderSettingsEnable(false);
		}

		private void RecorderFinished() {
			RecorderSettingsEnable(true);
			// Clears the shared progress bar so the next recording starts from zero.
			toolStripProgressBarCommon.Value = 0;
		}

		private void buttonRecStop_Click(object sender = null, EventArgs e = null) {
			// Does nothing until a recording has been started at least once.
			if (recorder != null) recorder.Abort();
		}

		private void buttonRecSave_Click(object sender, EventArgs e) {
			if (recorder != null) {
				// Saving is ignored until a recorder exists; after a run, the last recorder
				// remains available for saving.
				recorder.SaveToFile();
			}
		}

		//---------------- Register tab.

		private bool MainForm_Init_Registers(object sender, EventArgs e) {
			textBoxRegisterFilter_SetDefaultText();
			// An empty filter shows all rows; the polling thread applies currentRowFilter to the
			// view on each pass.
			currentRowFilter = "";


			// Add tooltip to registers
			new SmRegisterToolTips();

			// Returns whether the register file was read, so the caller can react to a failed
			// load.
			return ReadRegisters(registersFile);
		}

		public bool ReadRegisters(string file) {
			// Read errors are shown in a message box instead of being thrown. The grid is still
			// bound and configured afterwards, and only the return value tells the caller whether
			// the read worked.
			Boolean success = false;
			String tooltip;
			try {
				FileHandler.ReadRegistersToDataTable(file, out dtRegisters, out dtRegisterSelections);
				success = true;
			}
			catch (Exception e) {
				WinForms.MessageBox.Show(e.Message, "Failed to read register data", WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
			}

			dataGridViewRegisters.DataSource = dtRegisters;

			// Headers come from the DataTable captions. Sorting is turned off for every column
			// because buttonFileRead_Click maps table row indices straight to grid row indices.
			for (Int32 i = 0; i < dataGridViewRegisters.Columns.Count; i++) {
				dataGridViewRegisters.Columns[i].HeaderText = dtRegisters.Columns[i].Caption;
				dataGridViewRegisters.Columns[i].SortMode = WinForms.DataGridViewColumnSortMode.NotSortable;
			}
			// Columns are addressed by name, so the register table must contain every column named
			// here.
			dataGridViewRegisters.Columns["register_name"].AutoSizeMode = WinForms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
			dataGridViewRegisters.Columns["modbus_register"].Width = 50;
			dataGridViewRegisters.Columns["register_name"].MinimumWidth = 130;
			dataGridViewRegisters.Columns["data_type"].Width = 50;
			dataGridViewRegisters.Columns["dec"].AutoSizeMode = WinForms.DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
			dataGridViewRegisters.Columns["dec"].MinimumWidth = 80;
			dataGridViewRegisters.Columns["hex"].Width = 60;
			dataGridViewRegisters.Columns["can_index"].Width = 50;
			dataGridViewRegisters.Columns["can_subindex"].Width = 45;

			tooltip = "Register value. Note that for an R/W registers, you can modify register values directly in this table.";
			dataGridViewRegisters.Columns["dec"].ToolTipText = tooltip;
			dataGridViewRegisters.Columns["hex"].ToolTipText = tooltip;
			dataGridViewRegisters.Columns["register_name"].ToolTipText = "Decriptive name of register. Refer to manual for a complete reference.";
			dataGridViewRegisters.Columns["modbus_register"].ToolTipText = "Register address.";
			dataGridViewRegisters.Columns["data_type"].ToolTipText = "Abbreviation of datatype";
			// Per-cell tooltips are filled lazily while cells are being formatted.
			dataGridViewRegisters.CellFormatting += dataGridViewRegisters_ToolTips;

			return success;
		}

		private void textBoxRegisterFilter_TextChanged(object sender, EventArgs e) {
			// The watermark text is ignored so it never becomes a filter.
			if (textBoxRegisterFilter.Text == textBoxRegisterFilter_WaterMark) return;
			// Wildcard characters [ ] * % are wrapped in brackets so they match literally, and
			// single quotes are doubled for RowFilter syntax; for example "a*b" becomes "a[*]b",
			// and "O'x" becomes "O''x".
			String filterText = Regex.Replace(textBoxRegisterFilter.Text, @"[\[\]\*%]", "[$0]").Replace("'", "''");
			// Matches names that start with the text, or register numbers whose string form starts
			// with it; for example "12" matches 12, 120 and 1234. The filter is only stored here
			// and applied by the polling thread.
			currentRowFilter = String.Format("register_name LIKE '{0}*' OR convert(modbus_register, 'System.String') LIKE '{0}%%'", filterText);
		}

		private void textBoxRegisterFilter_Leave(object sender, EventArgs e) {
			// Puts the watermark back when the box is left empty or only whitespace.
			if (textBoxRegisterFilter.Text.Trim() == "") textBoxRegisterFilter_SetDefaultText();
		}

		private void textBoxRegisterFilter_Enter(object sender, EventArgs e) {
			// Clears the watermark and restores the normal text colour when the box gets focus, so
			// typing starts in an empty box.
			if (textBoxRegisterFilter.Text == textBoxRegisterFilter_WaterMark) {
				textBoxRegisterFilter.Text = "";
				textBoxRegisterFilter.ForeColor = SystemColors.WindowText;
			}
		}

		/// <summary>Show the watermark text in the register filter box.</summary>
		protected void textBoxRegisterFilter_SetDefaultText() {
			textBoxRegisterFilter.Text = textBoxRegisterFilter_WaterMark;
			textBoxRegisterFilter.ForeColor = Color.Gray;
		}


		private SmRegistry GetRegistry(string register_name) {

			// Quotes in the name are doubled, and null becomes an empty name, so the Select
			// expression stays valid.
			String selector = String.Format("[register_name] = '{0}'", (register_name ?? "").Replace("'", "''"));
			DataRow[] rows = dtRegisters.Select(selector);
			// An unknown name shows an error box and returns null, so callers that use the result
			// directly need the name to exist.
			if (rows.Length < 1) {
				WinForms.MessageBox.Show("Cannot find register with name \"" + register_name + "\"", "GetRegistry()", WinForms.MessageBoxButtons.OK, WinForms.MessageBoxIcon.Error);
				return null;
			}

			// Only the first matching row is used; the data_type column holds the SmRegistry
			// object for that register.
			return (SmRegistry)rows[0]["data_type"];
		}

		/// <summary>
		/// Runs off the UI thread. It fetches the row's register through MayInvoke, reads it from
		/// the device on the calling thread, then hands the decimal and hex strings back to the UI
		/// through MayBeginInvoke and returns the read result.
		/// </summary>
		private MelteRix.SmResult PullRow(WinForms.DataGridViewRow row) {
			String decValue, hexValue;
			// A placeholder register so smR is assigned before the lambda replaces it with the
			// row's own register.
			SmRegistry smR = new SmRegistry(0, "", "0");
			//row has to be retrieved from the UI thread! -> problem when e.g. sorting rows
			//row invocation has to be inside read/write invocation as ui thread will reorder rows while maybe invoking
			this.MayInvoke(() => smR = (SmRegistry)row.Cells["data_type"].Value);
			var readResult = smR.Read(device, out decValue, out hexValue);
			///needs to be invoked here as changes of row content cannot be done from another thread (thread is waiting for read to finish)
			///"smart" row deselection on scroll not working for table.DisplayedRowCount() in this case
			this.MayBeginInvoke(delegate () {
				// The cells are updated even when the read failed, with whatever strings Read
				// placed in its out parameters.
				row.Cells["dec"].Value = decValue;
				row.Cells["hex"].Value = hexValue;
			});

			return readResult;
		}

		/// <summary>Push GUI decimalvalue to selected register.</summary>
		private MelteRix.SmResult PushRowDec(WinForms.DataGridViewRow row) {
			// The register comes from the row's data_type cell, and an empty (DBNull) dec cell
			// returns an error before anything is written.
			SmRegistry reg = (SmRegistry)row.Cells["data_type"].Value;
			if (row.Cells["dec"].Value == DBNull.Value) return MelteRix.SmResult.RESULT_ERROR;
			String nv = (String)row.Cells["dec"].Value;
			var wRes = reg.Write(device, nv);
			if (wRes != (MelteRix.SmResult.RESULT_OK)) {
				return wRes;
			}

			// After a successful write, the decimal text is parsed again to refresh the hex cell;
			// for example "300" gives 0x12C, shown as "012c" because x4 pads to four digits. A
			// value that is not an unsigned integer, such as "-5", returns RESULT_ERROR and leaves
			// the hex cell as it was.
			uint asUint;
			try {
				asUint = System.UInt32.Parse(nv);
			}
			catch (Exception) {
				return MelteRix.SmResult.RESULT_ERROR; // no need to update other cells
			}
			row.Cells["hex"].Value = asUint.ToString("x4");

			return wRes;
		}

		/// <summary>Push GUI hexvalue to selected register.</summary>
		private MelteRix.SmResult PushRowHex(WinForms.DataGridViewRow row) {
			// Parses the hex cell, converts it to a decimal string and writes that; for example
			// "1F" becomes 31, written as "31". A parse failure returns RESULT_ERROR and changes
			// no cell.
			SmRegistry reg = (SmRegistry)row.Cells["data_type"].Value;
			uint rawValue;
			try {
				rawValue = System.UInt32.Parse((String)row.Cells["hex"].Value, NumberStyles.HexNumber);
			}
			catch (Exception) {
				return MelteRix.SmResult.RESULT_ERROR; // no need to update other cells
			}
			string nv = rawValue.ToString();
			var wRes = reg.Write(device, nv); // Convert to dec since write uses dec as param.
			// The dec cell is set to the converted value even when the write failed.
			row.Cells["dec"].Value = nv;
			return wRes;
		}

		/// <summary>Finished editing a hex or dec cell.</summary>
		private void dataGridViewRegisters_CellEndEdit(object sender, WinForms.DataGridViewCellEventArgs e) {
			WinForms.DataGridView t = (WinForms.DataGridView)sender;
			WinForms.DataGridViewRow row = t.Rows[e.RowIndex];
			// The result of the push is discarded. Any column other than hex or dec shows a
			// message box naming it.
			switch (row.Cells[e.ColumnIndex].OwningColumn.Name) {
				case "hex":
					PushRowHex(row);
					break;
				case "dec":
					PushRowDec(row);
					break;
				default:
					WinForms.MessageBox.Show($"Unknown column to push {e.ColumnIndex}:{row.Cells[e.ColumnIndex].OwningColumn.Name}");
					break;
			}
		}

		private void LogErrorToFile(string fileName, string errorMessage) {
			// Appends one timestamped line, and StreamWriter creates the file when it does not
			// exist yet.
			using (StreamWriter sw = new StreamWriter(fileName, true)) {
				sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.ffff") + ": " + errorMessage);
			}
		}

		/// <summary>A thread used polling the registers when enabled.</summary>
		private void threadUpdateRegsFunc() {
			// Each pass applies the row filter and takes the visible row range on the UI thread,
			// then reads those rows on this thread. The loop ends when threadUpdateRegsRun is
			// cleared, the device is gone or the device is closed.
			Int32 start = 0, stop = 0, i;
			if (Thread.CurrentThread.Name == null) Thread.CurrentThread.Name = "threadUpdateRegsFunc";
			while (threadUpdateRegsRun && device != null && device.isOpen) {
				this.MayInvoke(() => {
					(dataGridViewRegisters.DataSource as DataTable).DefaultView.RowFilter = currentRowFilter;
					dataGridViewRegisters.Refresh();

					// start and stop are captured by the lambda, so the loop below sees the values
					// set on the UI thread.
					start = dataGridViewRegisters.FirstDisplayedScrollingRowIndex;
					stop = dataGridViewRegisters.DisplayedRowCount(true) + start;
				});

				// The loop also stops mid-pass once inhibitUpdateRegsFile is set by a file
				// transfer or LongEvent. Failed reads are counted only within one pass.
				Int32 errors = 0;
				for (i = start; i < stop && threadUpdateRegsRun && device.isOpen && !inhibitUpdateRegsFile; i++) if (PullRow(dataGridViewRegisters.Rows[i]) != MelteRix.SmResult.RESULT_OK) errors++;
				// When the failures in one pass reach maxErrors, buttonConnect_Click runs on the
				// UI thread and this thread ends.
				if (errors >= maxErrors) {
					// disconnect if connection is bad anyway
					this.MayInvoke(() => buttonConnect_Click());
					threadUpdateRegsRun = false;
					return;
				}
				// Waits 100 ms between passes.
				Thread.Sleep(100);
			}
		}

		private void buttonFactoryReset_Click(object sender, EventArgs e) {
			// LongEvent pauses polling and waits until the Mode register reads again after the
			// command; the confirmation appears whatever the outcome.
			LongEvent(() => {
				GetRegistry("Mode").Write(device, (int)RegMode.Factory);
			});
			WinForms.MessageBox.Show(String.Format("All parameters set to factory default settings"), "Factory Reset");
		}

		private void buttonFlashRead_Click(object sender, EventArgs e) {
			LongEvent(() => {
				// Same pattern as the factory reset, writing the reload command to Mode.
				GetRegistry("Mode").Write(device, (int)RegMode.Reload);
			});
			WinForms.MessageBox.Show(String.Format("Loaded parameters from non volatile memory "), "Read from Memory");
		}

		public void writeToFlash() {
			// The sequence is: Mode Off, a 100 ms wait, Store through LongEvent, a 500 ms wait,
			// then reading Mode back, where 0 counts as success.
			if (device.isOpen) {
				GetRegistry("Mode").Write(device, (int)RegMode.Off);
				Thread.Sleep(100);
				LongEvent(() => {
					GetRegistry("Mode").Write(device, (int)RegMode.Store);
				});
				Thread.Sleep(500);
				UInt16 readValue;
				GetRegistry("Mode").Read(device, out readValue);
				if (readValue == 0) {
					WinForms.MessageBox.Show(String.Format("Stored current registers to non volatile memory"), "Write to Memory");
				}
				else {
					WinForms.MessageBox.Show(String.Format(
						"Register 400 <Mode> did not end in " +
						"expected mode (0/Off) after write to memory (9/Store). Might be " +
						"an automatic event that changed the mode. This might interfere " +
						"with writing to memory process."
					), "Write to Memory");
				}
			}
			else {
				// Nothing is written when the device is not open.
				WinForms.MessageBox.Show("Device not connected.", "Connection status");
			}
		}

		private void buttonFlashWrite_Click(object sender = null, EventArgs e = null) {
			writeToFlash();
		}

		/// <summary>
		/// Sets inhibitUpdateRegsFile and waits 50 ms so the polling loop can notice it before the
		/// action runs. It then reads Mode every 100 ms until a read succeeds, for at most
		/// timeout/interval tries; with the default 5000 ms that is 50 tries. The flag is cleared
		/// whether or not any read succeeded.
		/// </summary>
		private void LongEvent(Action action, Int32 timeout = 5000) {
			const Int32 interval = 100;
			SmRegistry mode = GetRegistry("Mode");

			inhibitUpdateRegsFile = true;
			Thread.Sleep(50);

			action();

			for (Int32 i = 0; i < timeout / interval; i++) {
				Thread.Sleep(interval);
				Int32 val;
				if (mode.Read(device, out val) == MelteRix.SmResult.RESULT_OK) break;
			}
			inhibitUpdateRegsFile = false;
		}


		private void buttonFileRead_Click(object sender, EventArgs ev) {
			Stream myStream;
			String line;
			WinForms.OpenFileDialog openFileDialog1 = new WinForms.OpenFileDialog();
			Int32 uid;
			List<String> not_found = new List<String>();
			// The dialog opens on CSV files first, with all files as the alternative.
			openFileDialog1.Filter = "CSV files (*.csv|*.csv|All files (*.*)|*.*";
			openFileDialog1.FilterIndex = 1;
			openFileDialog1.RestoreDirectory = false;

			// Polling stays paused for the whole dialog and import, and resumes even when the
			// dialog is cancelled.
			inhibitUpdateRegsFile = true;
			if (openFileDialog1.ShowDialog() == WinForms.DialogResult.OK) {
				if ((myStream = openFileDialog1.OpenFile()) != null) {
					this.Refresh();
					// Rows are found by table index below, so the grid shows them all; the poll
					// thread sets the filter again.
					dtRegisters.DefaultView.RowFilter = "";
					StreamReader sr = new StreamReader(myStream);
					// Each line that is not blank and not a # comment must split into exactly four
					// tokens: register number, name, type and value. Only the first and fourth are
					// used, and bad lines are collected in not_found.
					while ((line = sr.ReadLine()) != null) {
						line = line.Trim();
						if (line.Length == 0 || line[0] == '#') continue; // Skip comments.
						String[] token = line.Split(splitters);
						if (token.Length != 4) {
							not_found.Add(String.Format("Wrong number of tokens on line {0}", line));
							continue;
						}
						// Find Register Modbus-Address.
						uid = -1;
						try {
							uid = Int32.Parse(token[0]);
						}
						catch (Exception ex) {
							not_found.Add(String.Format("Wrong format for register \"{0}\": {1}", token[0], ex.Message));
							continue;
						}
						// Rows.Find looks the register number up as the table's primary key; an
						// unknown number gives a null row, and IndexOf then returns -1.
						DataRow reg = dtRegisters.Rows.Find(uid);
						Int32 index = dtRegisters.Rows.IndexOf(reg);
						if (index < 0) {
							not_found.Add(String.Format("Could not find register {0}({1}) in table", token[0], uid));
							continue;
						}
						///this works only if sorting is disabled as the wrong row index might be retrieved from dtRegisters.Rows otherwise
						WinForms.DataGridViewRow row = dataGridViewRegisters.Rows[index];
						// The value is placed in the dec cell and pushed, so a successful write
						// also refreshes the hex cell.
						row.Cells["dec"].Value = token[3];
						PushRowDec(row);
					}
					sr.Close();
					myStream.Close();
				}
			}
			inhibitUpdateRegsFile = false;

			// User prompt.
			if (not_found.Count > 0) {
				// Only a general notice is shown; the collected not_found details are not
				// displayed.
				WinForms.MessageBox.Show("Parameters in file not recognized and therefore omitted.");
			}
		}

		/// <summary>
		/// Writes a # header line, then one line per grid row: register number, name, data_type and
		/// dec value, joined by the first splitter. Rows hidden by the current filter are not part
		/// of the grid, so they are not exported. Polling is paused while the file is written.
		/// </summary>
		private void buttonFileWrite_Click(object sender, EventArgs e) {
			Stream myStream;
			WinForms.SaveFileDialog saveFileDialog1 = new WinForms.SaveFileDialog();


			saveFileDialog1.Filter = "CSV files (*.csv|*.csv|All files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = false;

			inhibitUpdateRegsFile = true;
			if (saveFileDialog1.ShowDialog() == WinForms.DialogResult.OK) {
				if ((myStream = saveFileDialog1.OpenFile()) != null) {
					StreamWriter sw = new StreamWriter(myStream);
					sw.WriteLine("#modbus_register{0}register_name{0}data_type{0}value", splitters[0]);
					foreach (WinForms.DataGridViewRow row in dataGridViewRegisters.Rows) {
						// Each row is read from the device just before its line is written; the
						// dec cell it writes from is updated through MayBeginInvoke.
						PullRow(row);
						sw.WriteLine("{1}{0}{2}{0}{3}{0}{4}", splitters[0], row.Cells["modbus_register"].Value, row.Cells["register_name"].Value, row.Cells["data_type"].Value, row.Cells["dec"].Value);
					}
					sw.Close();
					myStream.Close();
				}
			}
			inhibitUpdateRegsFile = false;

		}


		/// <summary>Offer basic information to the user regarding all parameters.</summary>
		private void dataGridViewRegisters_ToolTips(object sender, WinForms.DataGridViewCellFormattingEventArgs e) {
			// For the name column, the text is normalised with preFormat and looked up in
			// regEntries. For the data_type column, the register's data_type string is looked up
			// in typeEntries. Other columns get an empty tooltip, and a key that is not found
			// leaves str null.
			if ((e.Value == null)) return;
			String str = "";
			if (e.ColumnIndex == dataGridViewRegisters.Columns["register_name"].Index) {
				String regstr = SmRegisterToolTips.preFormat((String)dataGridViewRegisters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
				SmRegisterToolTips.regEntries.TryGetValue(regstr, out str);
			}
			else if (e.ColumnIndex == dataGridViewRegisters.Columns["data_type"].Index) {
				String cellstr = ((SmRegistry)dataGridViewRegisters.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).data_type.ToString();
				SmRegisterToolTips.typeEntries.TryGetValue(cellstr, out str);
			}
			dataGridViewRegisters.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = str;
		}

		private void timerUpdateRegs_Tick(object sender, EventArgs e) {
			// When fired by a WinForms timer, the timer turns itself off once the device is
			// closed, but this tick still reads the rows.
			if (sender.GetType() == typeof(System.Windows.Forms.Timer)) {
				var timer = (System.Windows.Forms.Timer)sender;
				if (!device.isOpen) timer.Enabled = false;
			}
			///avoid inhibiting by scroll if scrollhandler method thread blocks somehow
			if (inhibitUpdateRegsScroll > 0) return;
			///get the start index
			Int32 start = dataGridViewRegisters.FirstDisplayedScrollingRowIndex;
			Int32 stop = dataGridViewRegisters.DisplayedRowCount(true) + start;

			Int32 errors = 0;
			///done sequentally instead of using timers for every single one saves cpu time but multiple pulls at the same time could be beneficial?!
			///disconnect if too many errors occur
			for (Int32 i = start; i < stop; i++) {
				if (PullRow(dataGridViewRegisters.Rows[i]) != MelteRix.SmResult.RESULT_OK) errors++;
			}

			if (errors >= maxErrors) {
				buttonConnect_Click();
			}
		}

		/// <summary>
		/// Reaches the grid's non-public VerticalScrollBar property through reflection and
		/// subscribes the handler. Returns false when the property is missing or does not return a
		/// ScrollBar.
		/// </summary>
		private Boolean addScrollListener(WinForms.DataGridView dgv, WinForms.ScrollEventHandler scrollHandler) {
			Boolean result = false;
			var type = dgv.GetType();
			var verticalScrollBar = type.GetProperty("VerticalScrollBar", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			WinForms.ScrollBar scrollBar = null;
			if (verticalScrollBar != null) {
				scrollBar = verticalScrollBar.GetValue(dgv, null) as WinForms.ScrollBar;
			}
			if (scrollBar != null) {
				scrollBar.Scroll += new WinForms.ScrollEventHandler(scrollHandler);
				result = true;
			}
			return result;
		}
		/// <summary>Was done by user so inhibit update from file.</summary>
		private void dataGridViewRegisters_Scroll(object sender, WinForms.ScrollEventArgs e) {

			// ThumbPosition and EndScroll end a scroll and reset the count to 0; every other
			// scroll event raises it, up to 3.
			if (e.Type == WinForms.ScrollEventType.ThumbPosition || e.Type == WinForms.ScrollEventType.EndScroll) {
				inhibitUpdateRegsScroll = 0;
			}
			else {
				/*Don't inhibit forever -> recover if something goes wrong with thumb event*/
				if (inhibitUpdateRegsScroll < 3)
					inhibitUpdateRegsScroll++;
			}
		}
		//---------------- Run tab.
		/// <summary>Initialize the run tab elements</summary>
		private void MainForm_Init_Run(object sender, EventArgs e) {
			// Binds the run channel combos the same way as the recorder's, restores the saved
			// settings, and creates the SmRunner from the current channel selection.
			runIsStarted = false;

			comboBoxRunCh1.DataSource = dtRegisterSelections.Copy();
			comboBoxRunCh1.ValueMember = "data_type";
			comboBoxRunCh1.DisplayMember = "register_name";
			labelRunCh1.BackColor = SmRecorder.channelColors[0];

			comboBoxRunCh2.DataSource = dtRegisterSelections.Copy();
			comboBoxRunCh2.ValueMember = "data_type";
			comboBoxRunCh2.DisplayMember = "register_name";
			labelRunCh2.BackColor = SmRecorder.channelColors[1];

			comboBoxRunCh3.DataSource = dtRegisterSelections.Copy();
			comboBoxRunCh3.ValueMember = "data_type";
			comboBoxRunCh3.DisplayMember = "register_name";
			labelRunCh3.BackColor = SmRecorder.channelColors[2];

			comboBoxRunCh4.DataSource = dtRegisterSelections.Copy();
			comboBoxRunCh4.ValueMember = "data_type";
			comboBoxRunCh4.DisplayMember = "register_name";
			labelRunCh4.BackColor = SmRecorder.channelColors[3];

			ComboFill(comboBoxRunMode, runModeNames, runModeValues);
			ComboFill(comboBoxRunTargetSource, targetSourceNames, targetSourceValues);
			ComboFill(comboBoxRunInterval, intervalNames, intervalValues);

			ComboRegLoad(comboBoxRunInterval);
			ComboRegLoad(comboBoxRunMode, "Single");
			ComboRegLoad(comboBoxRunTargetSource);
			ComboRegLoad(comboBoxRunCh1, GetRegistry("MotorPosition").desc);
			ComboRegLoad(comboBoxRunCh2, GetRegistry("MotorSpeed").desc);
			ComboRegLoad(comboBoxRunCh3, GetRegistry("MotorTorque").desc);
			ComboRegLoad(comboBoxRunCh4, GetRegistry("RampSpeed").desc);

			// The log file name defaults to DalleNo_LogFile.csv when none was saved.
			textBoxRunLogFile.Text = regKeyLoad(textBoxRunLogFile.Name, "DalleNo_LogFile.csv");

			NumericRegLoad(numericUpDownRunCh1Scale, Decimal.One);
			NumericRegLoad(numericUpDownRunCh2Scale, Decimal.One);
			NumericRegLoad(numericUpDownRunCh3Scale, Decimal.One);
			NumericRegLoad(numericUpDownRunCh4Scale, Decimal.One);

			NumericUpDown[] scaling = { numericUpDownRunCh1Scale, numericUpDownRunCh2Scale, numericUpDownRunCh3Scale, numericUpDownRunCh4Scale };

			// The runner is created once, with the device and scale controls as they are at init
			// time.
			runner = new SmRunner(zgRun, device, scaling, this, readComboboxRunCh());
			checkBoxRunLogEnabled.CheckState = System.Windows.Forms.CheckState.Unchecked;
			// The target is zeroed and then pushed through RunTarget_ValueChanged, and the channel
			// and interval handlers run once so the runner starts with the current selections.
			numericUpDownRunTarget.Value = 0; // now register is not in a weird state on startup.
			RunTarget_ValueChanged(numericUpDownRunTarget);
			runner.SetIterationCallback(RunDataUpdate_Callback);

			comboBoxRunCh_SelectionChanged();
			comboBoxRunInterval_SelectedIndexChanged(comboBoxRunInterval);

			runIsStarted = false;
			RunSettingsEnable(true);
		}

		private void MainForm_FormClosing_Run(object sender, FormClosingEventArgs e) {
			// The runner is stopped before settings are saved, and an active run gets a Mode Reset
			// as the form closes.
			RunTab_Leave();

			ComboRegSave(comboBoxRunInterval);
			ComboRegSave(comboBoxRunMode);
			ComboRegSave(comboBoxRunTargetSource);
			ComboRegSave(comboBoxRunCh1);
			ComboRegSave(comboBoxRunCh2);
			ComboRegSave(comboBoxRunCh3);
			ComboRegSave(comboBoxRunCh4);

			NumericRegSave(numericUpDownRunCh1Scale);
			NumericRegSave(numericUpDownRunCh2Scale);
			NumericRegSave(numericUpDownRunCh3Scale);
			NumericRegSave(numericUpDownRunCh4Scale);

			regKeySave(textBoxRunLogFile.Name, textBoxRunLogFile.Text);

			if (runIsStarted) GetRegistry("Mode").Write(device, (int)RegMode.Reset);
		}

		private void RunSettingsEnable(bool enable) {
			// While running, only Stop is usable; Start and the mode combo are disabled.
			comboBoxRunMode.Enabled = enable;
			buttonRunStart.Enabled = enable;
			buttonRunStop.Enabled = !enable;
		}

		private void RunTab_Enter(object sender = null, EventArgs e = null) {
			// The runner runs only while the run tab is shown; both handlers do nothing before
			// MainForm_Init_Run has created it.
			if (runner == null) return;
			runner.Start();
		}

		private void RunTab_Leave(object sender = null, EventArgs e = null) {
			if (runner == null) return;
			runner.Stop();
		}

		private void buttonRunStart_Click(object sender = null, EventArgs e = null) {
			if (runner == null) return;

			// With a connected device, reads EventDstReg1 to EventDstReg20. The first non-zero
			// register asks the user once; Yes sets skip so later non-zero registers pass
			// silently, and No aborts the start. Without a device, the check is skipped.
			if (device != null && device.isOpen) {
				Boolean skip = false;
				for (Int32 k = 1; k < 21; k++) {
					Int32 evtReg = 0;
					String evdstreg = String.Format("EventDstReg{0}", k);
					GetRegistry(evdstreg).Read(device, out evtReg);
					if (evtReg != 0 && !skip) {
						DialogResult dialogResult = WinForms.MessageBox.Show("Events/Setup detected in registers. This can lead to unintended motions. \nWe recommend that you do a factory reset before using this function. \nDo you wish to continue anyway?", "Events/Setup detected", MessageBoxButtons.YesNo);
						if (dialogResult == DialogResult.Yes) {
							skip = true;
						}
						else if (dialogResult == DialogResult.No) {
							return; // Abort start
						}
					}
				}

			}

			// runIsStarted is set first, because comboBoxRunTargetSource_SelectedIndexChanged
			// returns early while it is false.
			runIsStarted = true;
			ComboTagPush(comboBoxRunMode);
			comboBoxRunTargetSource_SelectedIndexChanged();
			RunTarget_ValueChanged(numericUpDownRunTarget);
			RunSettingsEnable(false);
			buttonRunStop.Focus();
		}

		private void buttonRunStop_Click(object sender = null, EventArgs e = null) {
			runIsStarted = false;
			// Writes Mode Off even when no run was started.
			GetRegistry("Mode").Write(device, (int)RegMode.Off); // Turn off.
			RunSettingsEnable(true);
			buttonRunStart.Focus();
		}

		private void buttonRunReset_Click(object sender = null, EventArgs e = null) {
			// runIsStarted is forced true around the target reset, then restored to its earlier
			// value.
			if (runner != null) runner.Clear();
			GetRegistry("Mode").Write(device, (int)RegMode.Reset);
			Boolean ri = runIsStarted;
			runIsStarted = true;
			numericUpDownRunTarget.Value = 0;
			RunTarget_ValueChanged(numericUpDownRunTarget);
			runIsStarted = ri;
		}

		private void comboBoxRunTargetSource_SelectedIndexChanged(object sender = null, EventArgs e = null) {
			// Maps the chosen source to a divisor and a select offset; for example Analog2 writes
			// TargetDiv 2 and TargetSelect Analog2. Nothing is written while no run is active.
			if (!runIsStarted) return; // Running? To set correct div and select value...
			UInt16 div, sel;
			RegTarget selected_target = (RegTarget)comboBoxRunTargetSource.SelectedValue;
			switch (selected_target) {
				case RegTarget.Register:
					div = 1;
					sel = 0;
					break;
				case RegTarget.Analog1:
				case RegTarget.Analog2:
				case RegTarget.Analog3:
				case RegTarget.Analog4:
					div = 2;
					sel = 0;
					break;
				case RegTarget.Encoder:
					div = 1;
					sel = 0;
					break;
				case RegTarget.Pulse:
					// Pulse uses the encoder target with select 1, while a plain encoder uses
					// select 0; the select is added to the target written below.
					selected_target = RegTarget.Encoder;
					div = 1;
					sel = 1;
					break;
				default:
					WinForms.MessageBox.Show("Unknown targetSource: " + selected_target.ToString(), "comboBoxRunTargetSource_SelectedIndexChanged()");
					return;
			}
			// TargetDiv is written before TargetSelect; an unknown source returns earlier and
			// writes neither.
			GetRegistry("TargetDiv").Write(device, div);
			GetRegistry("TargetSelect").Write(device, (UInt16)(selected_target + sel));
		}
	}
}
