/*
 * Reconfigures the value-entry area of the control gear panel whenever a different variable is
 * picked in comboBoxVariables. The handler first hides every input and clears both text boxes. A
 * switch on the selected index then shows only what that variable needs: a numeric text box with
 * range and percent fields, a prefilled drop-down list, or nothing but the write button. Cases
 * compare SelectedIndex with cast VariablesControlGears values, so the order of entries in
 * comboBoxVariables must match that enumeration. The write button is only ever enabled here, never
 * disabled.
 */
#region Using directives

using System;
using System.Windows.Forms;
using System.Data;
using System.Text;

#endregion

namespace AldeLio.Controls
{
    public partial class ControlGears : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Runs on every change of the selected variable. The reset block always comes first, so
        /// the switch only has to turn on the controls a case uses. An index that matches no case,
        /// such as -1 when nothing is selected, leaves every input hidden and both text boxes
        /// empty.
        /// </summary>
        private void ComboBoxVariables_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Both text boxes are emptied before the switch, so a case that shows no text box
            // leaves no value behind from the previous selection.
            textBoxVariableValue.Text = string.Empty;
            textBoxVariableValuePercent.Text = string.Empty;
            // Hiding the drop-down here is how a list from a previous selection disappears. Its
            // items are only replaced by the cases that show it again, each of which clears it
            // first.
            comboBoxSetValue.Visible = false;
            // Both labels are hidden here because each case that uses them also rewrites their
            // text. A case that shows nothing needs no label text.
            labelVariableValue.Visible = false;
            labelVariableValuePercent.Visible = false;
            textBoxVariableValue.Visible = false;
            // MaxLength goes back to 3 on every selection because Colour Temperature Tc raises it
            // to 5. Without this line, a level field shown after a colour temperature would still
            // accept five digits.
            textBoxVariableValue.MaxLength = 3;
            // The percent box is hidden with the rest. Colour Temperature Tc is the one text-box
            // case that does not show it again.
            textBoxVariableValuePercent.Visible = false;

            // The SelectedIndex value is matched against enum values cast to int. Inserting an
            // entry into comboBoxVariables without the same change to VariablesControlGears would
            // shift every case after it onto the wrong variable.
            switch (comboBoxVariables.SelectedIndex)
            {
                // Level-type variables use the text box plus the percent box. This case prefills
                // 254 and labels the range 0 to 255. Unlike the list cases, it does not touch the
                // write button, which keeps whatever state it had.
                case (int)VariablesControlGears.DirectArcPowerControl:
                    textBoxVariableValue.Visible = true;
                    textBoxVariableValue.Text = "254";
                    labelVariableValue.Visible = true;
                    labelVariableValue.Text = "[0...255]";
                    textBoxVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Text = "[%]";
                    break;

                // Same layout as the arc power case, but the label narrows the range to 1 to 254.
                // The default of 254 is the top of that stated range.
                case (int)VariablesControlGears.MinLevel:
                    textBoxVariableValue.Visible = true;
                    textBoxVariableValue.Text = "254";
                    labelVariableValue.Visible = true;
                    labelVariableValue.Text = "[1...254]";
                    textBoxVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Text = "[%]";
                    break;

                // Maximum level shares the 1 to 254 label with minimum level but starts at 128,
                // the middle of the range, rather than at its top.
                case (int)VariablesControlGears.MaxLevel:
                    textBoxVariableValue.Visible = true;
                    textBoxVariableValue.Text = "128";
                    labelVariableValue.Visible = true;
                    labelVariableValue.Text = "[1...254]";
                    textBoxVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Text = "[%]";
                    break;

                // The same drop-down serves several variables, so it is cleared first. Without
                // Clear, these entries would be appended after whatever list was shown before, and
                // index 0 would point at a stale item. Fifteen entries are added, at indices 0 to
                // 14, in the order listed.
                case (int)VariablesControlGears.FadeRate:
                    comboBoxSetValue.Items.Clear();
                    comboBoxSetValue.Items.Add(DALIFadeRate.N358StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N253StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N179StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N127StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N089StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N063StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N045StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N032StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N022StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N016StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N011StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N008StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N006StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N004StepsPerSec.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeRate.N003StepsPerSec.GetString());
                    comboBoxSetValue.Visible = true;
                    // Selecting index 0 means a value is already chosen when the list appears, so
                    // writing right away uses the first entry rather than no selection.
                    comboBoxSetValue.SelectedIndex = 0;
                    buttonWrite.Enabled = true;
                    break;

                // Fade time builds a list of sixteen entries. The Disabled entry comes first at
                // index 0, and the named times follow at indices 1 to 15 in the order written.
                case (int)VariablesControlGears.FadeTime:
                    comboBoxSetValue.Items.Clear();
                    // Because Disabled is added first, the SelectedIndex = 0 further down makes
                    // Disabled the initial choice for fade time.
                    comboBoxSetValue.Items.Add(DALIFadeTime.Disabled.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T00700ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T01000ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T01400ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T02000ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T02800ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T04000ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T05700ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T08000ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T11300ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T16000ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T22600ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T32000ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T45300ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T64000ms.GetString());
                    comboBoxSetValue.Items.Add(DALIFadeTime.T90500ms.GetString());
                    comboBoxSetValue.Visible = true;
                    comboBoxSetValue.SelectedIndex = 0;
                    buttonWrite.Enabled = true;
                    break;

                // Extended fade time has 65 entries: Disabled at index 0, then four blocks of
                // sixteen. Each block pairs the bases Base01 to Base16 with one multiplier. An
                // entry with block k from 0 to 3 and base b from 1 to 16 sits at index 1 + 16k +
                // (b - 1). For example, Base01 with the 100 ms multiplier is index 1, and Base16
                // with the 1 min multiplier is index 64.
                case (int)VariablesControlGears.ExtendedFadeTime:
                    comboBoxSetValue.Items.Clear();
                    // Only the multiplier enum supplies the Disabled text, and no base is combined
                    // with it. This entry is a single item, not a product like the others.
                    comboBoxSetValue.Items.Add(DALIExtendedFadeTimeMultiplier.Disabled.GetString());
                    // The text after the equals sign is a typed literal, not computed from the
                    // base and multiplier. If a base or multiplier string ever changes meaning,
                    // the shown total will not follow it.
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base01.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 100 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base02.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 200 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base03.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 300 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base04.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 400 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base05.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 500 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base06.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 600 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base07.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 700 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base08.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 800 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base09.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 900 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base10.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 1000 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base11.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 1100 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base12.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 1200 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base13.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 1300 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base14.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 1400 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base15.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 1500 ms");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base16.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier100ms.GetString()} = 1600 ms");
                    // The 1 s block starts at index 17, that is 1 + 16 × 1. Base01 here gives 1 s
                    // and Base16 at index 32 gives 16 s.
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base01.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 1 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base02.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 2 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base03.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 3 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base04.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 4 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base05.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 5 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base06.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 6 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base07.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 7 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base08.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 8 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base09.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 9 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base10.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 10 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base11.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 11 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base12.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 12 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base13.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 13 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base14.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 14 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base15.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 15 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base16.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1s.GetString()} = 16 s");
                    // The 10 s block starts at index 33. Its first entry shows 10 s, the same as
                    // Base10 with the 1 s multiplier at index 26, so the shown duration alone does
                    // not tell those two entries apart.
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base01.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 10 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base02.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 20 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base03.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 30 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base04.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 40 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base05.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 50 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base06.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 60 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base07.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 70 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base08.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 80 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base09.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 90 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base10.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 100 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base11.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 110 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base12.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 120 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base13.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 130 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base14.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 140 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base15.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 150 s");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base16.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier10s.GetString()} = 160 s");
                    // The 1 min block fills indices 49 to 64, the end of the list. Base16 with
                    // this multiplier, 16 min, is the longest duration offered.
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base01.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 1 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base02.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 2 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base03.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 3 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base04.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 4 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base05.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 5 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base06.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 6 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base07.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 7 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base08.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 8 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base09.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 9 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base10.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 10 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base11.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 11 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base12.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 12 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base13.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 13 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base14.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 14 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base15.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 15 min");
                    comboBoxSetValue.Items.Add($"{DALIExtendedFadeTimeBase.Base16.GetString()} * {DALIExtendedFadeTimeMultiplier.Multiplier1min.GetString()} = 16 min");
                    // As in the other list cases, the list is shown, index 0 (Disabled) is
                    // selected and writing is enabled in one step, so a write is possible without
                    // touching the list.
                    comboBoxSetValue.Visible = true;
                    comboBoxSetValue.SelectedIndex = 0;
                    buttonWrite.Enabled = true;
                    break;

                // Power-on level uses the text-box layout with a default of 254. Its label is
                // written with a dash, 0 - 255, where the arc power case uses dots. The text only
                // differs in how it looks, not in the range.
                case (int)VariablesControlGears.PowerOnLevel:
                    textBoxVariableValue.Visible = true;
                    textBoxVariableValue.Text = "254";
                    labelVariableValue.Visible = true;
                    labelVariableValue.Text = "[0 - 255]";
                    textBoxVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Text = "[%]";
                    break;

                // System failure level has the same layout and default as power-on level. Only the
                // selected variable differs, and that decides what the rest of the control writes.
                case (int)VariablesControlGears.SystemFailureLevel:
                    textBoxVariableValue.Visible = true;
                    textBoxVariableValue.Text = "254";
                    labelVariableValue.Visible = true;
                    labelVariableValue.Text = "[0 - 255]";
                    textBoxVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Text = "[%]";
                    break;

                // The guarded range test relies on Scene0 through Scene15 being consecutive in the
                // enum. Any other variable whose value fell between them would land in this case
                // unless an earlier case matched it first.
                case int n when (n >= (int)VariablesControlGears.Scene0 && n <= (int)VariablesControlGears.Scene15):
                    textBoxVariableValue.Visible = true;
                    // All sixteen scenes share the same input and a default of 255, the
                    // top of the stated range.
                    textBoxVariableValue.Text = "255";
                    // The scene label gives the same 0 to 255 range as the DTR cases, together
                    // with the percent box.
                    labelVariableValue.Visible = true;
                    labelVariableValue.Text = "[0 - 255]";
                    textBoxVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Text = "[%]";
                    break;

                // Group entries need no value, so no input is shown and only writing is enabled.
                // As with scenes, the range check relies on Group0 to Group15 being consecutive
                // enum values.
                case int n when (n >= (int)VariablesControlGears.Group0 && n <= (int)VariablesControlGears.Group15):
                    buttonWrite.Enabled = true;
                    break;

                // The remove entries mirror the group entries: sixteen consecutive enum values
                // that show no input and only enable writing.
                case int n when (n >= (int)VariablesControlGears.RemoveToGroup0 && n <= (int)VariablesControlGears.RemoveToGroup15):
                    buttonWrite.Enabled = true;
                    break;

                // The three DTR cases have identical layouts and defaults. Only the selected enum
                // value differs.
                case (int)VariablesControlGears.SetDTR0:
                    textBoxVariableValue.Visible = true;
                    textBoxVariableValue.Text = "254";
                    labelVariableValue.Visible = true;
                    labelVariableValue.Text = "[0 - 255]";
                    textBoxVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Text = "[%]";
                    break;

                // Same layout as SetDTR0, prefilled with 254.
                case (int)VariablesControlGears.SetDTR1:
                    textBoxVariableValue.Visible = true;
                    textBoxVariableValue.Text = "254";
                    labelVariableValue.Visible = true;
                    labelVariableValue.Text = "[0 - 255]";
                    textBoxVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Text = "[%]";
                    break;

                // Same layout as SetDTR0 and SetDTR1, prefilled with 254.
                case (int)VariablesControlGears.SetDTR2:
                    textBoxVariableValue.Visible = true;
                    textBoxVariableValue.Text = "254";
                    labelVariableValue.Visible = true;
                    labelVariableValue.Text = "[0 - 255]";
                    textBoxVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Visible = true;
                    labelVariableValuePercent.Text = "[%]";
                    break;

                // The drop-down is cleared before the 65 short-address entries are added, so
                // earlier fade or address lists cannot remain in it.
                case (int)VariablesControlGears.SetShortAddress:
                    comboBoxSetValue.Items.Clear();
                    // The short address entries 0 to 63 sit at list indices equal to their values.
                    // The extra mask entry breaks that match: it sits at index 64 but stands for
                    // 255, so the list index cannot be used as the value for the last entry.
                    for (var i=0;i <= 63;i++)
                    {
                        // The loop bound is inclusive, so 64 numeric entries are added, 0 to 63.
                        // The last one sits at index 63.
                        comboBoxSetValue.Items.Add(i.ToString());
                    }
                    // The mask entry becomes index 64 and is the 65th item in the list.
                    comboBoxSetValue.Items.Add("255 (MASK)");
                    comboBoxSetValue.Visible = true;
                    // Index 0 preselects short address 0, not the mask entry.
                    comboBoxSetValue.SelectedIndex = 0;
                    buttonWrite.Enabled = true;
                    break;

                // Saving persistent variables needs no value, so only the write button changes.
                case (int)VariablesControlGears.SavePersistentVariables:
                    buttonWrite.Enabled = true;
                    break;

                // Reset also takes no value. The reset at the top has already hidden every input
                // and the drop-down.
                case (int)VariablesControlGears.Reset:
                    buttonWrite.Enabled = true;
                    break;

                case (int)VariablesControlGears.ResetMemoryBank:
                    // As with Save Persistent Variables, selecting this variable shows no input and only
                    // enables writing.
                    buttonWrite.Enabled = true;
                    break;

                // Colour temperature shows the text box and its label but leaves the percent box
                // hidden. A value up to 65535 K has no matching percentage on the level scale the
                // other cases use.
                case (int)VariablesControlGears.ColourTemperatureTc:
                    textBoxVariableValue.Visible = true;
                    // The 3000 K default has four digits, so it fits either limit. In WinForms,
                    // MaxLength only limits typed input, not text set in code, so setting Text
                    // before MaxLength is fine.
                    textBoxVariableValue.Text = "3000";
                    // Five characters allow every value up to 65535. The reset at the top puts the
                    // limit back to 3 on the next selection.
                    textBoxVariableValue.MaxLength = 5;
                    labelVariableValue.Visible = true;
                    labelVariableValue.Text = "[0...65535 K]";
                    break;

                // Identify device takes no value. Selecting it only enables the write button, like
                // the other command-style entries.
                case (int)VariablesControlGears.IdentifyDevice:
                    buttonWrite.Enabled = true;
                    break;
            }
        }
    }
}
