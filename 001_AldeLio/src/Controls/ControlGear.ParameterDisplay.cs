/*
 * Writes one parameter value read back from a lighting control gear into the parameter grid, in
 * the row whose index matches one of the control's row fields. Level and data-register rows show
 * the raw byte and a value from Helper.ToLightLevelPercent. Fade rows set a combo box cell to the
 * string of a DALI enum value. The status row shows the byte as binary with its set flags named.
 * The light-source row joins up to three type codes with names from GetLightSourceDescription.
 * Each row has three outcomes: a null value blanks the row, a readable value is shown, and an
 * error flag or any exception shows "error" or an Unknown entry.
 */
using System;
using System.Windows.Forms;

namespace AldeLio.Controls
{
  /// <summary>
  /// The ControlGear module.
  /// </summary>
  public partial class ControlGear : UserControl
  {
    /// <summary>
    /// Takes the grid row index, the boxed value read for that row and a flag for a failed read. It
    /// reads the row-index fields and writes to dataGridViewParameters, so both must be set up
    /// before it is called. Cells[1] gets the raw value and Cells[2] gets a derived text. The
    /// value's runtime type must match the row: a byte for level, register and status rows, a DALI
    /// enum for fade rows, and a byte?[] for the light-source row. It returns nothing and reports
    /// no failure.
    /// </summary>
    private void DisplayParameter(
      int row, object value, bool error = false
    )
    {
      // This outer catch swallows anything the per-row handlers let through, so a bad row or value
      // never reaches the caller.
      try
      {
        // This check is a separate if, not part of the else-if chain that starts at the max-level
        // row. When the row fields hold distinct indices, at most one branch writes, and a row
        // index that matches none of them writes nothing.
        if (row == this.rowActualLevel)
        {
          try
          {
            // The three branches are the same in each row: no value and no error clears both
            // cells, a value with no error shows it, and anything with error set shows "error".
            // The flag wins even when a value is present. The non-short-circuit & only evaluates
            // two bools here, so it gives the same result as &&.
            if (value is null & !error)
            {
              this.dataGridViewParameters.Rows[
                this.rowActualLevel].Cells[1].Value = string.Empty;
              this.dataGridViewParameters.Rows[
                this.rowActualLevel].Cells[2].Value = string.Empty;
            }
            else if (value is object && !error)
            {
              // Unboxing needs the exact boxed type. A boxed int or any other type throws
              // InvalidCastException, which the catch below turns into "error".
              var aValue = (byte)value;
              this.dataGridViewParameters.Rows[
                this.rowActualLevel].Cells[1].Value = aValue;
              this.dataGridViewParameters.Rows[
                this.rowActualLevel].Cells[2].Value =
                  Helper.ToLightLevelPercent(aValue);
            }
            else
            {
              // Reached whenever error is true, whatever value holds.
              this.dataGridViewParameters.Rows[
                this.rowActualLevel].Cells[1].Value = "error";
              this.dataGridViewParameters.Rows[
                this.rowActualLevel].Cells[2].Value = string.Empty;
            }
          }
          catch
          {
            // Any exception in this row, such as a bad unboxing cast or a missing row or cell,
            // shows the same "error" text as an explicit error.
            this.dataGridViewParameters.Rows[
              this.rowActualLevel].Cells[1].Value = "error";
            this.dataGridViewParameters.Rows[
              this.rowActualLevel].Cells[2].Value = string.Empty;
          }
        }

        // The else-if chain for all the other rows starts here.
        if (row == this.rowMaxLevel)
        {
          try
          {
            if (value is null & !error)
            {
              this.dataGridViewParameters.Rows[
                this.rowMaxLevel].Cells[1].Value = string.Empty;
              this.dataGridViewParameters.Rows[
                this.rowMaxLevel].Cells[2].Value = string.Empty;
            }
            else if (value is object && !error)
            {
              var aValue = (byte)value;
              // Only 1 to 254 is shown for the max level. For example, 200 is written with its
              // percentage, while 0 or 255 falls to the else branch and shows "error" with an
              // empty percentage cell.
              if (aValue >= 1 & aValue <= 254)
              {
                this.dataGridViewParameters.Rows[
                  this.rowMaxLevel].Cells[1].Value = aValue;
                this.dataGridViewParameters.Rows[
                  this.rowMaxLevel].Cells[2].Value =
                    Helper.ToLightLevelPercent(aValue);
              }
              else
              {
                this.dataGridViewParameters.Rows[
                  this.rowMaxLevel].Cells[1].Value = "error";
                this.dataGridViewParameters.Rows[
                  this.rowMaxLevel].Cells[2].Value = string.Empty;
              }
            }
            else
            {
              this.dataGridViewParameters.Rows[
                this.rowMaxLevel].Cells[1].Value = "error";
              this.dataGridViewParameters.Rows[
                this.rowMaxLevel].Cells[2].Value = string.Empty;
            }
          }
          catch
          {
            this.dataGridViewParameters.Rows[
              this.rowMaxLevel].Cells[1].Value = "error";
            this.dataGridViewParameters.Rows[
              this.rowMaxLevel].Cells[2].Value = string.Empty;
          }
        }
        else if (row == this.rowMinLevel)
        {
          try
          {
            if (value is null & !error)
            {
              this.dataGridViewParameters.Rows[
                this.rowMinLevel].Cells[1].Value = string.Empty;
              this.dataGridViewParameters.Rows[
                this.rowMinLevel].Cells[2].Value = string.Empty;
            }
            else if (value is object && !error)
            {
              var aValue = (byte)value;
              // The min level keeps the same 1 to 254 rule as the max level. A 0 or 255 shows
              // "error".
              if (aValue >= 1 & aValue <= 254)
              {
                this.dataGridViewParameters.Rows[
                  this.rowMinLevel].Cells[1].Value = aValue;
                this.dataGridViewParameters.Rows[
                  this.rowMinLevel].Cells[2].Value =
                    Helper.ToLightLevelPercent(aValue);
              }
              else
              {
                this.dataGridViewParameters.Rows[
                  this.rowMinLevel].Cells[1].Value = "error";
                this.dataGridViewParameters.Rows[
                  this.rowMinLevel].Cells[2].Value = string.Empty;
              }
            }
            else
            {
              this.dataGridViewParameters.Rows[
                this.rowMinLevel].Cells[1].Value = "error";
              this.dataGridViewParameters.Rows[
                this.rowMinLevel].Cells[2].Value = string.Empty;
            }
          }
          catch
          {
            this.dataGridViewParameters.Rows[
              this.rowMinLevel].Cells[1].Value = "error";
            this.dataGridViewParameters.Rows[
              this.rowMinLevel].Cells[2].Value = string.Empty;
          }
        }
        else if (row == this.rowFadeRate)
        {
          try
          {
            // The fade rows keep their value in a combo box cell and have no percentage column.
            // The cast throws if the cell is not a combo box cell. The empty catch below then
            // leaves the cell as it was, unlike the level rows, which show "error".
            var comboBoxCell = (DataGridViewComboBoxCell)this
              .dataGridViewParameters.Rows[this.rowFadeRate].Cells[1];
            if (value is null & !error)
            {
              comboBoxCell.Value = string.Empty;
            }
            else if (value is object && !error)
            {
              // The cast needs a boxed DALIFadeRate. Any other type throws and is swallowed, so
              // the old selection stays.
              comboBoxCell.Value = ((DALIFadeRate)value)
                .GetString();
            }
            else
            {
              // An error shows the string for the Unknown member, not the literal "error" that the
              // level rows use.
              comboBoxCell.Value = DALIFadeRate.Unknown.GetString();
            }
          }
          catch
          {
          }
        }
        else if (row == this.rowFadeTime)
        {
          // The fade time row works like the fade rate row but takes a boxed DALIFadeTime.
          try
          {
            var comboBoxCell = (DataGridViewComboBoxCell)this
              .dataGridViewParameters.Rows[this.rowFadeTime].Cells[1];
            if (value is null & !error)
            {
              comboBoxCell.Value = string.Empty;
            }
            else if (value is object && !error)
            {
              comboBoxCell.Value = ((DALIFadeTime)value)
                .GetString();
            }
            else
            {
              comboBoxCell.Value = DALIFadeTime.Unknown.GetString();
            }
          }
          catch
          {
          }
        }
        else if (row == this.rowExtendedFadeTimeBase)
        {
          // The extended fade time base row takes a boxed DALIExtendedFadeTimeBase. Failures leave
          // the cell as it was.
          try
          {
            var comboBoxCell = (DataGridViewComboBoxCell)this
              .dataGridViewParameters
              .Rows[this.rowExtendedFadeTimeBase].Cells[1];
            if (value is null & !error)
            {
              comboBoxCell.Value = string.Empty;
            }
            else if (value is object && !error)
            {
              comboBoxCell.Value = ((DALIExtendedFadeTimeBase)value)
                .GetString();
            }
            else
            {
              comboBoxCell.Value = DALIExtendedFadeTimeBase.Unknown
                .GetString();
            }
          }
          catch
          {
          }
        }
        else if (row == this.rowExtendedFadeTimeMultiplier)
        {
          // The extended fade time multiplier row takes a boxed DALIExtendedFadeTimeMultiplier. An
          // error selects that enum's Unknown string.
          try
          {
            var comboBoxCell = (DataGridViewComboBoxCell)this
              .dataGridViewParameters
              .Rows[this.rowExtendedFadeTimeMultiplier].Cells[1];
            if (value is null & !error)
            {
              comboBoxCell.Value = string.Empty;
            }
            else if (value is object && !error)
            {
              comboBoxCell.Value = ((DALIExtendedFadeTimeMultiplier)value)
                .GetString();
            }
            else
            {
              comboBoxCell.Value = DALIExtendedFadeTimeMultiplier.Unknown
                .GetString();
            }
          }
          catch
          {
          }
        }
        else if (row == this.rowPowerOnLevel)
        {
          // The power-on level is handled like the actual level: any byte from 0 to 255 is shown
          // with its percentage, with no range check.
          try
          {
            if (value is null & !error)
            {
              this.dataGridViewParameters.Rows[
                this.rowPowerOnLevel].Cells[1].Value = string.Empty;
              this.dataGridViewParameters.Rows[
                this.rowPowerOnLevel].Cells[2].Value = string.Empty;
            }
            else if (value is object && !error)
            {
              var aValue = (byte)value;
              this.dataGridViewParameters.Rows[
                this.rowPowerOnLevel].Cells[1].Value = aValue;
              this.dataGridViewParameters.Rows[
                this.rowPowerOnLevel].Cells[2].Value =
                  Helper.ToLightLevelPercent(aValue);
            }
            else
            {
              this.dataGridViewParameters.Rows[
                this.rowPowerOnLevel].Cells[1].Value = "error";
              this.dataGridViewParameters.Rows[
                this.rowPowerOnLevel].Cells[2].Value = string.Empty;
            }
          }
          catch
          {
            this.dataGridViewParameters.Rows[
              this.rowPowerOnLevel].Cells[1].Value = "error";
            this.dataGridViewParameters.Rows[
              this.rowPowerOnLevel].Cells[2].Value = string.Empty;
          }
        }
        else if (row == this.rowSystemFailureLevel)
        {
          // The system failure level is also shown for the full byte range, with no 1 to 254
          // check.
          try
          {
            if (value is null & !error)
            {
              this.dataGridViewParameters.Rows[
                this.rowSystemFailureLevel].Cells[1].Value = string.Empty;
              this.dataGridViewParameters.Rows[
                this.rowSystemFailureLevel].Cells[2].Value = string.Empty;
            }
            else if (value is object && !error)
            {
              var aValue = (byte)value;
              this.dataGridViewParameters.Rows[
                this.rowSystemFailureLevel].Cells[1].Value = aValue;
              this.dataGridViewParameters.Rows[
                this.rowSystemFailureLevel].Cells[2].Value =
                  Helper.ToLightLevelPercent(aValue);
            }
            else
            {
              this.dataGridViewParameters.Rows[
                this.rowSystemFailureLevel].Cells[1].Value = "error";
              this.dataGridViewParameters.Rows[
                this.rowSystemFailureLevel].Cells[2].Value = string.Empty;
            }
          }
          catch
          {
            this.dataGridViewParameters.Rows[
              this.rowSystemFailureLevel].Cells[1].Value = "error";
            this.dataGridViewParameters.Rows[
              this.rowSystemFailureLevel].Cells[2].Value = string.Empty;
          }
        }
        else if (row == this.rowDTR0)
        {
          // The three data-register rows (DTR0, DTR1, DTR2) show any byte and also run it through
          // Helper.ToLightLevelPercent, the same as a level. Each only differs from the others in
          // its row field.
          try
          {
            if (value is null & !error)
            {
              this.dataGridViewParameters.Rows[
                this.rowDTR0].Cells[1].Value = string.Empty;
              this.dataGridViewParameters.Rows[
                this.rowDTR0].Cells[2].Value = string.Empty;
            }
            else if (value is object && !error)
            {
              var aValue = (byte)value;
              this.dataGridViewParameters.Rows[
                this.rowDTR0].Cells[1].Value = aValue;
              this.dataGridViewParameters.Rows[
                this.rowDTR0].Cells[2].Value =
                  Helper.ToLightLevelPercent(aValue);
            }
            else
            {
              this.dataGridViewParameters.Rows[
                this.rowDTR0].Cells[1].Value = "error";
              this.dataGridViewParameters.Rows[
                this.rowDTR0].Cells[2].Value = string.Empty;
            }
          }
          catch
          {
            this.dataGridViewParameters.Rows[
              this.rowDTR0].Cells[1].Value = "error";
            this.dataGridViewParameters.Rows[
              this.rowDTR0].Cells[2].Value = string.Empty;
          }
        }
        else if (row == this.rowDTR1)
        {
          try
          {
            if (value is null & !error)
            {
              this.dataGridViewParameters.Rows[
                this.rowDTR1].Cells[1].Value = string.Empty;
              this.dataGridViewParameters.Rows[
                this.rowDTR1].Cells[2].Value = string.Empty;
            }
            else if (value is object && !error)
            {
              var aValue = (byte)value;
              this.dataGridViewParameters.Rows[
                this.rowDTR1].Cells[1].Value = aValue;
              this.dataGridViewParameters.Rows[
                this.rowDTR1].Cells[2].Value =
                  Helper.ToLightLevelPercent(aValue);
            }
            else
            {
              this.dataGridViewParameters.Rows[
                this.rowDTR1].Cells[1].Value = "error";
              this.dataGridViewParameters.Rows[
                this.rowDTR1].Cells[2].Value = string.Empty;
            }
          }
          catch
          {
            this.dataGridViewParameters.Rows[
              this.rowDTR1].Cells[1].Value = "error";
            this.dataGridViewParameters.Rows[
              this.rowDTR1].Cells[2].Value = string.Empty;
          }
        }
        else if (row == this.rowDTR2)
        {
          try
          {
            if (value is null & !error)
            {
              this.dataGridViewParameters.Rows[
                this.rowDTR2].Cells[1].Value = string.Empty;
              this.dataGridViewParameters.Rows[
                this.rowDTR2].Cells[2].Value = string.Empty;
            }
            else if (value is object && !error)
            {
              var aValue = (byte)value;
              this.dataGridViewParameters.Rows[
                this.rowDTR2].Cells[1].Value = aValue;
              this.dataGridViewParameters.Rows[
                this.rowDTR2].Cells[2].Value =
                  Helper.ToLightLevelPercent(aValue);
            }
            else
            {
              this.dataGridViewParameters.Rows[
                this.rowDTR2].Cells[1].Value = "error";
              this.dataGridViewParameters.Rows[
                this.rowDTR2].Cells[2].Value = string.Empty;
            }
          }
          catch
          {
            this.dataGridViewParameters.Rows[
              this.rowDTR2].Cells[1].Value = "error";
            this.dataGridViewParameters.Rows[
              this.rowDTR2].Cells[2].Value = string.Empty;
          }
        }
        else if (row == this.rowPhysicalMinLevel)
        {
          try
          {
            if (value is null & !error)
            {
              this.dataGridViewParameters.Rows[
                this.rowPhysicalMinLevel].Cells[1].Value = string.Empty;
              this.dataGridViewParameters.Rows[
                this.rowPhysicalMinLevel].Cells[2].Value = string.Empty;
            }
            else if (value is object && !error)
            {
              var aValue = (byte)value;
              // The physical minimum level follows the same 1 to 254 rule as the max and min
              // levels.
              if (aValue >= 1 & aValue <= 254)
              {
                this.dataGridViewParameters.Rows[
                  this.rowPhysicalMinLevel].Cells[1].Value = aValue;
                this.dataGridViewParameters.Rows[
                  this.rowPhysicalMinLevel].Cells[2].Value =
                    Helper.ToLightLevelPercent(aValue);
              }
              else
              {
                this.dataGridViewParameters.Rows[
                  this.rowPhysicalMinLevel].Cells[1].Value = "error";
                this.dataGridViewParameters.Rows[
                  this.rowPhysicalMinLevel].Cells[2].Value = string.Empty;
              }
            }
            else
            {
              this.dataGridViewParameters.Rows[
                this.rowPhysicalMinLevel].Cells[1].Value = "error";
              this.dataGridViewParameters.Rows[
                this.rowPhysicalMinLevel].Cells[2].Value = string.Empty;
            }
          }
          catch
          {
            this.dataGridViewParameters.Rows[
              this.rowPhysicalMinLevel].Cells[1].Value = "error";
            this.dataGridViewParameters.Rows[
              this.rowPhysicalMinLevel].Cells[2].Value = string.Empty;
          }
        }
        else if (row == this.rowStatus)
        {
          try
          {
            if (value is null & !error)
            {
              this.dataGridViewParameters.Rows[
                this.rowStatus].Cells[1].Value = string.Empty;
              this.dataGridViewParameters.Rows[
                this.rowStatus].Cells[2].Value = string.Empty;
            }
            else if (value is object && !error)
            {
              // The status byte is written as an eight-digit binary string. For example, 5 becomes
              // "00000101", since PadLeft restores the leading zeros that Convert.ToString drops.
              var aValue = (byte)value;
              this.dataGridViewParameters.Rows[
                this.rowStatus].Cells[1].Value =
                  Convert.ToString(aValue, 2).PadLeft(8, '0');
              // Each set bit adds "; " and its name, from the highest bit to the lowest, so the
              // names always appear in that order. For example, 5 (4 + 1) builds "; Lamp on;
              // Control gear failure".
              var aToolTip = string.Empty;
              if ((aValue & 128) == 128) // Power cycle seen
                aToolTip += "; Power cycle seen";
              if ((aValue & 64) == 64) // No short address
                aToolTip += "; No short address";
              if ((aValue & 32) == 32) // Reset state
                aToolTip += "; Reset state";
              if ((aValue & 16) == 16) // Fade running
                aToolTip += "; Fade running";
              if ((aValue & 8) == 8) // Limit error
                aToolTip += "; Limit error";
              if ((aValue & 4) == 4) // Lamp on
                aToolTip += "; Lamp on";
              if ((aValue & 2) == 2) // Lamp failure
                aToolTip += "; Lamp failure";
              if ((aValue & 1) == 1) // Control gear failure
                aToolTip += "; Control gear failure";
              // When no bit is set the text is empty, and Substring(1) on an empty string would
              // throw. So 0 takes the else branch instead. Otherwise Substring drops the leading
              // ';' and Trim drops the space, so 5 gives "Lamp on; Control gear failure".
              if (aValue > 0)
              {
                this.dataGridViewParameters.Rows[
                  this.rowStatus].Cells[2].ToolTipText = aToolTip
                    .Substring(1).Trim();
              }
              else
              {
                this.dataGridViewParameters.Rows[
                  this.rowStatus].Cells[2].ToolTipText = string.Empty;
              }

              // The description cell shows the same text as its tooltip, so the flag names can be
              // read without hovering.
              this.dataGridViewParameters.Rows[
                this.rowStatus].Cells[2]
                  .Value = this.dataGridViewParameters.Rows[
                    this.rowStatus].Cells[2].ToolTipText;
            }
            else
            {
              this.dataGridViewParameters.Rows[
                this.rowStatus].Cells[1].Value = "error";
              this.dataGridViewParameters.Rows[
                this.rowStatus].Cells[2].Value = string.Empty;
            }
          }
          catch
          {
            this.dataGridViewParameters.Rows[
              this.rowStatus].Cells[1].Value = "error";
            this.dataGridViewParameters.Rows[
              this.rowStatus].Cells[2].Value = string.Empty;
          }
        }
        else if (row == this.rowLightSourceTypes)
        {
          try
          {
            if (value is null & !error)
            {
              this.dataGridViewParameters.Rows[
                this.rowLightSourceTypes].Cells[1].Value = string.Empty;
              this.dataGridViewParameters.Rows[
                this.rowLightSourceTypes].Cells[2].Value = string.Empty;
            }
            else if (value is object
              && !error && value is byte?[])
            {
              // A non-null value that is not a byte?[] goes to the else branch and shows "error".
              // An array with fewer than three elements throws IndexOutOfRangeException on a later
              // index, and the catch shows "error" too.
              var aToolTip = string.Empty;
              var aValue = string.Empty;
              // The first slot is always shown. A null entry becomes "?" in both cells. Otherwise
              // its number and name are used, so 254 here shows "No Light Source".
              if ((value as byte?[])[0].HasValue)
              {
                aToolTip = this.GetLightSourceDescription(
                  (value as byte?[])[0]);
                aValue = (value as byte?[])[0].ToString();
              }
              else
              {
                aToolTip = "?";
                aValue = "?";
              }

              if ((value as byte?[])[1].HasValue)
              {
                // In the second and third slots, 254 is skipped completely, while null still adds
                // "; ?". For example, {6, 254, null} gives the value "6; ?" and the description
                // "LED; ?".
                if ((value as byte?[])[1] != 254)
                {
                  aToolTip += "; " + this.GetLightSourceDescription(
                    (value as byte?[])[1]);
                  aValue += "; " + (value as byte?[])[1].ToString();
                }
              }
              else
              {
                aToolTip += "; ?";
                aValue += "; ?";
              }

              // The third slot follows the same rules as the second.
              if ((value as byte?[])[2].HasValue)
              {
                if ((value as byte?[])[2] != 254)
                {
                  aToolTip += "; " + this.GetLightSourceDescription(
                    (value as byte?[])[2]);
                  aValue += "; " + (value as byte?[])[2].ToString();
                }
              }
              else
              {
                aToolTip += "; ?";
                aValue += "; ?";
              }

              // The raw codes go to Cells[1] and their names to Cells[2], in the same order and
              // with the same separators.
              this.dataGridViewParameters.Rows[
                this.rowLightSourceTypes].Cells[1].Value = aValue;
              this.dataGridViewParameters.Rows[
                this.rowLightSourceTypes].Cells[2]
                  .Value = aToolTip;
            }
            else
            {
              this.dataGridViewParameters.Rows[
                this.rowLightSourceTypes].Cells[1].Value = "error";
              this.dataGridViewParameters.Rows[
                this.rowLightSourceTypes].Cells[2].Value = string.Empty;
            }
          }
          catch
          {
            this.dataGridViewParameters.Rows[
              this.rowLightSourceTypes].Cells[1].Value = "error";
            this.dataGridViewParameters.Rows[
              this.rowLightSourceTypes].Cells[2].Value = string.Empty;
          }
        }
      }
      catch
      {
      }
    }

    /// <summary>
    /// Maps a light-source type code to a display name by comparing it to fixed codes in turn.
    /// Null, 0xFD and any code not listed all return "Unknown", so the result is never null or
    /// empty.
    /// </summary>
    private string GetLightSourceDescription(byte? lightSourceType)
    {
      if ((lightSourceType is null))
        return "Unknown";
      if (lightSourceType == 0x0)
        return "Low Pressure Fluorescent";
      if (lightSourceType == 0x2)
        return "HID";
      if (lightSourceType == 0x3)
        return "Low Voltage Halogen";
      if (lightSourceType == 0x4)
        return "Incandescent";
      if (lightSourceType == 0x6)
        return "LED";
      if (lightSourceType == 0x7)
        return "OLED";
      if (lightSourceType == 0xFC)
        return "Other";
      if (lightSourceType == 0xFD)
        return "Unknown";
      if (lightSourceType == 0xFE)
        return "No Light Source";
      if (lightSourceType == 0xFF)
        return "Multiple";
      // Every code not matched above ends here, for example 0x1, 0x5 or 0x80.
      return "Unknown";
    }
  }
}
