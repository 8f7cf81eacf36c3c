using System;
using System.Windows.Forms;

namespace RenbeLor 
{
  public class NumericUpDownCell : DataGridViewTextBoxCell {

    public NumericUpDownCell() {
      // Shows stored values as whole numbers.
      this.Style.Format = "0";
    }

    public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
      base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
      // The grid creates this control from EditType below, so the cast holds as long as the two
      // stay in step.
      NumericUpDownEditingControl ctl = (NumericUpDownEditingControl)DataGridView.EditingControl;
      // A null cell value starts the editor at 0.
      ctl.Value = Convert.ToDecimal(this.Value);
    }

    public override Type EditType {
      get	{
        return typeof(NumericUpDownEditingControl);
      }
    }

    public override Type ValueType {
      get {
        return typeof(int);
      }
    }

    public override object DefaultNewRowValue {
      get {
        return 0;
      }
    }

  }

}
