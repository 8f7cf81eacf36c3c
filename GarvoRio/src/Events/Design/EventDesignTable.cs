/*
 * Binds a DataGridView to an events program so that each grid row is one trigger/event pair, and
 * row index i is event ID i. The constructor builds the columns, creates the program for a
 * register version, fills the register dropdown table and resets every row to empty dropdowns.
 * LoadProgram and Refresh write the program into the grid. ReadProgramFromGridView reads the grid
 * back into program.eventsList, and limitValues is meant to run before it to clamp the two value
 * columns. The move methods read the grid, reorder the list, carry the selection along and redraw.
 * All register cells of every row share comboBoxDataTable as their data source.
 */
using MelteRix;
using PrinoNo;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Events.Design
{
    public class EventDesignTable
    {
        /// <summary>
        /// Member order is the column index used everywhere, so reordering members moves data
        /// between columns.
        /// </summary>
        private enum gridColumns
        {
            ID,
            TrgRegister,
            TrgOperator,
            TrgValue,
            TrgFilter,
            TrgType,
            EvSrcRegister,
            EvOperator,
            EvValue,
            EvDstRegister,
            /// <summary>
            /// Not a column: its value, 10, is the column count given to the grid.
            /// </summary>
            size,
        }
        /// <summary>
        /// Shared data source of every register dropdown. It is refilled in place, so the cells
        /// already bound to it keep working.
        /// </summary>
        private DataTable comboBoxDataTable;
        public SmEventsProgram program;
        DataGridView grid;
        private const int default_EventReg = 0;

        /// <summary>
        /// The order matters: columns exist before rows are filled, and program exists before
        /// updateComboboxDataTable reads its register definitions.
        /// </summary>
        public EventDesignTable(DataGridView grid, string regVer = "01.05")
        {
            this.grid = grid;
            // Hooking CellFormatting lets each cell's tooltip follow its current value on every
            // repaint.
            grid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(showRegisterTooltip); ;
            setupGridLayout(grid);
            program = new SmEventsProgram(regVer);
            // Both columns are created without a type, so they hold strings. This is why register
            // values are written as strings elsewhere.
            comboBoxDataTable = new DataTable();
            comboBoxDataTable.Columns.Add(new DataColumn("regName"));
            comboBoxDataTable.Columns.Add(new DataColumn("regAdr"));
            updateComboboxDataTable();
            ClearAndInitGridLayout();
        }

        /// <summary>
        /// Refills the dropdown table from the current program, which may have just been replaced
        /// with a different register version, then resets rows 0 to numberOfEvents-1.
        /// </summary>
        public void ClearAndInitGridLayout()
        {
            updateComboboxDataTable();
            for (int i = 0; i < DalleNoCommon.numberOfEvents; i++)
            {
                FillOutGridRowWithNop(i);
            }
            // Mono does not repaint the last column's replaced cells by itself.
            grid.Invalidate();
        }
        /// <summary>
        /// Makes sure row rowID exists, then replaces its dropdown cells with fresh ones and clears
        /// its values. Any earlier choice in that row is lost.
        /// </summary>
        private void FillOutGridRowWithNop(int rowID)
        {
            // Rows needed so that rowID becomes the last index. For example, with 0 rows and rowID
            // 0 it adds 1 row, and with 3 rows and rowID 2 it adds none.
            int nToAdd = rowID - (grid.Rows.Count - 1);
            if (nToAdd > 0)
                grid.Rows.Add(nToAdd);
            // Each row gets its own cells. Operator, filter and type use fixed item lists, while
            // the three register columns bind to the shared table.
            DataGridViewComboBoxCell TrgOperatorCell = new DataGridViewComboBoxCell();
            DataGridViewComboBoxCell TrgRegisterCell = new DataGridViewComboBoxCell();

            DataGridViewComboBoxCell TrgTypeCell = new DataGridViewComboBoxCell();
            DataGridViewComboBoxCell FilterOpCell = new DataGridViewComboBoxCell();
            DataGridViewComboBoxCell SourceRegisterCell = new DataGridViewComboBoxCell();
            DataGridViewComboBoxCell DestRegisterCell = new DataGridViewComboBoxCell();
            DataGridViewComboBoxCell SourceOpCell = new DataGridViewComboBoxCell();
            foreach (string op in Event.operators)
            {
                TrgOperatorCell.Items.Add(op);
                SourceOpCell.Items.Add(op);
            }
            foreach (string filter in Event.filters)
            {
                FilterOpCell.Items.Add(filter);
            }
            // The value stored in the cell is the address, while the dropdown shows the "address-
            // name" text.
            TrgRegisterCell.DataSource = comboBoxDataTable;
            TrgRegisterCell.ValueMember = "regAdr";
            TrgRegisterCell.DisplayMember = "regName";

            SourceRegisterCell.DataSource = comboBoxDataTable;
            SourceRegisterCell.ValueMember = "regAdr";
            SourceRegisterCell.DisplayMember = "regName";

            DestRegisterCell.DataSource = comboBoxDataTable;
            DestRegisterCell.ValueMember = "regAdr";
            DestRegisterCell.DisplayMember = "regName";
            foreach (string type in Event.types)
            {
                TrgTypeCell.Items.Add(type);
            }
            // Mono's cell collection inserts on assignment instead of replacing, pushing the old
            // cell one place right; it is taken out again there.
            Action<gridColumns, DataGridViewCell> setCell = (column, cell) =>
            {
                // On a framework that replaces the cell, the count stays equal to ColumnCount and
                // nothing is removed.
                grid.Rows[rowID].Cells[(int)column] = cell;
                if (grid.Rows[rowID].Cells.Count > grid.ColumnCount)
                    grid.Rows[rowID].Cells.RemoveAt((int)column + 1);
            };
            setCell(gridColumns.TrgOperator, TrgOperatorCell);
            setCell(gridColumns.TrgRegister, TrgRegisterCell);
            setCell(gridColumns.TrgFilter, FilterOpCell);
            // Value columns stay plain text cells from the column, so they are only cleared rather
            // than replaced.
            grid.Rows[rowID].Cells[(int)gridColumns.TrgValue].Value = null;
            setCell(gridColumns.TrgType, TrgTypeCell);
            setCell(gridColumns.EvSrcRegister, SourceRegisterCell);
            setCell(gridColumns.EvDstRegister, DestRegisterCell);
            grid.Rows[rowID].Cells[(int)gridColumns.EvValue].Value = null;
            setCell(gridColumns.EvOperator, SourceOpCell);
            // The ID cell is not replaced, only renumbered. It shows the one-based number, so
            // event ID 0 shows as 1.
            grid.Rows[rowID].Cells[(int)gridColumns.ID].Value = rowID + 1;
        }
        /// <summary>
        /// Rebuilds eventsList from scratch with one entry per grid row, so the list length always
        /// equals the row count. It always returns true.
        /// </summary>
        public bool ReadProgramFromGridView()
        {
            program.eventsList.Clear();
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                program.eventsList.Add(ReadGridRow(i));
            }
            return true;
        }
        /// <summary>
        /// Redraws the current program, which discards any grid edits not yet read back.
        /// </summary>
        public bool Refresh()
        {
            return LoadProgram(program);
        }
        /// <summary>
        /// Replaces the program, resets every row to empty, then fills in only the rows whose
        /// EventID appears in the list.
        /// </summary>
        public bool LoadProgram(SmEventsProgram programToLoad)
        {
            program = programToLoad;

            ClearAndInitGridLayout();
            foreach (SmTriggerAndEvent a in programToLoad.eventsList)
            {

                PrintTriggerEventInTable(a);
            }
            return true;
        }
        private void PrintTriggerEventInTable(SmTriggerAndEvent T)
        {
            // The event ID selects the row. An ID past the last row grows the grid up to it first.
            int rowIndex = T.EventID;
            if (rowIndex > grid.Rows.Count - 1)
            {
                FillOutGridRowWithNop(rowIndex);
            }
            grid.Rows[rowIndex].Cells[(int)gridColumns.TrgOperator].Value = T.Trg.Oper;
            grid.Rows[rowIndex].Cells[(int)gridColumns.TrgFilter].Value = T.Trg.Filter;
            // Register values are written as strings because the dropdown's value column holds
            // strings. An int would not match any item.
            grid.Rows[rowIndex].Cells[(int)gridColumns.TrgRegister].Value = Convert.ToString(T.Trg.Reg);
            grid.Rows[rowIndex].Cells[(int)gridColumns.TrgType].Value = T.Trg.TriggerType;
            grid.Rows[rowIndex].Cells[(int)gridColumns.TrgValue].Value = T.Trg.Data;
            grid.Rows[rowIndex].Cells[(int)gridColumns.EvSrcRegister].Value = Convert.ToString(T.Event.SrcReg);
            grid.Rows[rowIndex].Cells[(int)gridColumns.EvOperator].Value = T.Event.Oper;
            grid.Rows[rowIndex].Cells[(int)gridColumns.EvValue].Value = T.Event.SrcData;
            grid.Rows[rowIndex].Cells[(int)gridColumns.EvDstRegister].Value = Convert.ToString(T.Event.DstReg);
        }
        /// <summary>
        /// An empty value cell reads as 0. A text such as "Invalid input" reads as -1, outside the
        /// 16-bit range, so the compile's overflow check refuses the program.
        /// </summary>
        private SmTriggerAndEvent ReadGridRow(int i)
        {
            Func<object, int> cellValue = v => v == null ? 0 : Int32.TryParse(v.ToString(), out int n) ? n : -1;
            SmTriggerAndEvent ret = new SmTriggerAndEvent();

            // The row position alone sets the ID, so reordering rows renumbers the events.
            ret.EventID = (ushort)i;
            ret.isValid = true;
            ret.Trg.Reg = RegisterAddress(grid.Rows[i].Cells[(int)gridColumns.TrgRegister].Value);
            // A cell with no choice gives null for the operator, filter and type strings.
            ret.Trg.Oper = (string)grid.Rows[i].Cells[(int)gridColumns.TrgOperator].Value;
            ret.Trg.Data = cellValue(grid.Rows[i].Cells[(int)gridColumns.TrgValue].Value);
            ret.Trg.Filter = (string)grid.Rows[i].Cells[(int)gridColumns.TrgFilter].Value;
            ret.Trg.TriggerType = (string)grid.Rows[i].Cells[(int)gridColumns.TrgType].Value;
            ret.Event.SrcReg = RegisterAddress(grid.Rows[i].Cells[(int)gridColumns.EvSrcRegister].Value);
            ret.Event.SrcData = cellValue(grid.Rows[i].Cells[(int)gridColumns.EvValue].Value);
            ret.Event.Oper = (string)grid.Rows[i].Cells[(int)gridColumns.EvOperator].Value;
            ret.Event.DstReg = RegisterAddress(grid.Rows[i].Cells[(int)gridColumns.EvDstRegister].Value);
            return ret;
        }
        /// <summary>
        /// A register cell holds the address, or on Mono, whose combo cell ignores ValueMember, the
        /// shown text "address- name" after a choice in the dropdown.
        /// </summary>
        private static int RegisterAddress(object cellValue)
        {
            // For example, "12- name" splits to "12" and gives 12, and "12" gives 12. An empty
            // cell makes the whole expression null, which Convert.ToInt32 turns into 0.
            return Convert.ToInt32(cellValue?.ToString().Split('-')[0]);
        }
        /// <summary>
        /// Clamps both value columns of every row to 0 through 65535 and writes the result back as
        /// text. For example, "70000" becomes "65535", "-5" becomes "0" and "abc" becomes "Invalid
        /// input".
        /// </summary>
        public void limitValues()
        {
            Action<DataGridViewCell> cleanCellUnsignedInteger = cell =>
            {
                if (cell.Value == null) return;
                // Parsing as Int64 lets numbers just beyond the 16-bit range still parse and get
                // clamped instead of being marked invalid.
                if (Int64.TryParse(cell.Value.ToString(), out Int64 n))
                {
                    n = Math.Min(Math.Max(n, UInt16.MinValue), UInt16.MaxValue);
                    cell.Value = n.ToString();
                }
                else cell.Value = "Invalid input";
            };

            foreach (DataGridViewRow r in grid.Rows)
            {
                cleanCellUnsignedInteger(r.Cells[(int)gridColumns.TrgValue]);
                cleanCellUnsignedInteger(r.Cells[(int)gridColumns.EvValue]);
            }
        }

        /// <summary>
        /// Clear drops the rows but keeps the columns. Each register then gets a row such as "7-
        /// name" for display, with 7 as its value.
        /// </summary>
        private void updateComboboxDataTable()
        {
            comboBoxDataTable.Clear();
            foreach (string regName in program.registerDefinitions.regNameToAdr.Keys)
            {
                ushort regAdr;
                // The key comes from the dictionary's own key set, so the lookup finds it.
                program.registerDefinitions.regNameToAdr.TryGetValue(regName, out regAdr);
                comboBoxDataTable.Rows.Add(String.Format("{0}- {1}", regAdr, regName), regAdr);
            }
        }

        /// <summary>
        /// Sets a cell's tooltip from its current value. Register columns are looked up by register
        /// name, and operator and trigger type columns by the chosen text.
        /// </summary>
        private void showRegisterTooltip(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value == null)
                return;
            // The stored cell value is checked and used rather than e.Value, which is the
            // formatted display text.
            if (grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value == null)
                return;
            String tooltip = "";
            if (e.ColumnIndex == (int)gridColumns.TrgRegister || e.ColumnIndex == (int)gridColumns.EvSrcRegister || e.ColumnIndex == (int)gridColumns.EvDstRegister)
            {
                // The address is turned back into a name through regAdrToName, so the tooltip
                // follows the register's name rather than its number.
                int adr = RegisterAddress(grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);

                program.registerDefinitions.regAdrToName.TryGetValue((ushort)adr, out string name);
                SmRegisterToolTips.regEntries.TryGetValue(SmRegisterToolTips.preFormat(name), out tooltip);
            }
            else
            if (e.ColumnIndex == (int)gridColumns.EvOperator || e.ColumnIndex == (int)gridColumns.TrgOperator)
            {
                SmRegisterToolTips.operatorEntries.TryGetValue((string)grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, out tooltip);
            }
            else if (e.ColumnIndex == (int)gridColumns.TrgType)
            {
                SmRegisterToolTips.trgTypeEntries.TryGetValue((string)grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value, out tooltip);
            }
            // Cells in other columns get an empty tooltip, so only the column tooltip shows for
            // them.
            grid.Rows[e.RowIndex].Cells[e.ColumnIndex].ToolTipText = tooltip;
        }
        private void setupGridLayout(DataGridView grid)
        {
            // Without the extra new-row line, Rows.Count is exactly the number of events.
            // ReadProgramFromGridView and the row-growing arithmetic rely on that.
            grid.AllowUserToAddRows = false;
            // This creates plain text columns. Dropdown cells are put in per row later.
            grid.ColumnCount = (int)gridColumns.size;
            grid.ColumnHeadersVisible = true;
            DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
            columnHeaderStyle.BackColor = Color.Beige;
            columnHeaderStyle.Font = new Font("Verdana", 7, FontStyle.Bold);
            grid.ColumnHeadersDefaultCellStyle = columnHeaderStyle;

            grid.RowHeadersVisible = false; // set it to false if you don't want the row headers.
            // In Fill mode the weights are relative widths. Unset columns keep their default
            // weight.
            grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grid.Columns[(int)gridColumns.ID].FillWeight = 35;
            grid.Columns[(int)gridColumns.TrgOperator].FillWeight = 50;
            grid.Columns[(int)gridColumns.TrgValue].FillWeight = 50;
            grid.Columns[(int)gridColumns.TrgFilter].FillWeight = 45;
            grid.Columns[(int)gridColumns.EvOperator].FillWeight = 50;
            grid.Columns[(int)gridColumns.EvValue].FillWeight = 50;
            grid.Columns[(int)gridColumns.ID].Name = "Nr";
            grid.Columns[(int)gridColumns.TrgRegister].Name = "Register";
            grid.Columns[(int)gridColumns.TrgOperator].Name = "Operator";
            grid.Columns[(int)gridColumns.TrgValue].Name = "Value";
            grid.Columns[(int)gridColumns.TrgFilter].Name = "Filter";
            grid.Columns[(int)gridColumns.TrgType].Name = "Trig type";
            grid.Columns[(int)gridColumns.EvSrcRegister].Name = "Src. Register";
            grid.Columns[(int)gridColumns.EvOperator].Name = "Operator";
            grid.Columns[(int)gridColumns.EvValue].Name = "Value";
            grid.Columns[(int)gridColumns.EvDstRegister].Name = "Dst. Register";

            string trgPseudoDescription = "pseudocode description:\nIsTriggered := ValueOf(<EventTrgReg>) <TrgOperator> <EventTrgData> ";

            grid.Columns[(int)gridColumns.TrgRegister].ToolTipText = "<EventTrgReg>: Value stored in this register is leftmost operand of RHS in trigger condition, " + trgPseudoDescription;
            grid.Columns[(int)gridColumns.TrgOperator].ToolTipText = "<TrgOperator>:  Operator for trigger condition, " + trgPseudoDescription;
            grid.Columns[(int)gridColumns.TrgValue].ToolTipText = "<EventTrgData>: Rightmost operand of RHS in trigger condition, decimal value, " + trgPseudoDescription;
            grid.Columns[(int)gridColumns.TrgFilter].ToolTipText = "<EventTrgFilter>: Trig condition must be true for this long time.\nUse e.g. for debouncing buttons.";
            grid.Columns[(int)gridColumns.TrgType].ToolTipText = "<EventTrgType>: Further conditions on trigger.\nHover each entry in dropdown for more info.";


            string evntPseudoDescription = "in pseudocode:\n ValueOf(<EventDstReg>) := <EventSrcReg> <EventOperator> <EventSrcData> ";

            grid.Columns[(int)gridColumns.EvSrcRegister].ToolTipText = "<EventSrcReg>: Leftmost operand when event is triggered, " + evntPseudoDescription;
            grid.Columns[(int)gridColumns.EvOperator].ToolTipText = "<EventOperator>: Operator when event is triggered, " + evntPseudoDescription;
            grid.Columns[(int)gridColumns.EvValue].ToolTipText = "<EventSrcData>: Rightmost operand when event is triggered, decimal value, " + evntPseudoDescription;
            grid.Columns[(int)gridColumns.EvDstRegister].ToolTipText = "<EventDstReg>: Register where value is stored when event is triggered, " + evntPseudoDescription;




            grid.EnableHeadersVisualStyles = false;
            grid.ColumnHeadersDefaultCellStyle.BackColor = Color.LightGray;
            // Darker headers on the event columns, EvSrcRegister through EvDstRegister, set them
            // apart from the trigger columns.
            for (int i = (int)gridColumns.EvSrcRegister; i < (int)gridColumns.size; i++)
            {
                var col = grid.Columns[i];
                col.HeaderCell.Style.BackColor = Color.DarkGray;
                col.HeaderCell.Style.BackColor = Color.DarkGray;
            }

            grid.Columns[(int)gridColumns.ID].HeaderCell.Style.BackColor = Color.White;
            grid.BackgroundColor = Color.White;
            foreach (DataGridViewColumn c in grid.Columns)
            {
                // Sorting would reorder rows, and row order is the event ID.
                c.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            // The number is derived from the row position and is not meant to be edited.
            grid.Columns[(int)gridColumns.ID].ReadOnly = true;
        }
        /// <summary>
        /// Moves each event whose ID cell is selected up one place. If the first row is selected,
        /// nothing moves, which keeps a selected block together.
        /// </summary>
        public void MoveElementsUp()
        {
            //move the event up by one number
            if (grid.Rows[0].Cells[(int)gridColumns.ID].Selected)
                return;
            // The grid is read into the program first, so edits survive the Refresh at the end.
            ReadProgramFromGridView();
            bool[] spottedOrigRows = new bool[grid.Rows.Count];
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                if (grid.Rows[i].Cells[(int)gridColumns.ID].Selected)
                {
                    //only swap if the destination index is valid
                    if (i > 0)
                    {
                        // Ascending order moves a selected block without breaking it. With rows 2
                        // and 3 selected, 2 moves to 1, then 3 moves to 2.
                        EventUtils.MoveTriggerEvent(program.eventsList, i, i - 1);
                    }
                    spottedOrigRows[i] = true;
                }
                else spottedOrigRows[i] = false;
            }
            // The selection is taken from the saved array rather than the live grid, so a row that
            // just gained the selection is not moved again.
            for (int i = 1; i < grid.Rows.Count; i++)
            {
                if (spottedOrigRows[i])
                {
                    grid.Rows[i].Cells[(int)gridColumns.ID].Selected = false;
                    grid.Rows[i - 1].Cells[(int)gridColumns.ID].Selected = true;
                }
            }
            // The ID cells are not replaced by the row reset, so the moved selection survives the
            // redraw.
            Refresh();

        }
        /// <summary>
        /// This is the mirror of MoveElementsUp. Nothing moves if the last row is selected.
        /// </summary>
        public void MoveElementsDown()
        {
            if (grid.Rows[grid.Rows.Count - 1].Cells[(int)gridColumns.ID].Selected)
                return; ;
            ReadProgramFromGridView();
            bool[] spottedOrigRows = new bool[grid.Rows.Count];
            // Descending order keeps a block together. With rows 2 and 3 selected, 3 moves to 4,
            // then 2 moves to 3.
            for (int i = grid.Rows.Count - 1; i > -1; i--)
            {
                if (grid.Rows[i].Cells[(int)gridColumns.ID].Selected)
                {
                    if (i < grid.Rows.Count - 1)
                    {
                        EventUtils.MoveTriggerEvent(program.eventsList, i, i + 1);
                    }
                    spottedOrigRows[i] = true;
                }
                else
                    spottedOrigRows[i] = false;
            }
            // The last row cannot be an original selection here, so the loop starts one row above
            // it.
            for (int i = grid.Rows.Count - 2; i > -1; i--)
            {
                if (spottedOrigRows[i])
                {
                    grid.Rows[i].Cells[(int)gridColumns.ID].Selected = false;
                    grid.Rows[i + 1].Cells[(int)gridColumns.ID].Selected = true;
                }
            }
            Refresh();

        }
    }
}
