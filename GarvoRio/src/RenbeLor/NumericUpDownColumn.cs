/*
 * A DataGridView column whose cells default to NumericUpDownCell. The second constructor accepts
 * any template cell. Setting CellTemplate later throws InvalidCastException unless the cell passes
 * the NumericUpDownCell type check, and null is allowed.
 */
using System;
using System.Windows.Forms;

namespace RenbeLor 
{
  public class NumericUpDownColumn : DataGridViewColumn 
  {

    public NumericUpDownColumn()
      : base(new NumericUpDownCell()) 
    {
    }

    public NumericUpDownColumn(DataGridViewCell cell)
      : base(cell) 
    {
    }

    public override DataGridViewCell CellTemplate {
      get {
        return base.CellTemplate;
      }
      set {
        if(value!=null && !value.GetType().IsAssignableFrom( typeof(NumericUpDownCell) ) ) {
          throw new InvalidCastException("Must be a NumericUpDownCell");
        } 
        base.CellTemplate=value;
      }
    }

  }

}
