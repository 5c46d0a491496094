/*
 * Sends single commands to one addressed device through the shared BkDevice and shows the results.
 * Every click handler follows the same path: disable the control, build a command object from the
 * Commands namespace with the current Address, AddressType and AddressOption, run Execute
 * synchronously, check Response, and re-enable the control in a finally block. A NACK reply
 * produces an information dialog, and exceptions produce error dialogs. The read handlers also
 * fill read-only fields with the returned position, both as a raw value and as a percentage.
 * Paired TextChanged handlers keep each raw entry and its percent entry in step, and store the raw
 * value in the fields that the drive and write handlers send.
 */
using System;
using System.Windows.Forms;
using BKDCCOMLib;
using CALRIZATermKL6831KL6841.Terminal;

namespace CALRIZATermKL6831KL6841.Controls
{
    internal partial class Commands : UserControl
    {
        /// <summary>
        /// Raw positions sent by the drive and write buttons. They start at 32767 to match the
        /// designer's default text, because the designer assigns that text before it attaches
        /// TextChanged, so no handler sets them at startup. They change only when an entry parses,
        /// so an invalid entry leaves the last accepted value in place.
        /// </summary>
        private ushort drivePosition = 32767;
        private ushort writePosition1 = 32767;
        private ushort writePosition2 = 32767;

        /// <summary>
        /// Both references are kept for the life of the control and passed to every command built
        /// by the click handlers.
        /// </summary>
        internal Commands(BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
        {
            // Must run first, because it creates the combo boxes and labels that the following
            // lines fill and relabel.
            InitializeComponent();
            DeviceCommunicationInterface = deviceCommunicationInterface;
            TerminalInfo = terminalInfo;

            // Fills both step lists with the even numbers 2 to 510, which is 255 items. The item
            // at index i therefore holds i * 2 + 2, and the step handlers rely on that formula
            // instead of reading the item back.
            for (int i = 2; i <= 510; i = i + 2)
            {
                comboBoxUpStepDegree.Items.Add(i);
                comboBoxDownStepDegree.Items.Add(i);
            }
            // Index 4 holds the value 10, so both steps start at 10.
            comboBoxUpStepDegree.SelectedIndex = 4;
            comboBoxDownStepDegree.SelectedIndex = 4;
            // Runs after the designer texts exist, so the resource strings replace them.
            InitializeLanguage();
        }

        /// <summary>
        /// Assigned only in the constructor and passed unchanged to every command.
        /// </summary>
        private BkDevice DeviceCommunicationInterface { get; set; }
        private TerminalInfo TerminalInfo { get; set; }

        /// <summary>
        /// Read at each click and copied into the new command, so a change takes effect on the next
        /// command. Until the owner assigns them, they hold their type's default values.
        /// </summary>
        internal uint Address { get; set; }
        internal SMIAddressType AddressType { get; set; }
        internal uint AddressOption { get; set; }

        /// <summary>
        /// Replaces the designer's label texts with resource strings. If a lookup throws, the error
        /// is shown, and any label not yet assigned keeps its designer text.
        /// </summary>
        private void InitializeLanguage()
        {
            try
            {
                labelDegreeTop.Text = Properties.Resources.DegreeTop;
                labelDegreeBottom.Text = Properties.Resources.DegreeBottom;

                labelUpStepUnit.Text = Properties.Resources.Degree;
                labelDownStepUnit.Text = Properties.Resources.Degree;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Sends a command that carries only the address. A NACK is reported as information rather
        /// than as an error, and any other response is accepted without a message.
        /// </summary>
        private void ButtonUp_Click(object sender, EventArgs e)
        {
            try
            {
                // Disabling the whole control greys out every child button, so no second command
                // can start while Execute blocks the UI thread. The finally block re-enables it
                // whether Execute returns or throws.
                Enabled = false;
                var up = new CALRIZATermKL6831KL6841.Commands.Up(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption
                };
                up.Execute();

                if (up.Response == SMISlaveResponse.NACK)
                {
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                // ApplicationException is caught first and only its message is shown. The catch
                // for Exception must stay below it, because C# rejects a base-type catch placed
                // before a derived one. Other exceptions show ToString, which includes the stack
                // trace.
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        private void ButtonUpStep_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                // Same flow as the Up handler, plus an Angle computed from the selected index
                // rather than the item. Index 4 gives 4 * 2 + 2 = 10, which matches the item
                // shown, and the last index, 254, gives 510.
                var upStep = new CALRIZATermKL6831KL6841.Commands.UpStep(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption,
                    Angle = (ushort)(comboBoxUpStepDegree.SelectedIndex * 2 + 2)
                };
                upStep.Execute();

                if (upStep.Response == SMISlaveResponse.NACK)
                {
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Same disable, execute, NACK check and error handling as the other commands that carry
        /// only the address.
        /// </summary>
        private void ButtonStop_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                var stop = new CALRIZATermKL6831KL6841.Commands.Stop(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption
                };
                stop.Execute();

                if (stop.Response == SMISlaveResponse.NACK)
                {
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Same flow as the Up handler, with the Down command.
        /// </summary>
        private void ButtonDown_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                var down = new CALRIZATermKL6831KL6841.Commands.Down(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption
                };
                down.Execute();

                if (down.Response == SMISlaveResponse.NACK)
                {
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Same flow as the Up Step handler, but the angle comes from the lower list. For example,
        /// index 9 gives 9 * 2 + 2 = 20.
        /// </summary>
        private void ButtonDownStep_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                var downStep = new CALRIZATermKL6831KL6841.Commands.DownStep(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption,
                    Angle = (ushort)(comboBoxDownStepDegree.SelectedIndex * 2 + 2)
                };
                downStep.Execute();

                if (downStep.Response == SMISlaveResponse.NACK)
                {
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Only STX is treated as a reply that carries a position. NACK clears both fields so an
        /// old reading is not mistaken for a new one. Any other response leaves the previous values
        /// untouched and shows no message.
        /// </summary>
        private void ButtonReadPos_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                var posRead = new CALRIZATermKL6831KL6841.Commands.PosRead(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption
                };
                posRead.Execute();

                if (posRead.Response == SMISlaveResponse.STX)
                {
                    textBoxReadPosDec.Text = string.Format("{0}", posRead.Position);
                    // The byte cast truncates rather than rounds: 32767 gives 49.9992, shown as
                    // 49, while 65535 gives 100 and 0 gives 0.
                    textBoxReadPosPercent.Text = string.Format("{0}", (byte)(posRead.Position * 100.0 / 65535.0));
                }
                else if (posRead.Response == SMISlaveResponse.NACK)
                {
                    textBoxReadPosDec.Text = string.Empty;
                    textBoxReadPosPercent.Text = string.Empty;
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Sends drivePosition, which is the last value accepted by either drive entry field, not
        /// necessarily the text now shown. If the current entry failed to parse, the previous value
        /// is sent.
        /// </summary>
        private void ButtonDrivePos_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                var pos = new CALRIZATermKL6831KL6841.Commands.PosWrite(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption,
                    Position = drivePosition
                };
                pos.Execute();

                if (pos.Response == SMISlaveResponse.NACK)
                {
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Re-entry guards. Setting one box's Text raises the other box's TextChanged
        /// synchronously, and the guard makes that nested call return at once.
        /// </summary>
        bool dontUpdateDrivePosDec;
        bool dontUpdateDrivePosPercent;
        /// <summary>
        /// Parses the raw entry, shows it as a truncated percentage and stores it. Without the
        /// guard, the percent handler would convert the shown 49 back and overwrite 32767 with 49 *
        /// 65535 / 100 = 32112. Text that is empty, not numeric, or above 65535 (five digits allow
        /// 99999) fails TryParse and changes nothing.
        /// </summary>
        private void TextBoxDrivePosDec_TextChanged(object sender, EventArgs e)
        {
            if (dontUpdateDrivePosDec) return;
            try
            {
                ushort value;
                if (ushort.TryParse(textBoxDrivePosDec.Text, out value))
                {
                    dontUpdateDrivePosPercent = true;
                    textBoxDrivePosPercent.Text = string.Format("{0}", (byte)(value * 100.0 / 65535.0));
                    drivePosition = value;
                }

            }
            catch
            { }
            finally
            {
                // Cleared in finally, even on paths that never set it, so the guard cannot stay
                // set and block later percent edits.
                dontUpdateDrivePosPercent = false;
            }
        }

        /// <summary>
        /// Accepts only 0 to 100: byte.TryParse rejects anything above 255, and the explicit check
        /// rejects 101 to 255. For example, 50 maps to 32767.5, which is truncated to 32767, and
        /// 100 maps to 65535.
        /// </summary>
        private void TextBoxDrivePosPercent_TextChanged(object sender, EventArgs e)
        {
            if (dontUpdateDrivePosPercent) return;
            try
            {
                byte value;
                if (byte.TryParse(textBoxDrivePosPercent.Text, out value) && value <= 100)
                {
                    dontUpdateDrivePosDec = true;
                    // The guard stops the raw box's handler from running, so drivePosition is set
                    // on the next line from the same expression instead.
                    textBoxDrivePosDec.Text = string.Format("{0}", (ushort)(value * 65535.0 / 100.0));
                    drivePosition = (ushort)(value * 65535.0 / 100.0);
                }
            }
            catch
            { }
            finally
            {
                // Released in finally so later edits of the raw box are handled again, even if the
                // assignment above threw.
                dontUpdateDrivePosDec = false;
            }
        }

        /// <summary>
        /// Same STX and NACK handling as the position read above, but it fills the Pos1 fields. The
        /// reading is for display only and does not change writePosition1.
        /// </summary>
        private void ButtonReadPos1_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                var pos1Read = new CALRIZATermKL6831KL6841.Commands.Pos1Read(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption
                };
                pos1Read.Execute();

                if (pos1Read.Response == SMISlaveResponse.STX)
                {
                    textBoxReadPos1Dec.Text = string.Format("{0}", pos1Read.Position);
                    textBoxReadPos1Percent.Text = string.Format("{0}", (byte)(pos1Read.Position * 100.0 / 65535.0));
                }
                else if (pos1Read.Response == SMISlaveResponse.NACK)
                {
                    textBoxReadPos1Dec.Text = string.Empty;
                    textBoxReadPos1Percent.Text = string.Empty;
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Same as the Pos1 read, but it fills the Pos2 fields and leaves writePosition2 unchanged.
        /// </summary>
        private void ButtonReadPos2_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                var pos2Read = new CALRIZATermKL6831KL6841.Commands.Pos2Read(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption
                };
                pos2Read.Execute();

                if (pos2Read.Response == SMISlaveResponse.STX)
                {
                    textBoxReadPos2Dec.Text = string.Format("{0}", pos2Read.Position);
                    textBoxReadPos2Percent.Text = string.Format("{0}", (byte)(pos2Read.Position * 100.0 / 65535.0));
                }
                else if (pos2Read.Response == SMISlaveResponse.NACK)
                {
                    textBoxReadPos2Dec.Text = string.Empty;
                    textBoxReadPos2Percent.Text = string.Empty;
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Unlike the Drive Pos button, this command carries no position value, only the address.
        /// </summary>
        private void ButtonDrivePos1_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                var pos1 = new CALRIZATermKL6831KL6841.Commands.Pos1(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption
                };
                pos1.Execute();

                if (pos1.Response == SMISlaveResponse.NACK)
                {
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Same as the Drive Pos1 handler, with the Pos2 command and likewise no position value.
        /// </summary>
        private void ButtonDrivePos2_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                var pos2 = new CALRIZATermKL6831KL6841.Commands.Pos2(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption
                };
                pos2.Execute();

                if (pos2.Response == SMISlaveResponse.NACK)
                {
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Sends writePosition1, which is kept by the Pos1 entry handlers below. A click before any
        /// edit sends 32767.
        /// </summary>
        private void ButtonWritePos1_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                var pos1Write = new CALRIZATermKL6831KL6841.Commands.Pos1Write(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption,
                    Position = writePosition1
                };
                pos1Write.Execute();

                if (pos1Write.Response == SMISlaveResponse.NACK)
                {
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Same guard pattern as the drive-position pair, applied to the Pos1 entry fields.
        /// </summary>
        bool dontUpdateWritePos1Dec;
        bool dontUpdateWritePos1Percent;
        /// <summary>
        /// Same as the raw drive entry. For example, 65534 shows 99 in the percent box while
        /// writePosition1 keeps the exact 65534.
        /// </summary>
        private void TextBoxWritePos1Dec_TextChanged(object sender, EventArgs e)
        {
            if (dontUpdateWritePos1Dec) return;
            try
            {
                ushort value;
                if (ushort.TryParse(textBoxWritePos1Dec.Text, out value))
                {
                    dontUpdateWritePos1Percent = true;
                    textBoxWritePos1Percent.Text = string.Format("{0}", (byte)(value * 100.0 / 65535.0));
                    writePosition1 = value;
                }

            }
            catch
            { }
            finally
            {
                // Always released, so later edits of the Pos1 percent box are handled again.
                dontUpdateWritePos1Percent = false;
            }
        }

        /// <summary>
        /// Same as the drive percent entry. For example, 25 gives 25 * 65535 / 100 = 16383.75,
        /// which is truncated to 16383, and that value is both shown and stored.
        /// </summary>
        private void TextBoxWritePos1Percent_TextChanged(object sender, EventArgs e)
        {
            if (dontUpdateWritePos1Percent) return;
            try
            {
                byte value;
                if (byte.TryParse(textBoxWritePos1Percent.Text, out value) && value <= 100)
                {
                    dontUpdateWritePos1Dec = true;
                    textBoxWritePos1Dec.Text = string.Format("{0}", (ushort)(value * 65535.0 / 100.0));
                    writePosition1 = (ushort)(value * 65535.0 / 100.0);
                }
            }
            catch
            { }
            finally
            {
                // Always released, so later edits of the Pos1 raw box are handled again.
                dontUpdateWritePos1Dec = false;
            }
        }

        /// <summary>
        /// Sends writePosition2, which is kept by the Pos2 entry handlers below. It is independent
        /// of writePosition1 and of the drive position.
        /// </summary>
        private void ButtonWritePos2_Click(object sender, EventArgs e)
        {
            try
            {
                Enabled = false;
                var pos2Write = new CALRIZATermKL6831KL6841.Commands.Pos2Write(TerminalInfo, DeviceCommunicationInterface)
                {
                    Address = Address,
                    AddressType = AddressType,
                    AddressOption = AddressOption,
                    Position = writePosition2
                };
                pos2Write.Execute();

                if (pos2Write.Response == SMISlaveResponse.NACK)
                {
                    MessageBox.Show(Properties.Resources.NACKSlaveResponse, Properties.Resources.ExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (ApplicationException ex)      //SMI Exception
            {
                MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ex)                 //Other Exception
            {
                MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingSMICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Enabled = true;
            }
        }

        /// <summary>
        /// Same guard pattern, applied to the Pos2 entry fields.
        /// </summary>
        bool dontUpdateWritePos2Dec;
        bool dontUpdateWritePos2Percent;
        /// <summary>
        /// Same as the Pos1 raw entry, but it updates writePosition2 and the Pos2 percent box.
        /// </summary>
        private void TextBoxWritePos2Dec_TextChanged(object sender, EventArgs e)
        {
            if (dontUpdateWritePos2Dec) return;
            try
            {
                ushort value;
                if (ushort.TryParse(textBoxWritePos2Dec.Text, out value))
                {
                    dontUpdateWritePos2Percent = true;
                    textBoxWritePos2Percent.Text = string.Format("{0}", (byte)(value * 100.0 / 65535.0));
                    writePosition2 = value;
                }

            }
            catch
            { }
            finally
            {
                // Always released, so later edits of the Pos2 percent box are handled again.
                dontUpdateWritePos2Percent = false;
            }
        }

        /// <summary>
        /// Same as the Pos1 percent entry. For example, 100 gives 65535 and 0 gives 0, both written
        /// to the raw box and to writePosition2.
        /// </summary>
        private void TextBoxWritePos2Percent_TextChanged(object sender, EventArgs e)
        {
            if (dontUpdateWritePos2Percent) return;
            try
            {
                byte value;
                if (byte.TryParse(textBoxWritePos2Percent.Text, out value) && value <= 100)
                {
                    dontUpdateWritePos2Dec = true;
                    textBoxWritePos2Dec.Text = string.Format("{0}", (ushort)(value * 65535.0 / 100.0));
                    writePosition2 = (ushort)(value * 65535.0 / 100.0);
                }
            }
            catch
            { }
            finally
            {
                // Always released, so later edits of the Pos2 raw box are handled again.
                dontUpdateWritePos2Dec = false;
            }
        }
    }
}
