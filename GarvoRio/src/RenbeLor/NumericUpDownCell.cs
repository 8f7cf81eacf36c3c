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
      // The grid creates this control from EditType below; Mono's text box cell puts its own text
      // box in its place, which then edits the cell as text.
      NumericUpDownEditingControl ctl = DataGridView.EditingControl as NumericUpDownEditingControl;
      // A null cell value starts the editor at 0.
      if(ctl != null) ctl.Value = Convert.ToDecimal(this.Value);
    }

    public override object Clone() {
      // Mono's clone shares the template's style with every cell of the column, so the colour
      // set last on one cell would show on all; each clone takes its own copy.
      NumericUpDownCell cell = (NumericUpDownCell)base.Clone();
      cell.Style = new DataGridViewCellStyle(this.Style);
      return cell;
    }

    public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter) {
      // Mono's text box hands back the text as typed. Only a whole number is taken, as the int
      // value type asks; other text leaves the cell's value as it was.
      return int.TryParse(formattedValue as string, out int typed) ? typed : this.Value;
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
