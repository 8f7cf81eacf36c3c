using System;
using System.Windows.Forms;

namespace RenbeLor 
{
  /// <summary>
  /// Editing control of NumericUpDownCell: a NumericUpDown that the grid hosts while a numeric
  /// Setup cell is edited.
  /// </summary>
  public class NumericUpDownEditingControl : NumericUpDown, IDataGridViewEditingControl {

    public NumericUpDownEditingControl() {
      this.DecimalPlaces = 0;
      this.Minimum = int.MinValue;
      this.Maximum = int.MaxValue;
    }

    public DataGridView EditingControlDataGridView { get; set; }

    public int EditingControlRowIndex { get; set; }

    public bool EditingControlValueChanged { get; set; }

    public object EditingControlFormattedValue {
      get {
        return this.Value.ToString("0");
      }
      set {
        decimal val;
        if(value is string && decimal.TryParse((string)value, out val)) {
          this.Value = val;
        }
      }
    }

    public Cursor EditingPanelCursor {
      get {
        return base.Cursor;
      }
    }

    public bool RepositionEditingControlOnValueChange {
      get {
        return false;
      }
    }

    public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
      return EditingControlFormattedValue;
    }

    public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) {
      this.Font = dataGridViewCellStyle.Font;
      this.ForeColor = dataGridViewCellStyle.ForeColor;
      this.BackColor = dataGridViewCellStyle.BackColor;
    }

    public bool EditingControlWantsInputKey(Keys keyData, bool dataGridViewWantsInputKey) {
      // The arrow and edit keys stay with the control; the rest go to the grid.
      switch(keyData & Keys.KeyCode) {
        case Keys.Left:
        case Keys.Right:
        case Keys.Up:
        case Keys.Down:
        case Keys.Home:
        case Keys.End:
        case Keys.Delete:
        case Keys.Back:
          return true;
        default:
          return !dataGridViewWantsInputKey;
      }
    }

    public void PrepareEditingControlForEdit(bool selectAll) {
      if(selectAll) {
        this.Select(0, this.Text.Length);
      }
    }

    protected override void OnValueChanged(EventArgs e) {
      // Tells the grid that the cell is dirty, so the new value is committed.
      EditingControlValueChanged = true;
      if(EditingControlDataGridView != null) {
        EditingControlDataGridView.NotifyCurrentCellDirty(true);
      }
      base.OnValueChanged(e);
    }

  }

}
