/*
 * Handles a click that writes one variable to DALI control gear, or stops a write that is still
 * running. While backgroundWorkerExecuteCommands is busy, a click only requests cancellation.
 * Otherwise the entry chosen in comboBoxVariables picks the command type. The value comes from
 * textBoxVariableValue or from the index of comboBoxSetValue, and it is checked before a single
 * command object is built with its matching static result handler attached. DTR0 to DTR2 writes
 * are executed at once on the calling thread. All other selections are put with the list from
 * CreateDeviceAddressList into a CommandSequence, which goes to the background worker after the
 * controls are disabled. Bad input shows a warning and returns before anything is sent, and
 * exceptions raised on this thread are shown as error dialogs.
 */
using System;
using System.Windows.Forms;
using AldeLio.Commands;

namespace AldeLio.Controls
{
   public partial class ControlGears : UserControl {
        /// <summary>
        /// Runs on the UI thread for each click of the write button, which serves both to start and
        /// to stop. While the worker is busy, the click builds no command at all. Each path that
        /// rejects input shows a message box and returns from the whole method, so at most one
        /// command is created per click. Only a path that reaches the end of the switch with its
        /// command ready goes on to send it.
        /// </summary>
        private void ButtonWriteVariableValue_Click(object sender, EventArgs e)
        {
            // Holds the one command built by whichever switch branch matches. It starts as null so
            // that it has a defined value before the switch and in the type checks that follow it.
            DALICommand command = null;
            // Its fields are assigned directly without any construction, which C# allows only for
            // a value type. When the filled value is passed to RunWorkerAsync as an object, the
            // worker therefore gets a boxed copy taken at that moment.
            CommandSequence commandSequence;
            // Parse target for the direct arc power, max level, min level and scene branches. Each
            // branch assigns it through TryParse before reading it, so no value carries over from
            // an earlier click or another branch.
            byte byteValue;
            // Separate parse target used only by the power-on level and system failure level
            // branches. It follows the same parse-then-use rule as byteValue.
            byte byteValue2;
            // Set only by the index table in the extended fade time branch. Every case of that
            // inner switch, default included, assigns it, and C# definite assignment needs that
            // before it is copied into the command.
            DALIExtendedFadeTimeBase extendedFadeTimeBase;
            // Paired with extendedFadeTimeBase. The same table case sets both, so a base and a
            // multiplier are always chosen together from one list index.
            DALIExtendedFadeTimeMultiplier extendedFadeTimeMultiplier;

            // This try covers building the command, the synchronous DTR execution,
            // CreateDeviceAddressList and the start of the worker. Exceptions thrown later inside
            // the worker's DoWork do not come back here, because BackgroundWorker reports them
            // through its completion event instead.
            try
            {
                // Wurde die Hintergrundoperation bereits angeschoben, dann unterbechen wir diese, ansonsten
                // fuehren wir ein ganz normales Kommando aus.
                if (backgroundWorkerExecuteCommands.IsBusy == true)
                {
                    // CancelAsync only sets the worker's CancellationPending flag. The running
                    // work stops only where its DoWork code checks that flag, so a command already
                    // on the bus may still finish. BackgroundWorker throws
                    // InvalidOperationException here unless WorkerSupportsCancellation is enabled,
                    // and that exception would reach the general catch at the end.
                    backgroundWorkerExecuteCommands.CancelAsync();
                }
                else
                {
                    // Kontrollieren welches Kommando angewaehlt wurde.
                    switch (this.comboBoxVariables.SelectedIndex)
                    {
                        // Ausgangsspannung direct ansteuern
                        case (int)VariablesControlGears.DirectArcPowerControl:
                        {
                            // Feststellen und sammeln des Wertebereiches
                            try
                            {
                                // TryParse accepts only whole numbers that fit in a byte. Text
                                // such as "-1", "256", "12.5" or an empty field lands in the else
                                // branch with the invalid-character message, not the out-of-range
                                // one. Leading and trailing spaces are allowed, so " 40 " parses
                                // as 40.
                                if (byte.TryParse (this.textBoxVariableValue.Text, out byteValue) == true)
                                {
                                    // Pruefen ob es im unterstuetzten Wertebereich liegt (0-255)
                                    if ((byteValue >= 0) && (byteValue <= 255))
                                    {
                                        // Every branch passes the same TerminalInfo and
                                        // DeviceCommunicationInterface to its command constructor.
                                        // The level is set afterwards through a cast to the
                                        // concrete type, because command is declared as the
                                        // DALICommand base type.
                                        command = new AldeLio.Commands.Part102.DirectArcPowerControl (this.TerminalInfo,
                                                                                    this.DeviceCommunicationInterface);
                                        (command as AldeLio.Commands.Part102.DirectArcPowerControl).ArcPowerLevel = byteValue;
                                        // The static ControlGear.OnDirectArcPowerControl handler
                                        // is attached before the command runs, so it is already
                                        // subscribed when CommandExecuted is raised. Most other
                                        // branches wire their own handler the same way.
                                        command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnDirectArcPowerControl);
                                    }
                                    else
                                    {
                                        MessageBox.Show (AldeLio.Properties.Resources.ValueIsOutOfRange, AldeLio.Properties.Resources.InputError,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        // This return leaves the whole click handler, not just the
                                        // switch, so no address list is built and the worker does
                                        // not start.
                                        return;
                                    }
                                }
                                else
                                {
                                    // Shown when the text cannot be parsed as a byte. The text box
                                    // itself is not changed, so the user can correct the entry and
                                    // click again.
                                    MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    // Ends the click with nothing created or sent.
                                    return;
                                }
                            }
                            catch
                            {
                                // TryParse does not throw on bad text, so this catch handles
                                // exceptions from the constructor, the property setter or the
                                // handler wiring above. They are reported with the same
                                // invalid-character text and end the click.
                                MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // After an exception in this block the click ends. The command
                                // variable may already hold an object, but it is never executed.
                                return;
                            }
                            // Leaves the switch with the command built. Control goes on to the DTR
                            // type check and the address list step below it.
                            break;
                        }

                        // Maximaler Dimmpegel
                        case (int)VariablesControlGears.MaxLevel:
                        {
                            // Feststellen und sammeln des Wertebereiches
                            try
                            {
                                // Parsing works as in the direct arc power branch, but the
                                // accepted window is narrower. "0" and "255" parse but fail the 1
                                // to 254 test and get the out-of-range warning, while "300" fails
                                // to parse and gets the invalid-character warning.
                                if (byte.TryParse(this.textBoxVariableValue.Text, out byteValue) == true)
                                {
                                    // Pruefen ob es im unterstuetzten Wertebereich liegt (1-254)
                                    if ((byteValue >= 1) && (byteValue <= 254))
                                    {
                                        // The command object is created only after the value has
                                        // passed both the parse and the range test, so a rejected
                                        // entry never leaves a half-configured command behind.
                                        command = new AldeLio.Commands.Part102.SetMaxLevel(this.TerminalInfo,
                                                                                    this.DeviceCommunicationInterface);
                                        (command as AldeLio.Commands.Part102.SetMaxLevel).MaxLevel = byteValue;
                                        // OnSetMaxLevel is the result handler for this command
                                        // type. It is attached inside the branch because each
                                        // command type has its own handler.
                                        command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetMaxLevel);
                                    }
                                    else
                                    {
                                        // Reached only for 0 and 255, the two byte values outside
                                        // 1 to 254.
                                        MessageBox.Show (AldeLio.Properties.Resources.ValueIsOutOfRange, AldeLio.Properties.Resources.InputError,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        // Returning here means the out-of-range value never
                                        // reaches a command.
                                        return;
                                    }
                                }
                                else
                                {
                                    // Covers text that is empty, signed, fractional or larger than
                                    // a byte.
                                    MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            catch
                            {
                                // Catches construction or wiring failures and reports them as
                                // input errors, as the other value branches do.
                                MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // The max level command is now complete and goes on to the dispatch
                            // step after the switch.
                            break;
                        }

                        // Minimaler Dimmpegel
                        case (int)VariablesControlGears.MinLevel:
                        {
                            // Feststellen und sammeln des Wertebereiches
                            try
                            {
                                // Min level uses the same 1 to 254 window as max level. This
                                // handler does not compare the two levels with each other, so each
                                // is sent exactly as typed.
                                if (byte.TryParse(this.textBoxVariableValue.Text, out byteValue) == true)
                                {
                                    // Pruefen ob es im unterstuetzten Wertebereich liegt (1-254)
                                    if ((byteValue >= 1) && (byteValue <= 254))
                                    {
                                        // Built only after the parse and range checks have passed,
                                        // in the same way as the max level command.
                                        command = new AldeLio.Commands.Part102.SetMinLevel(this.TerminalInfo,
                                                                                    this.DeviceCommunicationInterface);
                                        (command as AldeLio.Commands.Part102.SetMinLevel).MinLevel = byteValue;
                                        // OnSetMinLevel receives the result when the command
                                        // raises CommandExecuted.
                                        command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetMinLevel);
                                    }
                                    else
                                    {
                                        // Reached for an input of 0 or 255.
                                        MessageBox.Show (AldeLio.Properties.Resources.ValueIsOutOfRange, AldeLio.Properties.Resources.InputError,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                else
                                {
                                    // Parse failure for the min level field. The message and
                                    // return are the same as in the other value branches.
                                    MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            catch
                            {
                                // Any exception while building the min level command ends the
                                // click here.
                                MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // Leaves the switch with the min level command ready for the worker.
                            break;
                        }

                        // Dimmgeschwindigkeit
                        case (int)VariablesControlGears.FadeRate:
                        {
                            // This branch reads no typed text. The value comes from the selected
                            // index of comboBoxSetValue, so the catch only handles failures while
                            // the command is being built.
                            try
                            {
                                // The fade rate enum is offset by one from the list index: index 0
                                // becomes enum value 1, and index 4 becomes 5. The list entries
                                // and the enum values are linked only by this arithmetic, so
                                // changing the list order changes which rate is sent. With nothing
                                // selected the index is -1, and the cast gives enum value 0
                                // without throwing.
                                command = new AldeLio.Commands.Part102.SetFadeRate (this.TerminalInfo,
                                                                                           this.DeviceCommunicationInterface);
                                (command as AldeLio.Commands.Part102.SetFadeRate).FadeRate = (DALIFadeRate)(this.comboBoxSetValue.SelectedIndex + 1);
                                // OnSetFadeRate is subscribed before the command is dispatched.
                                command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetFadeRate);
                            }
                            catch
                            {
                                // Reuses the invalid-character message for any exception in this
                                // block, even though the value came from a list rather than from
                                // typed text.
                                MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Ends the click and leaves the worker idle.
                                return;
                            }
                            // Leaves the switch with the fade rate command ready.
                            break;
                        }

                        // Dimmzeit
                        case (int)VariablesControlGears.FadeTime:
                        {
                            // Like the fade rate branch, this takes its value from the list index,
                            // and the catch only guards the construction of the command.
                            try
                            {
                                // Unlike the fade rate, the fade time uses the list index as the
                                // enum value with no offset: index 0 is enum value 0 and index 7
                                // is 7. An empty selection gives -1, and the enum cast keeps that
                                // number without throwing.
                                command = new AldeLio.Commands.Part102.SetFadeTime (this.TerminalInfo,
                                                                                           this.DeviceCommunicationInterface);
                                (command as AldeLio.Commands.Part102.SetFadeTime).FadeTime = (DALIFadeTime)this.comboBoxSetValue.SelectedIndex;
                                // OnSetFadeTime is the handler that receives this command's
                                // result.
                                command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetFadeTime);
                            }
                            catch
                            {
                                // Shown only if creating or configuring the fade time command
                                // throws.
                                MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Returns before any address list is built.
                                return;
                            }
                            // Leaves the switch with the fade time command ready.
                            break;
                        }

                        // Dimmzeit (erweitert)
                        case (int)VariablesControlGears.ExtendedFadeTime:
                        {
                            // Anhand der selektierten Nummer erhalten wir die Informationen welches Basiselement
                            // welches Mulitplikator gewahehlt wurde.  -> ist nicht schoen, duerfte aber funktionieren.
                            try
                            {
                               // The list index holds the base and the multiplier together. Index
                               // 0 turns the extended fade time off. Indexes 1 to 64 form four
                               // blocks of 16, one for each multiplier in the order 100 ms, 1 s,
                               // 10 s and 1 min, and the base runs from Base01 to Base16 inside
                               // each block. For example, index 20 is the fourth entry of the 1 s
                               // block (20 − 17 + 1 = 4), which gives Base04 with Multiplier1s.
                               switch (this.comboBoxSetValue.SelectedIndex)
                                {
                                    // Index 0 uses the same base as index 1 but with the
                                    // multiplier disabled. The default case at the end produces
                                    // this same pair.
                                    case 0:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base01;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Disabled;

                                        break;

                                    // First entry of the 100 ms block. For indexes 1 to 16 the
                                    // base number is equal to the index.
                                    case 1:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base01;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 2:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base02;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 3:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base03;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 4:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base04;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 5:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base05;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 6:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base06;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    // For example, index 7 gives Base07 with the 100 ms
                                    // multiplier.
                                    case 7:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base07;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 8:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base08;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 9:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base09;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 10:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base10;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 11:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base11;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 12:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base12;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 13:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base13;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    case 14:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base14;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    // Index 15 is the second-to-last entry of the 100 ms block.
                                    case 15:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base15;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    // Index 16 ends the 100 ms block with Base16.
                                    case 16:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base16;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier100ms;

                                        break;

                                    // Start of the 1 s block. Index 17 returns to Base01, so from
                                    // here to index 32 the base number is the index minus 16.
                                    case 17:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base01;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 18:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base02;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 19:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base03;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 20:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base04;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 21:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base05;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 22:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base06;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 23:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base07;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    // For example, index 24 gives 24 − 16 = 8, which is Base08
                                    // with the 1 s multiplier.
                                    case 24:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base08;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 25:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base09;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 26:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base10;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 27:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base11;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 28:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base12;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 29:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base13;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 30:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base14;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    case 31:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base15;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    // Index 32 ends the 1 s block with Base16.
                                    case 32:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base16;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1s;

                                        break;

                                    // Start of the 10 s block. The base number is the index minus
                                    // 32, so index 40 gives Base08.
                                    case 33:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base01;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 34:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base02;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 35:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base03;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 36:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base04;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 37:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base05;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 38:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base06;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 39:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base07;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 40:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base08;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 41:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base09;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    // For example, index 42 gives 42 − 32 = 10, which is Base10
                                    // with the 10 s multiplier.
                                    case 42:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base10;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 43:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base11;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 44:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base12;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 45:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base13;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 46:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base14;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    case 47:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base15;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    // Index 48 ends the 10 s block with Base16.
                                    case 48:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base16;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier10s;

                                        break;

                                    // Start of the 1 min block. The base number is the index minus
                                    // 48, so index 64 gives Base16 as the last entry of the table.
                                    case 49:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base01;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 50:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base02;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 51:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base03;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 52:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base04;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 53:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base05;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 54:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base06;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 55:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base07;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 56:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base08;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 57:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base09;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    // For example, index 58 gives 58 − 48 = 10, which is Base10
                                    // with the 1 min multiplier.
                                    case 58:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base10;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 59:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base11;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 60:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base12;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 61:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base13;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 62:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base14;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    case 63:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base15;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    // Index 64 is the highest index in the table, the largest base
                                    // with the largest multiplier.
                                    case 64:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base16;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Multiplier1min;

                                        break;

                                    // Any index outside 0 to 64, including -1 when nothing is
                                    // selected, falls back to the same pair as index 0. This
                                    // branch therefore always produces a command instead of
                                    // rejecting the selection.
                                    default:
                                        extendedFadeTimeBase       = DALIExtendedFadeTimeBase.Base01;
                                        extendedFadeTimeMultiplier = DALIExtendedFadeTimeMultiplier.Disabled;

                                        break;

                                }
                                // Anhand dieser Informationen erhalten wir den Wert des Kommandos
                                command = new AldeLio.Commands.Part102.SetExtendedFadeTime(this.TerminalInfo,
                                                                                                  this.DeviceCommunicationInterface);
                                (command as AldeLio.Commands.Part102.SetExtendedFadeTime).ExtendedFadeTimeBase = extendedFadeTimeBase;
                                (command as AldeLio.Commands.Part102.SetExtendedFadeTime).ExtendedFadeTimeMultiplier = extendedFadeTimeMultiplier;
                                // Both the base and the multiplier are set before the handler is
                                // attached. That pair is the only input this command takes from
                                // the dialog.
                                command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetExtendedFadeTime);
                            }
                            catch
                            {
                                MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                // Ends the click if building the extended fade time command threw
                                // an exception.
                                return;
                            }
                            // Leaves the switch with the extended fade time command ready.
                            break;
                        }

                        // Power On Level
                        case (int)VariablesControlGears.PowerOnLevel:
                        {
                            // Feststellen und sammeln des Wertebereiches
                            try
                            {
                                // Power-on level accepts the full 0 to 255 range of a byte, so
                                // only parse failures are rejected here. Empty text, "-5" and
                                // "256" all get the invalid-character warning.
                                if (byte.TryParse(this.textBoxVariableValue.Text, out byteValue2) == true)
                                {
                                    // Pruefen ob es im unterstuetzten Wertebereich liegt (0-255)
                                    if ((byteValue2 >= 0) && (byteValue2 <= 255))
                                    {
                                        // Configured with the parsed byte and no further
                                        // conversion.
                                        command = new AldeLio.Commands.Part102.SetPowerOnLevel(this.TerminalInfo,
                                                                                    this.DeviceCommunicationInterface);
                                        (command as AldeLio.Commands.Part102.SetPowerOnLevel).PowerOnLevel = byteValue2;
                                        // OnSetPowerOnLevel will receive this command's result.
                                        command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetPowerOnLevel);
                                    }
                                    else
                                    {
                                        MessageBox.Show (AldeLio.Properties.Resources.ValueIsOutOfRange, AldeLio.Properties.Resources.InputError,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                else
                                {
                                    // Reached for any text that is not a whole number from 0 to
                                    // 255.
                                    MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            catch
                            {
                                // Any exception while building the power-on level command is shown
                                // as an input error.
                                MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // Leaves the switch with the power-on level command ready.
                            break;
                        }

                        // System Failure Level
                        case (int)VariablesControlGears.SystemFailureLevel:
                        {
                            // Feststellen und sammeln des Wertebereiches
                            try
                            {
                                // System failure level follows the same parse rules as power-on
                                // level and shares the byteValue2 variable with it.
                                if (byte.TryParse(this.textBoxVariableValue.Text, out byteValue2) == true)
                                {
                                    // Pruefen ob es im unterstuetzten Wertebereich liegt (0-255)
                                    if ((byteValue2 >= 0) && (byteValue2 <= 255))
                                    {
                                        // Receives the parsed byte unchanged.
                                        command = new AldeLio.Commands.Part102.SetSystemFailureLevel(this.TerminalInfo,
                                                                                    this.DeviceCommunicationInterface);
                                        (command as AldeLio.Commands.Part102.SetSystemFailureLevel).SystemFailureLevel = byteValue2;
                                        // OnSetSystemFailureLevel is subscribed before the command
                                        // is dispatched.
                                        command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetSystemFailureLevel);
                                    }
                                    else
                                    {
                                        MessageBox.Show (AldeLio.Properties.Resources.ValueIsOutOfRange, AldeLio.Properties.Resources.InputError,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                else
                                {
                                    // Parse failure for the system failure level. The click ends
                                    // here.
                                    MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            catch
                            {
                                // Any construction failure for this command ends the click with
                                // the input-error message.
                                MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // Leaves the switch with the system failure level command ready.
                            break;
                        }

                        // Set Scene
                        default:
                        {
                            // The default section tests several index ranges in a fixed order, and
                            // the first match builds its command and breaks out of the switch. If
                            // nothing matches, the last break leaves command unchanged. Scene
                            // selections come first, covering the range from Scene0 to Scene15.
                            if (this.comboBoxVariables.SelectedIndex >= (int)VariablesControlGears.Scene0 &&
                                this.comboBoxVariables.SelectedIndex <= (int)VariablesControlGears.Scene15)
                            {
                                try
                                {
                                    // Scene levels accept any byte value, so both "0" and "255"
                                    // are taken.
                                    if (byte.TryParse(this.textBoxVariableValue.Text, out byteValue) == true)
                                    {
                                        if ((byteValue >= 0) && (byteValue <= 255))
                                        {
                                            // The scene number is the distance of the selection
                                            // from Scene0, so the selection Scene0 + 5 sends scene
                                            // 5. This depends on Scene0 to Scene15 being
                                            // consecutive VariablesControlGears values in the same
                                            // order as the combo box entries.
                                            command = new AldeLio.Commands.Part102.SetScene(this.TerminalInfo,
                                                                                    this.DeviceCommunicationInterface);
                                            (command as AldeLio.Commands.Part102.SetScene).Scene = (byte)(this.comboBoxVariables.SelectedIndex - (int)VariablesControlGears.Scene0);
                                            (command as AldeLio.Commands.Part102.SetScene).SceneLevel = byteValue;
                                            // OnSetScene receives the result of the scene command.
                                            command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetScene);
                                        }
                                        else
                                        {
                                            MessageBox.Show (AldeLio.Properties.Resources.ValueIsOutOfRange, AldeLio.Properties.Resources.InputError,
                                                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Parse failure for the scene level. No scene command is
                                        // created.
                                        MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                catch
                                {
                                    // Any exception while building the scene command ends the
                                    // click.
                                    MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                // A break inside an if within a switch section leaves the whole
                                // switch. That is why the group, DTR and other checks below are
                                // skipped once a scene command exists.
                                break;
                            }

                            // Add To Group
                            if (this.comboBoxVariables.SelectedIndex >= (int)VariablesControlGears.Group0 &&
                                this.comboBoxVariables.SelectedIndex <= (int)VariablesControlGears.Group15)
                            {
                                // The group number is the distance from Group0, so Group0 + 3
                                // gives group 3. No value field is read, so textBoxVariableValue
                                // is ignored for this selection.
                                command = new AldeLio.Commands.Part102.AddToGroup(this.TerminalInfo,
                                                                         this.DeviceCommunicationInterface);
                                (command as AldeLio.Commands.Part102.AddToGroup).Group = (byte)(this.comboBoxVariables.SelectedIndex - (int)VariablesControlGears.Group0);
                                // OnAddToGroup is subscribed to this command's CommandExecuted
                                // event.
                                command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnAddToGroup);
                                // Leaves the switch with the add-to-group command ready for the
                                // worker.
                                break;
                            }

                            // Remove From Group
                            if (this.comboBoxVariables.SelectedIndex >= (int)VariablesControlGears.RemoveToGroup0 &&
                                this.comboBoxVariables.SelectedIndex <= (int)VariablesControlGears.RemoveToGroup15)
                            {
                                // Uses the same offset scheme, counted from RemoveToGroup0. The
                                // scene, group and remove ranges must not overlap, because the
                                // checks run in order and the first match wins.
                                command = new AldeLio.Commands.Part102.RemoveFromGroup(this.TerminalInfo,
                                                                              this.DeviceCommunicationInterface);
                                (command as AldeLio.Commands.Part102.RemoveFromGroup).Group = (byte)(this.comboBoxVariables.SelectedIndex - (int)VariablesControlGears.RemoveToGroup0);
                                // OnRemoveFromGroup handles the result of the removal.
                                command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnRemoveFromGroup);
                                // Leaves the switch with the remove-from-group command ready.
                                break;
                            }

                            // Set DTR0
                            if (this.comboBoxVariables.SelectedIndex == (int)VariablesControlGears.SetDTR0)
                            {
                                try
                                {
                                    // Declared inside this block, so each DTR branch has its own
                                    // parse target, separate from byteValue and byteValue2.
                                    byte byteValue1;

                                    // Any byte from 0 to 255 is accepted for DTR0. Parse failures
                                    // are reported as invalid characters.
                                    if (byte.TryParse(this.textBoxVariableValue.Text, out byteValue1) == true)
                                    {
                                        if ((byteValue1 >= 0) && (byteValue1 <= 255))
                                        {
                                            // The DTR commands are recognised by their type after
                                            // the switch and executed directly, instead of being
                                            // queued for the worker with an address list.
                                            command = new AldeLio.Commands.Part102.SetDTR0(this.TerminalInfo,
                                                                                 this.DeviceCommunicationInterface);
                                            (command as AldeLio.Commands.Part102.SetDTR0).DTR0 = byteValue1;
                                            // OnSetDTR0 is attached here, as it is for the queued
                                            // commands.
                                            command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetDTR0);
                                        }
                                        else
                                        {
                                            // The value has already passed byte parsing at this
                                            // point.
                                            MessageBox.Show (AldeLio.Properties.Resources.ValueIsOutOfRange, AldeLio.Properties.Resources.InputError,
                                                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Reached when the DTR0 text is not a whole number from 0
                                        // to 255.
                                        MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                catch
                                {
                                    // Any exception while building the DTR0 command ends the
                                    // click.
                                    MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                // Leaves the switch. The type check after it sends this command
                                // straight to Execute.
                                break;
                            }

                            // Set DTR1
                            if (this.comboBoxVariables.SelectedIndex == (int)VariablesControlGears.SetDTR1)
                            {
                                // DTR1 is handled exactly like DTR0. Only the command type and its
                                // handler differ.
                                try
                                {
                                    byte byteValue1;

                                    if (byte.TryParse(this.textBoxVariableValue.Text, out byteValue1) == true)
                                    {
                                        if ((byteValue1 >= 0) && (byteValue1 <= 255))
                                        {
                                            // Only the target register differs from the DTR0
                                            // branch. The value and its checks are the same.
                                            command = new AldeLio.Commands.Part102.SetDTR1(this.TerminalInfo,
                                                                                 this.DeviceCommunicationInterface);
                                            (command as AldeLio.Commands.Part102.SetDTR1).DTR1 = byteValue1;
                                            // OnSetDTR1 handles the result of this direct
                                            // execution.
                                            command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetDTR1);
                                        }
                                        else
                                        {
                                            MessageBox.Show (AldeLio.Properties.Resources.ValueIsOutOfRange, AldeLio.Properties.Resources.InputError,
                                                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Parse failure for the DTR1 value.
                                        MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                catch
                                {
                                    MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                // Leaves the switch so that the DTR1 command can be executed
                                // directly.
                                break;
                            }

                            // Set DTR2
                            if (this.comboBoxVariables.SelectedIndex == (int)VariablesControlGears.SetDTR2)
                            {
                                // DTR2 follows the same pattern as DTR0 and DTR1.
                                try
                                {
                                    byte byteValue1;

                                    if (byte.TryParse(this.textBoxVariableValue.Text, out byteValue1) == true)
                                    {
                                        if ((byteValue1 >= 0) && (byteValue1 <= 255))
                                        {
                                            // Built with the same terminal and interface as every
                                            // other command, even though no address list is
                                            // attached to it afterwards.
                                            command = new AldeLio.Commands.Part102.SetDTR2(this.TerminalInfo,
                                                                                this.DeviceCommunicationInterface);
                                            (command as AldeLio.Commands.Part102.SetDTR2).DTR2 = byteValue1;
                                            // OnSetDTR2 receives this command's result.
                                            command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetDTR2);
                                        }
                                        else
                                        {
                                            MessageBox.Show (AldeLio.Properties.Resources.ValueIsOutOfRange, AldeLio.Properties.Resources.InputError,
                                                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        // Parse failure for the DTR2 value.
                                        MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                catch
                                {
                                    MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                // Leaves the switch so that the DTR2 command can be executed
                                // directly.
                                break;
                            }

                            // Set Short Address
                            if (this.comboBoxVariables.SelectedIndex == (int)VariablesControlGears.SetShortAddress)
                            {
                                // The short address is taken from the list index, not from typed
                                // text.
                                try
                                {
                                    // Starts at 0, so a selection outside 0 to 64, including -1
                                    // when nothing is selected, sends address 0.
                                    byte shortAddress = 0;

                                    // Index 64 is the list entry after the 64 addresses 0 to 63,
                                    // and it stands for deleting the short address.
                                    if (this.comboBoxSetValue.SelectedIndex == 64)
                                    {
                                        // No is the default button, so pressing Enter in the
                                        // dialog cancels. Only an explicit Yes continues.
                                        if (MessageBox.Show (this, AldeLio.Properties.Resources.DeleteShortAddressesControlGearReally,
                                                             AldeLio.Properties.Resources.DeleteShortAddresses, MessageBoxButtons.YesNo,
                                                             MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                        {
                                            // Declining ends the click without creating a command.
                                            return;
                                        }
                                        else
                                        {
                                            // Loeschen wird mit 255 dargestellt
                                            shortAddress = 255;
                                        }
                                    }

                                    // Adresse von 0-63
                                    if (this.comboBoxSetValue.SelectedIndex >= 0 && this.comboBoxSetValue.SelectedIndex <= 63)
                                    {
                                        // For indexes 0 to 63 the index is the address itself, so
                                        // index 12 sends 12. This check runs after the index-64
                                        // check but cannot overwrite 255, because 64 lies outside
                                        // this range.
                                        shortAddress = (byte)this.comboBoxSetValue.SelectedIndex;
                                    }

                                    // Receives 255 for delete, or the chosen address from 0 to 63.
                                    command = new AldeLio.Commands.Part102.SetShortAddress(this.TerminalInfo,
                                                                               this.DeviceCommunicationInterface);
                                    (command as AldeLio.Commands.Part102.SetShortAddress).ShortAddress = shortAddress;
                                    // OnSetShortAddress handles the result. Like the other non-DTR
                                    // commands, this one goes to every address in the address
                                    // field.
                                    command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSetShortAddress);
                                }
                                catch
                                {
                                    // Any exception while building the short address command is
                                    // shown as an input error.
                                    MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                // Leaves the switch with the short address command ready.
                                break;
                            }

                            // Save Persistant Variable
                            if (this.comboBoxVariables.SelectedIndex == (int)VariablesControlGears.SavePersistentVariables)
                            {
                                // Takes no value from the dialog. It is sent to the addresses in
                                // the address field like the other queued commands.
                                command = new AldeLio.Commands.Part102.SavePersistentVariables(this.TerminalInfo,
                                                                          this.DeviceCommunicationInterface);
                                // OnSavePersistentVariables receives the result.
                                command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnSavePersistentVariables);
                                // Leaves the switch with this command ready for the worker.
                                break;
                            }

                            // Reset
                            if (this.comboBoxVariables.SelectedIndex == (int)VariablesControlGears.Reset)
                            {
                                // Reset also carries no value and goes through the worker path.
                                command = new AldeLio.Commands.Part102.Reset(this.TerminalInfo,
                                                                   this.DeviceCommunicationInterface);
                                // OnReset is subscribed before the command is queued.
                                command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnReset);
                                break;
                            }

                            // Reset Memroy Bank
                            if (this.comboBoxVariables.SelectedIndex == (int)VariablesControlGears.ResetMemoryBank)
                            {
                                // The memory bank is fixed at 0 here, and the dialog offers no way
                                // to choose another bank.
                                command = new AldeLio.Commands.Part102.ResetMemoryBank(this.TerminalInfo,
                                                                   this.DeviceCommunicationInterface);
                                (command as AldeLio.Commands.Part102.ResetMemoryBank).MemoryBank = 0;
                                // OnResetMemoryBank receives the result of this command.
                                command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGear.OnResetMemoryBank);
                                // Leaves the switch with the memory bank command ready.
                                break;
                            }

                            // Set Colour Temperature with Tc
                            if (this.comboBoxVariables.SelectedIndex == (int)VariablesControlGears.ColourTemperatureTc)
                            {
                                // Colour temperature is the only entry parsed as a ushort, so
                                // inputs up to 65535 are accepted. The command comes from the
                                // Part209 namespace, and its handler belongs to
                                // ControlGearDeviceType08 rather than ControlGear.
                                try
                                {
                                    ushort ushortValue1;

                                    // Any value that parses as a ushort is passed on, and only
                                    // parse failures are rejected. Text such as "70000" or "-1"
                                    // gets the invalid-character warning.
                                    if (ushort.TryParse(this.textBoxVariableValue.Text, out ushortValue1) == true)
                                    {
                                        // The typed number is not stored as it is.
                                        // ColourTemperature receives whatever Helper.ToMirek
                                        // returns for it.
                                        command = new AldeLio.Commands.Part209.SetColourTemperatureTc(this.TerminalInfo,this.DeviceCommunicationInterface);
                                        (command as AldeLio.Commands.Part209.SetColourTemperatureTc).ColourTemperature = Helper.ToMirek(ushortValue1);
                                        // The result goes to
                                        // ControlGearDeviceType08.OnSetColourTemperatureTc, the
                                        // only handler in this method outside ControlGear.
                                        command.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(AldeLio.Model.ControlGearDeviceType08.OnSetColourTemperatureTc);
                                    }
                                    else
                                    {
                                        // Parse failure for the colour temperature field. Nothing
                                        // is built.
                                        MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                         MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                                catch
                                {
                                    // Any exception thrown while building the command, including
                                    // one from Helper.ToMirek, is reported as an input error.
                                    MessageBox.Show (AldeLio.Properties.Resources.InputFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                                     MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                                // Leaves the switch with the colour temperature command ready.
                                break;
                            }

                            // Identify Device
                            if (this.comboBoxVariables.SelectedIndex == (int)VariablesControlGears.IdentifyDevice)
                            {
                                // Identify device takes no value, and this branch attaches no
                                // CommandExecuted handler, so no model handler runs for it.
                                command = new AldeLio.Commands.Part102.IdentifyDevice(this.TerminalInfo,
                                                                         this.DeviceCommunicationInterface);
                            }

                            // Final break of the default section. It is reached only for identify
                            // device or for a selection that matched none of the checks above.
                            break;
                        }
                    }

                    // Gilt nur fuer das setzen von DTR0 - DTR2
                    if (command is AldeLio.Commands.Part102.SetDTR0 || command is AldeLio.Commands.Part102.SetDTR1 ||
                        command is AldeLio.Commands.Part102.SetDTR2)
                    {
                        ((ICommand)command).Execute();
                    }
                    else
                    {
                        // Befehl und Adressenliste einer neuen CommandSequence zuweisen, und
                        // anschliessend an den Hintergrund Dispatcher weitergeben.
                        commandSequence.command = command;
                        // CreateDeviceAddressList turns the address input into the targets for the
                        // worker. It returns null when that input cannot be used, and the check
                        // below depends on that.
                        commandSequence.addressList = this.CreateDeviceAddressList();

                        // Handelt es sich um eine ungueltige Adresseliste, so geben wir
                        // eine Fehlermeldung und brechen ab
                        if (commandSequence.addressList == null)
                        {
                            // The command that was already built is discarded and nothing is sent.
                            // The user can correct the address field and click again.
                            MessageBox.Show (AldeLio.Properties.Resources.AddressFieldContainsInvalidCharacter, AldeLio.Properties.Resources.InputError,
                                             MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Returns before the controls are disabled, so the dialog stays
                            // usable.
                            return;
                        }

                        // Controls are disabled only on the worker path, and only after the
                        // address list is valid. Starting the worker right after this depends on
                        // the IsBusy check at the top, because RunWorkerAsync throws
                        // InvalidOperationException if the worker is already busy.
                        this.DisableControls();

                        // BackgroundWorker starten
                        this.backgroundWorkerExecuteCommands.RunWorkerAsync(commandSequence);
                    }
                }
            }
            // Wurde ein Fehler von einem unserer Kommando erzeugt, so bekommen wir es hier praesentiert
            // und der Fehler wird ausgegeben.
            catch (ApplicationException ex)
            {
                // ApplicationException is caught before the general Exception clause, as C#
                // requires for the more derived type. Only its Message is shown, without a stack
                // trace.
                MessageBox.Show (ex.Message, AldeLio.Properties.Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Ends the click after the error dialog. The controls keep whatever state they had
                // when the exception was thrown.
                return;
            }
            // Allgemeine Exception, die wir nicht kennen wollen. Dann geben wir den gesamten Text zurueck.
            catch (Exception ex)
            {
                // Any other exception is shown with ToString, which includes its type, message and
                // stack trace.
                MessageBox.Show (ex.ToString(), AldeLio.Properties.Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Ends the click after the general error dialog.
                return;
            }
        }
    }
}
