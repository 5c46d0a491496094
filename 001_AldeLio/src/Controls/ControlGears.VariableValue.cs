/*
 * Turns the raw number typed for the selected variable into a readable value in the second text
 * box and decides whether Write may be used. The handler parses the text as a 16-bit unsigned
 * number, then branches on the index chosen in comboBoxVariables. The level-type entries (arc
 * power, min, max, power-on, system failure, scenes and DTR0..DTR2) map raw 1..254 onto a
 * logarithmic 0.1..100 curve, the two fade entries use powers of √2, and some selections show no
 * reading at all. In most branches Write is enabled exactly when a reading was produced, while a
 * failed parse or any exception clears the reading and disables Write.
 */
using System;
using System.Windows.Forms;

namespace AldeLio.Controls
{
    public partial class ControlGears : UserControl
    {
        /// <summary>
        /// Reads only the raw text and the selected combo index, and rewrites the reading and the
        /// Write state from them. It can therefore be run again at any time to bring both back in
        /// line with the current input.
        /// </summary>
        private void TextBoxVariableValue_TextChanged(object sender, EventArgs e)
        {
            // Any exception thrown while converting ends in the catch at the bottom. That catch
            // leaves the same blank-and-disabled state as a failed parse.
            try
            {
                UInt16 value;
                // Parsing succeeds only for whole numbers 0..65535. Empty text, letters, decimals,
                // negative numbers and anything above 65535 go to the else branch near the end.
                if (UInt16.TryParse(this.textBoxVariableValue.Text, out value))
                {
                    // Each case casts a VariablesControlGears member to int and compares it with
                    // the combo index, so the order of the combo items has to match those enum
                    // values. Indexes with no case of their own fall to the default branch, which
                    // tests the scene and group ranges.
                    switch (this.comboBoxVariables.SelectedIndex)
                    {
                        case (int)VariablesControlGears.DirectArcPowerControl:
                            // Raw 256..65535 parse as UInt16 but reach the final else, so they
                            // blank the reading just like text that fails to parse.
                            if (value >= 1 && value <= 254)
                            {
                                // (value - 1) is an int divided by a double, so the division is
                                // not truncated. Since 253 / 84.333 = 3, the exponent runs from -1
                                // to 2. Raw 1 gives 10^-1 = 0.1, raw 100 about 1.49, raw 200 about
                                // 22.9 and raw 254 exactly 100.
                                double percent = Math.Pow(10, ((value - 1) / 84.33333333333333) - 1);
                                // The number of decimals drops as the level rises. Below raw 100
                                // the format allows up to three decimals, 100..199 allows two and
                                // 200..254 shows exactly one. For example, raw 50 shows "0.381"
                                // and raw 200 shows "22.9".
                                if (value < 100)
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", percent);
                                }
                                else if (value < 200)
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0#}", percent);
                                }
                                else
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0}", percent);
                                }
                            }
                            else if (value == 0)
                            {
                                // Raw 0 formats the integer zero as "0.0", which sits below the
                                // 0.1 floor of the curve. Because the text is not empty, Write
                                // stays enabled.
                                this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", 0);
                            }
                            else if (value == 255)
                            {
                                // Raw 255 shows the word "MASK" instead of a number. It is still a
                                // non-empty reading, so Write is enabled.
                                this.textBoxVariableValuePercent.Text = "MASK";
                            }
                            else
                            {
                                this.textBoxVariableValuePercent.Text = String.Empty;
                            }
                            // Write depends only on whether some reading was produced. Both "0.0"
                            // and "MASK" therefore allow writing, and only a blanked reading
                            // blocks it.
                            this.buttonWrite.Enabled = !(this.textBoxVariableValuePercent.Text == String.Empty);
                            break;

                        case (int)VariablesControlGears.MinLevel:
                            // Unlike the arc power level, this one has no special meaning for 0 or
                            // 255. Those values blank the display and disable Write.
                            if (value >= 1 && value <= 254)
                            {
                                // Same logarithmic scale as the arc power level: 1 gives 0.1, 254 gives
                                // 100.
                                double frequency = Math.Pow(10, ((value - 1) / 84.33333333333333) - 1);
                                // Uses the same three formatting tiers as the arc power level. Raw
                                // 99 is the last value with three decimals, and raw 200 is the
                                // first with exactly one.
                                if (value < 100)
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", frequency);
                                }
                                else if (value < 200)
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0#}", frequency);
                                }
                                else
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0}", frequency);
                                }
                            }
                            else
                            {
                                this.textBoxVariableValuePercent.Text = String.Empty;
                            }
                            this.buttonWrite.Enabled = !(this.textBoxVariableValuePercent.Text == String.Empty);
                            break;

                        case (int)VariablesControlGears.MaxLevel:
                            // Same rule as the min level: only 1..254 is valid, with no 0 or 255
                            // case.
                            if (value >= 1 && value <= 254)
                            {
                                // Uses the same curve and tiers as the min level. Raw 1 shows
                                // "0.1" and raw 254 shows "100.0".
                                double frequency = Math.Pow(10, ((value - 1) / 84.33333333333333) - 1);
                                if (value < 100)
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", frequency);
                                }
                                else if (value < 200)
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0#}", frequency);
                                }
                                else
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0}", frequency);
                                }
                            }
                            else
                            {
                                this.textBoxVariableValuePercent.Text = String.Empty;
                            }
                            // Raw 0, 255 and 256 and above blank the reading, so they disable
                            // Write here, unlike the arc power level.
                            this.buttonWrite.Enabled = !(this.textBoxVariableValuePercent.Text == String.Empty);
                            break;

                        case (int)VariablesControlGears.FadeRate:
                            // Only raw 1..15 gives a reading. Raw 0 and anything from 16 up blank
                            // it and hide the unit label.
                            if (value >= 1 && value <= 15)
                            {
                                // 506 / √(2^value) halves with every second step. Raw 1 gives 506
                                // / 1.414 ≈ 357.8, raw 2 gives 253.0 and raw 15 gives 506 / 181.02
                                // ≈ 2.8.
                                this.textBoxVariableValuePercent.Text = String.Format("{0:0.0}", 506 / Math.Sqrt(Math.Pow(2, value)));
                                // Only the two fade entries change labelVariableValuePercent. In
                                // every other branch the label keeps whatever visibility it had
                                // before.
                                this.labelVariableValuePercent.Visible = true;
                            }
                            else
                            {
                                this.textBoxVariableValuePercent.Text = String.Empty;
                                this.labelVariableValuePercent.Visible = false;
                            }
                            this.buttonWrite.Enabled = !(this.textBoxVariableValuePercent.Text == String.Empty);
                            break;

                        case (int)VariablesControlGears.FadeTime:
                            if (value >= 1 && value <= 15)
                            {
                                // 0.5 × √(2^value) grows by a factor of √2 per step. Raw 1 gives
                                // 0.707, shown as "0.7", raw 2 gives "1.0" and raw 15 gives 0.5 ×
                                // 181.02 ≈ "90.5".
                                this.textBoxVariableValuePercent.Text = String.Format("{0:0.0}", 0.5 * Math.Sqrt(Math.Pow(2, value)));
                                this.labelVariableValuePercent.Visible = true;
                            }
                            else if (value == 0)
                            {
                                // Raw 0 shows the word "Extended" with the label hidden. The text
                                // is not empty, so Write is still enabled.
                                this.textBoxVariableValuePercent.Text = "Extended";
                                this.labelVariableValuePercent.Visible = false;
                            }
                            else
                            {
                                this.textBoxVariableValuePercent.Text = String.Empty;
                                this.labelVariableValuePercent.Visible = false;
                            }
                            this.buttonWrite.Enabled = !(this.textBoxVariableValuePercent.Text == String.Empty);
                            break;

                        case (int)VariablesControlGears.ExtendedFadeTime:
                            // value is unsigned, so the lower bound always holds and only the cap
                            // of 15 filters anything out. The unit label is left untouched here.
                            if (value >= 0 && value <= 15)
                            {
                                // Shows raw + 1, so raw 0 reads "1" and raw 15 reads "16".
                                this.textBoxVariableValuePercent.Text = String.Format("{0}", value + 1);
                            }
                            else
                            {
                                this.textBoxVariableValuePercent.Text = String.Empty;
                            }
                            this.buttonWrite.Enabled = !(this.textBoxVariableValuePercent.Text == String.Empty);
                            break;

                        case (int)VariablesControlGears.PowerOnLevel:
                            // Same rules as the arc power level: logarithmic 0.1..100 for raw 1..254,
                            // "0.0" for 0, and "MASK" for 255.
                            if (value >= 1 && value <= 254)
                            {
                                double percent = Math.Pow(10, ((value - 1) / 84.33333333333333) - 1);
                                if (value < 100)
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", percent);
                                }
                                else if (value < 200)
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0#}", percent);
                                }
                                else
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0}", percent);
                                }
                            }
                            else if (value == 0)
                            {
                                this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", 0);
                            }
                            else if (value == 255)
                            {
                                this.textBoxVariableValuePercent.Text = "MASK";
                            }
                            else
                            {
                                this.textBoxVariableValuePercent.Text = String.Empty;
                            }
                            this.buttonWrite.Enabled = !(this.textBoxVariableValuePercent.Text == String.Empty);
                            break;

                        case (int)VariablesControlGears.SystemFailureLevel:
                            // Same rules as the arc power level: logarithmic 0.1..100 for raw 1..254,
                            // "0.0" for 0, and "MASK" for 255.
                            if (value >= 1 && value <= 254)
                            {
                                double percent = Math.Pow(10, ((value - 1) / 84.33333333333333) - 1);
                                if (value < 100)
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", percent);
                                }
                                else if (value < 200)
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0#}", percent);
                                }
                                else
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0}", percent);
                                }
                            }
                            else if (value == 0)
                            {
                                this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", 0);
                            }
                            else if (value == 255)
                            {
                                this.textBoxVariableValuePercent.Text = "MASK";
                            }
                            else
                            {
                                this.textBoxVariableValuePercent.Text = String.Empty;
                            }
                            this.buttonWrite.Enabled = !(this.textBoxVariableValuePercent.Text == String.Empty);
                            break;

                        // Any index without its own case above arrives here. The range checks
                        // depend on Scene0..Scene15, Group0..Group15 and
                        // RemoveToGroup0..RemoveToGroup15 each being consecutive enum values.
                        default:
                            // The sixteen scenes share the arc power level rules:
                            // logarithmic 0.1..100 for raw 1..254, "0.0" for 0, and "MASK" for
                            // 255.
                            if (this.comboBoxVariables.SelectedIndex >= (int)VariablesControlGears.Scene0 && this.comboBoxVariables.SelectedIndex <= (int)VariablesControlGears.Scene15)
                            {
                                if (value >= 1 && value <= 254)
                                {
                                    // Same curve as the arc power level. Raw 128, for example,
                                    // gives 10^(127/84.333 − 1) ≈ 3.22 and shows "3.22".
                                    double percent = Math.Pow(10, ((value - 1) / 84.33333333333333) - 1);
                                    if (value < 100)
                                    {
                                        this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", percent);
                                    }
                                    else if (value < 200)
                                    {
                                        this.textBoxVariableValuePercent.Text = String.Format("{0:0.0#}", percent);
                                    }
                                    else
                                    {
                                        this.textBoxVariableValuePercent.Text = String.Format("{0:0.0}", percent);
                                    }
                                }
                                else if (value == 0)
                                {
                                    this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", 0);
                                }
                                else if (value == 255)
                                {
                                    this.textBoxVariableValuePercent.Text = "MASK";
                                }
                                else
                                {
                                    this.textBoxVariableValuePercent.Text = String.Empty;
                                }
                                // For the scenes, as for the levels, a blank reading for raw 256
                                // and above disables Write.
                                this.buttonWrite.Enabled = !(this.textBoxVariableValuePercent.Text == String.Empty);
                            }
                            else if (this.comboBoxVariables.SelectedIndex >= (int)VariablesControlGears.Group0 && this.comboBoxVariables.SelectedIndex <= (int)VariablesControlGears.Group15
                                || this.comboBoxVariables.SelectedIndex >= (int)VariablesControlGears.RemoveToGroup0 && this.comboBoxVariables.SelectedIndex <= (int)VariablesControlGears.RemoveToGroup15)
                            {
                                // Group entries show no reading at all. Write follows only the raw
                                // text.
                                this.textBoxVariableValuePercent.Text = String.Empty;
                                // This branch is reached only after a successful parse, so the raw
                                // text is not empty and Write is enabled for any value from 0 to
                                // 65535.
                                this.buttonWrite.Enabled = !(this.textBoxVariableValue.Text == String.Empty);
                            }
                            else
                            {
                                // The selections outside the scene and group ranges are decided by
                                // this inner switch.
                                switch (this.comboBoxVariables.SelectedIndex)
                                {
                                    // Set DTR0..DTR2 share the arc power level rules: logarithmic 0.1..100 for raw
                                    // 1..254, "0.0" for 0, and "MASK" for 255.
                                    case (int)VariablesControlGears.SetDTR0:
                                    case (int)VariablesControlGears.SetDTR1:
                                    case (int)VariablesControlGears.SetDTR2:
                                        // DTR0..DTR2 use the same bounds as the arc power level.
                                        // Raw 0 and 255 still produce a reading, and only raw 256
                                        // and above blank it.
                                        if (value >= 1 && value <= 254)
                                        {
                                            double percent = Math.Pow(10, ((value - 1) / 84.33333333333333) - 1);
                                            if (value < 100)
                                            {
                                                this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", percent);
                                            }
                                            else if (value < 200)
                                            {
                                                this.textBoxVariableValuePercent.Text = String.Format("{0:0.0#}", percent);
                                            }
                                            else
                                            {
                                                this.textBoxVariableValuePercent.Text = String.Format("{0:0.0}", percent);
                                            }
                                        }
                                        else if (value == 0)
                                        {
                                            this.textBoxVariableValuePercent.Text = String.Format("{0:0.0##}", 0);
                                        }
                                        else if (value == 255)
                                        {
                                            this.textBoxVariableValuePercent.Text = "MASK";
                                        }
                                        else
                                        {
                                            this.textBoxVariableValuePercent.Text = String.Empty;
                                        }
                                        this.buttonWrite.Enabled = !(this.textBoxVariableValuePercent.Text == String.Empty);
                                        break;

                                    // For these entries the handler sets neither the reading nor
                                    // Write. Both keep the state they had before this edit.
                                    case (int)VariablesControlGears.SetShortAddress:
                                    case (int)VariablesControlGears.SavePersistentVariables:
                                    case (int)VariablesControlGears.Reset:
                                    case (int)VariablesControlGears.ResetMemoryBank:
                                    case (int)VariablesControlGears.IdentifyDevice:
                                        break;

                                    // The reading box keeps its previous text here. Write follows
                                    // the raw text, which is never empty after a successful parse.
                                    case (int)VariablesControlGears.ColourTemperatureTc:
                                        this.buttonWrite.Enabled = !(this.textBoxVariableValue.Text == String.Empty);
                                        break;

                                    // Any other selection disables Write but leaves the earlier
                                    // text in the reading box.
                                    default:
                                        this.buttonWrite.Enabled = false;
                                        break;
                                }
                            }

                            // Ends the outer default branch once the range checks or the inner
                            // switch have run.
                            break;
                    }
                }
                else
                {
                    // Whatever variable is selected, input that does not parse clears the reading
                    // and disables Write.
                    this.textBoxVariableValuePercent.Text = String.Empty;
                    this.buttonWrite.Enabled = false;
                }
            }
            catch
            {
                // The bare catch swallows every exception type and falls back to the same state as
                // a failed parse. No error from this conversion ever reaches the form.
                this.textBoxVariableValuePercent.Text = String.Empty;
                this.buttonWrite.Enabled = false;
            }
        }
    }
}
