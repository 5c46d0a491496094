/*
 * Provides a user control for one device-type-6 (LED) control gear, addressed by its short address
 * and driven through DALI command objects built on the given terminal info and device interface.
 * The Commands tab sends reference-system-power and current-protector commands and reads the
 * failure status, operating mode, current-protector state and extended version into read-only text
 * boxes. The Parameters tab lists six parameters in a grid whose row indices are kept in the row
 * fields. Values can be read all at once on a background worker, which reports one ParameterItem
 * per parameter to ProgressChanged, which in turn calls DisplayParameter; single rows are read or
 * written from the context menu, and the writable values are written all at once on a second
 * worker. The model object caches every value read, and bus work is wrapped in quiescent mode on
 * and off.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using BKDCCOMLib;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
	public partial class ControlGearDeviceType06 : UserControl
	{
		#region Enumerations

		/// <summary>
		/// Tags the value inside a ParameterItem so BackgroundWorkerReadParameters_ProgressChanged
		/// can route it to the right grid row; the members follow the order in which the read
		/// worker queries them.
		/// </summary>
		private enum ParameterId
		{
			DimmingCurve,
			FastFadeTime,
			MinFastFadeTime,
			ControlGearType,
			PossibleOperatingMode,
			Features
		}

		#endregion
		#region Structures

		/// <summary>
		/// Carries one query result from the read worker to the UI thread as ReportProgress user
		/// state; value holds the boxed command result, and error is set when the query threw.
		/// </summary>
		private struct ParameterItem
		{
			public ParameterId id;
			public object value;
			public bool error;
		}

		#endregion
		#region Fields

		/// <summary>
		/// Grid row indices returned by Rows.Add in InitializeLanguage; DisplayParameter and the
		/// context-menu handlers compare against them to tell which parameter a row holds.
		/// </summary>
		private int rowDimmingCurve;
		private int rowFastFadeTime;
		private int rowMinFastFadeTime;
		private int rowControlGearType;
		private int rowPossibleOperatingModes;
		private int rowFeatures;

		#endregion
		#region Properties

		/// <summary>
		/// Shared cache of device values: the workers and the single-row read write results into
		/// it, and the tab switch and Load display from it without touching the bus.
		/// </summary>
		private Model.ControlGearDeviceType06 ControlGearDT6Model { get; }
		private BkDevice DeviceCommunicationInterface { get; }
		private TerminalInfo TerminalInfo { get; }
		private CultureInfo CurrentCultureInfo { get; }

		#endregion
		#region Initialization

		/// <summary>
		/// Initialize instance of class <see cref="ControlGearDeviceType06" />.
		/// </summary>
		internal ControlGearDeviceType06(Model.ControlGearDeviceType06 controlGearDT6Model, BkDevice deviceCommunicationInterface, TerminalInfo terminalInfo)
		{
			InitializeComponent();
			DeviceCommunicationInterface = deviceCommunicationInterface;
			TerminalInfo = terminalInfo;
			ControlGearDT6Model = controlGearDT6Model;
			// Captured on the constructing thread so the background workers can give their
			// thread-pool threads the same UI culture before they run commands.
			CurrentCultureInfo = Thread.CurrentThread.CurrentUICulture;
			// Must run after InitializeComponent, because it adds the grid rows into the
			// designer-created grid and sets the row index fields.
			InitializeLanguage();
		}

		#endregion
		#region Events

		/// <summary>
		/// Raised with true when a long operation starts and false when it ends, through
		/// DisableControls and EnableControls.
		/// </summary>
		public event EventHandler<LongProcessChangedEventArgs> LongProcessChanged;

		protected virtual void OnLongProcessChanged(LongProcessChangedEventArgs e)
		{
			LongProcessChanged?.Invoke(this, e);
		}

		#endregion
		#region Methods

		/// <summary>
		/// Initialize language.
		/// </summary>
		private void InitializeLanguage()
		{
			try
			{
				// Localized texts come from the resource file; the grid row names below stay as
				// literal English strings.
				labelDeviceType.Text = Properties.Resources.ControlGearDeviceType06;
				tabPageCommands.Text = Properties.Resources.Commands;
				groupBoxControl.Text = Properties.Resources.Control;
				buttonRead.Text = Properties.Resources.ReadValues;
				tabPageParameters.Text = Properties.Resources.Parameters;
				// Passing a one-element array fills only the Name column; the returned index is
				// remembered so the rows can be found later whatever their order.
				rowDimmingCurve = dataGridViewParameters.Rows.Add(new object[] { "Dimming Curve" });
				DataGridViewComboBoxCell cellDimmingCurve = new DataGridViewComboBoxCell();
				// The Value cell of this row is replaced with a combo box cell, so the dimming
				// curve can only be chosen from the strings listed here.
				dataGridViewParameters.Rows[rowDimmingCurve].Cells[1] = cellDimmingCurve;
				cellDimmingCurve.Items.Clear();
				cellDimmingCurve.Items.Add(DALIDimmingCurve.Standard.GetString());
				cellDimmingCurve.Items.Add(DALIDimmingCurve.Linear.GetString());
				// Unknown is listed because DisplayParameter writes it on a failed read, and a
				// combo box cell raises a data error for a value that is not among its items.
				cellDimmingCurve.Items.Add(DALIDimmingCurve.Unknown.GetString());
				rowFastFadeTime = dataGridViewParameters.Rows.Add(new object[] { "Fast Fade Time" });
				DataGridViewComboBoxCell cellFastFadeTime = new DataGridViewComboBoxCell();
				dataGridViewParameters.Rows[rowFastFadeTime].Cells[1] = cellFastFadeTime;
				cellFastFadeTime.Items.Clear();
				cellFastFadeTime.Items.Add(DALIFastFadeTime.Disabled.GetString());
				cellFastFadeTime.Items.Add(DALIFastFadeTime.T100ms.GetString());
				cellFastFadeTime.Items.Add(DALIFastFadeTime.T200ms.GetString());
				cellFastFadeTime.Items.Add(DALIFastFadeTime.T300ms.GetString());
				cellFastFadeTime.Items.Add(DALIFastFadeTime.T400ms.GetString());
				cellFastFadeTime.Items.Add(DALIFastFadeTime.T500ms.GetString());
				cellFastFadeTime.Items.Add(DALIFastFadeTime.T600ms.GetString());
				cellFastFadeTime.Items.Add(DALIFastFadeTime.T700ms.GetString());
				// Unknown is added for the same reason as for the dimming curve: it is the value
				// shown on a failed fast-fade-time read.
				cellFastFadeTime.Items.Add(DALIFastFadeTime.Unknown.GetString());
				rowMinFastFadeTime = dataGridViewParameters.Rows.Add(new object[] { "Min Fast Fade Time (read only)" });
				// Read-only Value cells block editing and also make
				// ContextMenuStripParameters_Opening disable the Write item for this row.
				dataGridViewParameters.Rows[rowMinFastFadeTime].Cells[1].ReadOnly = true;
				rowControlGearType = dataGridViewParameters.Rows.Add(new object[] { "Control Gear Type (read only)" });
				dataGridViewParameters.Rows[rowControlGearType].Cells[1].ReadOnly = true;
				rowPossibleOperatingModes = dataGridViewParameters.Rows.Add(new object[] { "Possible Operating Modes (read only)" });
				dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[1].ReadOnly = true;
				rowFeatures = dataGridViewParameters.Rows.Add(new object[] { "Features (read only)" });
				dataGridViewParameters.Rows[rowFeatures].Cells[1].ReadOnly = true;
				buttonWriteParameters.Text = Properties.Resources.WriteParameters;
				buttonReadParameters.Text = Properties.Resources.ReadParameters;
				dataGridViewParameters.Columns[1].HeaderText = Properties.Resources.Value;
				// Stays hidden until a read or write worker starts, and is hidden again in the
				// workers' completed handlers.
				progressBarParameters.Visible = false;
			}
			catch (Exception ex)
			{
				// Any failure is shown with the full exception text, and the rows added before it
				// stay in the grid.
				MessageBox.Show(ex.ToString(), "Error InitializeLanguage()", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Disable all controls.
		/// </summary>
		private void DisableControls()
		{
			// Disabling the user control disables every child control, so no second command can
			// start while a long operation is running; each caller must later reach
			// EnableControls.
			Enabled = false;
			OnLongProcessChanged(new LongProcessChangedEventArgs(true));
		}

		/// <summary>
		/// Enable all controls.
		/// </summary>
		private void EnableControls()
		{
			Enabled = true;
			OnLongProcessChanged(new LongProcessChangedEventArgs(false));
		}

		/// <summary>
		/// Load event of form object.
		/// </summary>
		private void ControlGearDeviceType06_Load(object sender, EventArgs e)
		{
			// Shows a cached version only when both the major and minor parts are present;
			// otherwise the box stays empty until Read values queries it.
			if (ControlGearDT6Model.ExtendedVersionMinor.HasValue && ControlGearDT6Model.ExtendedVersionMajor.HasValue)
			{
				try
				{
					textBoxVersion.Text = $"{ControlGearDT6Model.ExtendedVersionMajor}.{ControlGearDT6Model.ExtendedVersionMinor}";
				}
				catch
				{
					textBoxVersion.Text = "error";
				}
			}
		}

		/// <summary>
		/// Method SelectedIndexChanged of tab controls.
		/// </summary>
		private void TabControlControlGearDT6_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 1 is the Parameters page, the second page added to the tab control; switching
			// to it redraws the cached model values without sending commands, and a null value
			// shows as an empty cell.
			int tabIndex = tabControlControlGearDT6.SelectedIndex;
			if (tabIndex == 1)
			{
				DisplayParameter(rowDimmingCurve, ControlGearDT6Model.DimmingCurve);
				DisplayParameter(rowFastFadeTime, ControlGearDT6Model.FastFadeTime);
				DisplayParameter(rowMinFastFadeTime, ControlGearDT6Model.MinFastFadeTime);
				DisplayParameter(rowControlGearType, ControlGearDT6Model.ControlGearType);
				DisplayParameter(rowPossibleOperatingModes, ControlGearDT6Model.PossibleOperatingModes);
				DisplayParameter(rowFeatures, ControlGearDT6Model.Features);
			}
		}

		/// <summary>
		/// Show tooltip object for all inputerrors in gridview object.
		/// </summary>
		/// <param name="error">Error message.</param>
		/// <param name="cellColumnIndex">Index of column to find.</param>
		/// <param name="cellRowIndex">Index of row to find.</param>
		private void ShowGridErrorToolTip(DataGridView dataGrid, string error, int cellColumnIndex, int cellRowIndex)
		{
			// The built-in cell tooltips are switched off while the balloon is created and then
			// switched back on.
			dataGrid.ShowCellToolTips = false;
			ToolTip tip = new ToolTip
			{
				ToolTipTitle = Properties.Resources.InputError,
				IsBalloon = true,
				UseFading = true,
				ToolTipIcon = ToolTipIcon.Error,
				UseAnimation = true
			};
			// Cell coordinates are relative to the grid; the balloon appears 15 pixels right of
			// and below the cell's top-left corner and closes after 3000 ms.
			Rectangle rectCell = dataGrid.GetCellDisplayRectangle(cellColumnIndex, cellRowIndex, true);
			Point formLocation = rectCell.Location;
			tip.Show(error, dataGrid, formLocation.X + 15, formLocation.Y + 15, 3000);
			dataGrid.ShowCellToolTips = true;
		}

		/// <summary>
		/// Method Click of button object.
		/// </summary>
		private void ButtonReferenceSystemPower_Click(object sender, EventArgs e)
		{
			try
			{
				// Sends the command to the gear's short address; an ApplicationException shows
				// only its message, while any other exception shows its full text.
				Commands.Part207.ReferenceSystemPower Cmd = new Commands.Part207.ReferenceSystemPower(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short
				};
				Cmd.Execute();
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Method Click of button object.
		/// </summary>
		private void ButtonEnableCurrentProtector_Click(object sender, EventArgs e)
		{
			try
			{
				// Enabling and disabling use the same command type and differ only in the
				// EnableCurrentProtector flag.
				Commands.Part207.SetEnableCurrentProtector Cmd = new Commands.Part207.SetEnableCurrentProtector(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short,
					EnableCurrentProtector = true
				};
				Cmd.Execute();
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Method Click of button object.
		/// </summary>
		private void ButtonDisableCurrentProtector_Click(object sender, EventArgs e)
		{
			try
			{
				Commands.Part207.SetEnableCurrentProtector Cmd = new Commands.Part207.SetEnableCurrentProtector(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short,
					EnableCurrentProtector = false
				};
				Cmd.Execute();
			}
			catch (ApplicationException ex)
			{
				MessageBox.Show(ex.Message, Properties.Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.ToString(), Properties.Resources.ErrorWhileExecutingDALICommand, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Method Click of button object.
		/// </summary>
		private void ButtonRead_Click(object sender, EventArgs e)
		{
			// Runs synchronously on the UI thread; the control is disabled for the whole sequence
			// and re-enabled at its end.
			DisableControls();
			// Each bus step has its own try block, so a failed query marks only its own boxes
			// "error" and the remaining queries still run.
			try
			{
				Commands.Part103.SetQuiescentMode cmdSetQuiescentMode = new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
				{
					AddressType = DALIAddressType.Broadcast,
					QuiescentMode = true
				};
				cmdSetQuiescentMode.Execute();
			}
			catch
			{
			}
			try
			{
				// The version is queried only when the model has no cached major part, so repeated
				// reads skip it after one success.
				if (!ControlGearDT6Model.ExtendedVersionMajor.HasValue || !ControlGearDT6Model.ExtendedVersionMajor.HasValue)
				{
					// EnableDeviceType with the model's device type is sent immediately before the
					// extended-version query.
					Commands.Part102.EnableDeviceType cmdEnableDeviceType = new Commands.Part102.EnableDeviceType(TerminalInfo, DeviceCommunicationInterface)
					{
						DeviceType = ControlGearDT6Model.DeviceType
					};
					cmdEnableDeviceType.Execute();
					Commands.Part102.QueryExtendedVersionNumber CmdQueryExtendedVersionNumber = new Commands.Part102.QueryExtendedVersionNumber(TerminalInfo, DeviceCommunicationInterface)
					{
						Address = ControlGearDT6Model.ControlGear.Address,
						AddressType = DALIAddressType.Short
					};
					CmdQueryExtendedVersionNumber.Execute();
					textBoxVersion.Text = $"{CmdQueryExtendedVersionNumber.Major}.{CmdQueryExtendedVersionNumber.Minor}";
					ControlGearDT6Model.ExtendedVersionMajor = CmdQueryExtendedVersionNumber.Major;
					ControlGearDT6Model.ExtendedVersionMinor = CmdQueryExtendedVersionNumber.Minor;
				}
			}
			catch
			{
				// Clearing the cached parts makes the next Read values try the version query
				// again.
				textBoxVersion.Text = "error";
				ControlGearDT6Model.ExtendedVersionMajor = null;
				ControlGearDT6Model.ExtendedVersionMinor = null;
			}
			try
			{
				Commands.Part207.QueryFailureStatus Cmd = new Commands.Part207.QueryFailureStatus(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short
				};
				Cmd.Execute();
				// Each FailureStatus bit drives one box; for example, 0x05 sets Short Circuit and
				// Load Decrease to TRUE and the other six to FALSE.
				textBoxShortCircuit.Text = ((Cmd.FailureStatus & 0x01) == 0x01) ? "TRUE" : "FALSE";
				textBoxOpenCircuit.Text = ((Cmd.FailureStatus & 0x02) == 0x02) ? "TRUE" : "FALSE";
				textBoxLoadDecrease.Text = ((Cmd.FailureStatus & 0x04) == 0x04) ? "TRUE" : "FALSE";
				textBoxLoadIncrease.Text = ((Cmd.FailureStatus & 0x08) == 0x08) ? "TRUE" : "FALSE";
				textBoxCurrentProtectionActive.Text = ((Cmd.FailureStatus & 0x10) == 0x10) ? "TRUE" : "FALSE";
				textBoxThermalShutdown.Text = ((Cmd.FailureStatus & 0x20) == 0x20) ? "TRUE" : "FALSE";
				textBoxThermalOverload.Text = ((Cmd.FailureStatus & 0x40) == 0x40) ? "TRUE" : "FALSE";
				textBoxRefereceMeasurementFailed.Text = ((Cmd.FailureStatus & 0x80) == 0x80) ? "TRUE" : "FALSE";
			}
			catch
			{
				textBoxShortCircuit.Text = "error";
				textBoxOpenCircuit.Text = "error";
				textBoxLoadDecrease.Text = "error";
				textBoxLoadIncrease.Text = "error";
				textBoxCurrentProtectionActive.Text = "error";
				textBoxThermalShutdown.Text = "error";
				textBoxThermalOverload.Text = "error";
				textBoxRefereceMeasurementFailed.Text = "error";
			}
			try
			{
				Commands.Part207.QueryOperatingMode Cmd = new Commands.Part207.QueryOperatingMode(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short
				};
				Cmd.Execute();
				// Only the low four OperatingMode bits are shown; for example, 0x01 gives PWM TRUE
				// and the other three FALSE.
				textBoxPWMOperationActive.Text = ((Cmd.OperatingMode & 0x01) == 0x01) ? "TRUE" : "FALSE";
				textBoxAMOperationActive.Text = ((Cmd.OperatingMode & 0x02) == 0x02) ? "TRUE" : "FALSE";
				textBoxOutputRegulatedByCurrent.Text = ((Cmd.OperatingMode & 0x04) == 0x04) ? "TRUE" : "FALSE";
				textBoxPowerPulseOperationActive.Text = ((Cmd.OperatingMode & 0x08) == 0x08) ? "TRUE" : "FALSE";
			}
			catch
			{
				textBoxPWMOperationActive.Text = "error";
				textBoxAMOperationActive.Text = "error";
				textBoxOutputRegulatedByCurrent.Text = "error";
				textBoxPowerPulseOperationActive.Text = "error";
			}
			try
			{
				Commands.Part207.QueryCurrentProtectorEnabled Cmd = new Commands.Part207.QueryCurrentProtectorEnabled(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short
				};
				Cmd.Execute();
				textBoxCurrentProtectionEnabled.Text = Cmd.CurrentProtectorEnabled ? "TRUE" : "FALSE";
			}
			catch
			{
				textBoxCurrentProtectionEnabled.Text = "error";
			}
			try
			{
				// Quiescent mode is switched off again, broadcast to all gear; a failure here is
				// ignored, like the one at the start.
				Commands.Part103.SetQuiescentMode cmdSetQuiescentMode = new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
				{
					AddressType = DALIAddressType.Broadcast,
					QuiescentMode = false
				};
				cmdSetQuiescentMode.Execute();
			}
			catch
			{
			}
			EnableControls();
		}

		/// <summary>
		/// Method EndEdit of dataGridView object.
		/// </summary>
		private void DataGridViewParameters_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (!(sender is DataGridView))
			{
				return;
			}
		}

		/// <summary>
		/// Method BeginEdit of dataGridView object.
		/// </summary>
		private void DataGridViewParameters_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (!(sender is DataGridView))
			{
				return;
			}
			// Only the Value column can be edited; the value held before the edit is kept in the
			// cell's Tag.
			if (e.ColumnIndex != 1)
			{
				e.Cancel = true;
				return;
			}
			(sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;  // Save current value
		}

		/// <summary>
		/// Method Click of readParameters button object.
		/// </summary>
		private void ButtonReadParameters_Click(object sender, EventArgs e)
		{
			ReadParameters();
		}

		/// <summary>
		/// Method to initiate reading parameters.
		/// </summary>
		private void ReadParameters()
		{
			// Making row 0's Value cell current ends any edit in progress, so no cell is being
			// edited while the values are cleared and refilled.
			dataGridViewParameters.Focus();
			dataGridViewParameters.ClearSelection();
			dataGridViewParameters.CurrentCell = dataGridViewParameters.Rows[0].Cells[1];
			try
			{
				// The IsBusy guard stops a second RunWorkerAsync on a running worker, which would
				// throw.
				if (!backgroundWorkerReadParameters.IsBusy)
				{
					progressBarParameters.Visible = true;
					progressBarParameters.Value = 0;
					DisableControls();
					// Clears the Value and Info columns of every row, so a parameter whose query
					// fails does not keep a stale value from the earlier read.
					for (int d = 0; d <= dataGridViewParameters.Rows.Count - 1; d++)
					{
						dataGridViewParameters.Rows[d].Cells[1].Value = string.Empty;
						dataGridViewParameters.Rows[d].Cells[2].Value = string.Empty;
					}
					backgroundWorkerReadParameters.RunWorkerAsync();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Display parameter value from device into gridview.
		/// </summary>
		/// <param name="row">Row of parameter.</param>
		/// <param name="value">Het value to be displayed.</param>
		/// <param name="error">True on error, false on success.</param>
		private void DisplayParameter(int row, object value, bool error = false)
		{
			// Each call updates at most one row: every block tests its own row index and does
			// nothing when that index differs. Three cases apply: a null value with no error
			// blanks the cell, a value with no error is formatted, and an error shows Unknown or
			// "error".
			try
			{
				try
				{
					if (row == rowDimmingCurve)
					{
						// The cast works only because InitializeLanguage replaced this cell with a
						// combo box cell.
						DataGridViewComboBoxCell dimmingCurve = (DataGridViewComboBoxCell)dataGridViewParameters.Rows[rowDimmingCurve].Cells[1];
						if (value == null && !error)
						{
							dimmingCurve.Value = string.Empty;
						}
						else
						{
							if (value != null && !error)
							{
								// The boxed value must be a DALIDimmingCurve or its underlying
								// type; otherwise the cast throws and the empty catch leaves the
								// cell as it was.
								dimmingCurve.Value = ((DALIDimmingCurve)value).GetString();
							}
							else
							{
								dimmingCurve.Value = DALIDimmingCurve.Unknown.GetString();
							}
						}
					}
				}
				catch { }
				try
				{
					if (row == rowFastFadeTime)
					{
						DataGridViewComboBoxCell fastFadeTime = (DataGridViewComboBoxCell)dataGridViewParameters.Rows[rowFastFadeTime].Cells[1];
						if (value == null && !error)
						{
							fastFadeTime.Value = string.Empty;
						}
						else
						{
							if (value != null && !error)
							{
								// GetString gives the same text that InitializeLanguage put into
								// the combo items, so the displayed value matches an item.
								fastFadeTime.Value = ((DALIFastFadeTime)value).GetString();
							}
							else
							{
								fastFadeTime.Value = DALIFastFadeTime.Unknown.GetString();
							}
						}
					}
				}
				catch { }
				try
				{
					if (row == rowMinFastFadeTime)
					{
						if (value == null && !error)
						{
							dataGridViewParameters.Rows[rowMinFastFadeTime].Cells[1].Value = string.Empty;
						}
						else
						{
							if (value != null && !error)
							{
								// Unboxing needs the boxed value to be exactly a byte; any other
								// boxed type throws, and the catch writes "error". The byte is
								// then shown with the fast-fade-time labels.
								byte minFastFadeTime = (byte)value;
								dataGridViewParameters.Rows[rowMinFastFadeTime].Cells[1].Value = ((DALIFastFadeTime)minFastFadeTime).GetString();
							}
							else
							{
								dataGridViewParameters.Rows[rowMinFastFadeTime].Cells[1].Value = "error";
							}
						}
					}
				}
				catch
				{
					dataGridViewParameters.Rows[rowMinFastFadeTime].Cells[1].Value = "error";
				}
				try
				{
					if (row == rowControlGearType)
					{
						if (value == null && !error)
						{
							dataGridViewParameters.Rows[rowControlGearType].Cells[1].Value = string.Empty;
							dataGridViewParameters.Rows[rowControlGearType].Cells[2].Value = string.Empty;
						}
						else
						{
							if (value != null && !error)
							{
								byte controlGearType = (byte)value;
								// Shows the byte as eight binary digits; for example, 5 becomes
								// "00000101".
								dataGridViewParameters.Rows[rowControlGearType].Cells[1].Value = Convert.ToString(controlGearType, 2).PadLeft(8, '0');
								string enabledFeatures = string.Empty;
								// Bits are tested from bit 7 down to bit 0, and each set bit adds
								// "; " plus its text; the top four bits have no text and only show
								// their bit number.
								if ((controlGearType & 0b10000000) == 0b10000000)
								{
									enabledFeatures += "; Bit 7";
								}
								if ((controlGearType & 0b01000000) == 0b01000000)
								{
									enabledFeatures += "; Bit 6";
								}

								if ((controlGearType & 0b00100000) == 0b00100000)
								{
									enabledFeatures += "; Bit 5";
								}
								if ((controlGearType & 0b00010000) == 0b00010000)
								{
									enabledFeatures += "; Bit 4";
								}
								if ((controlGearType & 0b00001000) == 0b00001000)
								{
									enabledFeatures += "; DC power supply possible";
								}
								if ((controlGearType & 0b00000100) == 0b00000100)
								{
									enabledFeatures += "; AC power supply possible";
								}
								if ((controlGearType & 0b00000010) == 0b00000010)
								{
									enabledFeatures += "; LED module integrated";
								}
								if ((controlGearType & 0b00000001) == 0b00000001)
								{
									enabledFeatures += "; LED power supply integrated";
								}
								// When the byte is greater than zero at least one bit is set, so
								// the string is non-empty and Substring(1) is valid; for 5 it
								// turns "; AC power supply possible; LED power supply integrated"
								// into "AC power supply possible; LED power supply integrated".
								if (controlGearType > 0)
								{
									dataGridViewParameters.Rows[rowControlGearType].Cells[2].ToolTipText = enabledFeatures.Substring(1).Trim();
								}
								else
								{
									dataGridViewParameters.Rows[rowControlGearType].Cells[2].ToolTipText = string.Empty;
								}
								// The Info cell repeats the tooltip text, so the decoded flags can
								// be read without hovering.
								dataGridViewParameters.Rows[rowControlGearType].Cells[2].Value = dataGridViewParameters.Rows[rowControlGearType].Cells[2].ToolTipText;
							}
							else
							{
								dataGridViewParameters.Rows[rowControlGearType].Cells[1].Value = "error";
								dataGridViewParameters.Rows[rowControlGearType].Cells[2].Value = string.Empty;
							}
						}
					}
				}
				catch
				{
					dataGridViewParameters.Rows[rowControlGearType].Cells[1].Value = "error";
					dataGridViewParameters.Rows[rowControlGearType].Cells[2].Value = string.Empty;
				}
				try
				{
					if (row == rowPossibleOperatingModes)
					{
						if (value == null && !error)
						{
							dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[1].Value = string.Empty;
							dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[2].Value = string.Empty;
						}
						else
						{
							if (value != null && !error)
							{
								byte possibleOperatingMode = (byte)value;
								// Same scheme as the control gear type; for example, 3 shows
								// "00000011" and the Info text "AM operation possible; PWM
								// operation possible".
								dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[1].Value = Convert.ToString(possibleOperatingMode, 2).PadLeft(8, '0');
								string enabledFeatures = string.Empty;
								if ((possibleOperatingMode & 0b10000000) == 0b10000000)
								{
									enabledFeatures += "; Bit 7";
								}
								if ((possibleOperatingMode & 0b01000000) == 0b01000000)
								{
									enabledFeatures += "; Bit 6";
								}
								if ((possibleOperatingMode & 0b00100000) == 0b00100000)
								{
									enabledFeatures += "; Bit 5";
								}
								if ((possibleOperatingMode & 0b00010000) == 0b00010000)
								{
									enabledFeatures += "; Bit 4";
								}
								if ((possibleOperatingMode & 0b00001000) == 0b00001000)
								{
									enabledFeatures += "; High current pulse operation";
								}
								if ((possibleOperatingMode & 0b00000100) == 0b00000100)
								{
									enabledFeatures += "; Output is current-controlled";
								}
								if ((possibleOperatingMode & 0b00000010) == 0b00000010)
								{
									enabledFeatures += "; AM operation possible";
								}
								if ((possibleOperatingMode & 0b00000001) == 0b00000001)
								{
									enabledFeatures += "; PWM operation possible";
								}
								if (possibleOperatingMode > 0)
								{
									dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[2].ToolTipText = enabledFeatures.Substring(1).Trim();
								}
								else
								{
									dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[2].ToolTipText = string.Empty;
								}
								dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[2].Value = dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[2].ToolTipText;
							}
							else
							{
								dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[1].Value = "error";
								dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[2].Value = string.Empty;
							}
						}
					}
				}
				catch
				{
					dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[1].Value = "error";
					dataGridViewParameters.Rows[rowPossibleOperatingModes].Cells[2].Value = string.Empty;
				}
				try
				{
					if (row == rowFeatures)
					{
						if (value == null && !error)
						{
							dataGridViewParameters.Rows[rowFeatures].Cells[1].Value = string.Empty;
							dataGridViewParameters.Rows[rowFeatures].Cells[2].Value = string.Empty;
						}
						else
						{
							if (value != null && !error)
							{
								byte features = (byte)value;
								// Same scheme again, except that all eight bits carry text.
								dataGridViewParameters.Rows[rowFeatures].Cells[1].Value = Convert.ToString(features, 2).PadLeft(8, '0');
								string enabledFeatures = string.Empty;
								if ((features & 0b10000000) == 0b10000000)
								{
									enabledFeatures += "; Physical selection supported";
								}
								if ((features & 0b01000000) == 0b01000000)
								{
									enabledFeatures += "; Thermal overload is supported";
								}
								if ((features & 0b00100000) == 0b00100000)
								{
									enabledFeatures += "; Thermal shutdown is supported";
								}
								if ((features & 0b00010000) == 0b00010000)
								{
									enabledFeatures += "; Electricity protection device is supported";
								}
								// Bit 2 is tested before bit 3, so load decrease is listed ahead
								// of load increase in the Info text.
								if ((features & 0b00000100) == 0b00000100)
								{
									enabledFeatures += "; Load decrease detection is supported";
								}
								if ((features & 0b00001000) == 0b00001000)
								{
									enabledFeatures += "; Load increase detection is supported";
								}
								if ((features & 0b00000010) == 0b00000010)
								{
									enabledFeatures += "; Idle detection is supported";
								}
								if ((features & 0b00000001) == 0b00000001)
								{
									enabledFeatures += "; Short-circuit detection is supported";
								}
								if (features > 0)
								{
									dataGridViewParameters.Rows[rowFeatures].Cells[2].ToolTipText = enabledFeatures.Substring(1).Trim();
								}
								else
								{
									dataGridViewParameters.Rows[rowFeatures].Cells[2].ToolTipText = string.Empty;
								}
								dataGridViewParameters.Rows[rowFeatures].Cells[2].Value = dataGridViewParameters.Rows[rowFeatures].Cells[2].ToolTipText;
							}
							else
							{
								dataGridViewParameters.Rows[rowFeatures].Cells[1].Value = "error";
								dataGridViewParameters.Rows[rowFeatures].Cells[2].Value = string.Empty;
							}
						}
					}
				}
				catch
				{
					dataGridViewParameters.Rows[rowFeatures].Cells[1].Value = "error";
					dataGridViewParameters.Rows[rowFeatures].Cells[2].Value = string.Empty;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Method CellMouseDown of DataGridView object.
		/// </summary>
		private void DataGridViewParameters_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (!(sender is DataGridView))
			{
				return;
			}
			// Header clicks report -1 as an index and are ignored; a click on a cell, with any
			// mouse button, makes that cell current so the context menu handlers act on the
			// clicked row.
			if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}
			(sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
		}

		/// <summary>
		/// Method Click of context menu object.
		/// </summary>
		private void ToolStripMenuItemReadParameter_Click(object sender, EventArgs e)
		{
			// Runs synchronously on the UI thread and queries only the parameter of the current
			// row, wrapping the query in quiescent mode on and off.
			try
			{
				Commands.Part103.SetQuiescentMode cmdSetQuiescentMode = new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
				{
					AddressType = DALIAddressType.Broadcast,
					QuiescentMode = true
				};
				cmdSetQuiescentMode.Execute();
			}
			catch
			{
			}
			// Depends on a current cell, which CellMouseDown sets before the context menu opens; a
			// row that matches none of the six indices sends no query.
			if (dataGridViewParameters.CurrentCell.RowIndex == rowDimmingCurve)
			{
				try
				{
					Commands.Part207.QueryDimmingCurve Cmd = new Commands.Part207.QueryDimmingCurve(TerminalInfo, DeviceCommunicationInterface)
					{
						Address = ControlGearDT6Model.ControlGear.Address,
						AddressType = DALIAddressType.Short
					};
					Cmd.Execute();
					ControlGearDT6Model.DimmingCurve = Cmd.DimmingCurve;
				}
				catch
				{
					// A failed query stores null, and the call to DisplayParameter in finally has
					// no error flag, so the cell shows empty rather than Unknown.
					ControlGearDT6Model.DimmingCurve = null;
				}
				finally
				{
					DisplayParameter(rowDimmingCurve, ControlGearDT6Model.DimmingCurve);
				}
			}
			else
			{
				if (dataGridViewParameters.CurrentCell.RowIndex == rowFastFadeTime)
				{
					try
					{
						Commands.Part207.QueryFastFadeTime Cmd = new Commands.Part207.QueryFastFadeTime(TerminalInfo, DeviceCommunicationInterface)
						{
							Address = ControlGearDT6Model.ControlGear.Address,
							AddressType = DALIAddressType.Short
						};
						Cmd.Execute();
						ControlGearDT6Model.FastFadeTime = Cmd.FastFadeTime;
					}
					catch
					{
						ControlGearDT6Model.FastFadeTime = null;
					}
					finally
					{
						DisplayParameter(rowFastFadeTime, ControlGearDT6Model.FastFadeTime);
					}
				}
				else
				{
					if (dataGridViewParameters.CurrentCell.RowIndex == rowMinFastFadeTime)
					{
						try
						{
							Commands.Part207.QueryMinFastFadeTime Cmd = new Commands.Part207.QueryMinFastFadeTime(TerminalInfo, DeviceCommunicationInterface)
							{
								Address = ControlGearDT6Model.ControlGear.Address,
								AddressType = DALIAddressType.Short
							};
							Cmd.Execute();
							ControlGearDT6Model.MinFastFadeTime = Cmd.MinFastFadeTime;
						}
						catch
						{
							ControlGearDT6Model.MinFastFadeTime = null;
						}
						finally
						{
							DisplayParameter(rowMinFastFadeTime, ControlGearDT6Model.MinFastFadeTime);
						}
					}
					else
					{
						if (dataGridViewParameters.CurrentCell.RowIndex == rowControlGearType)
						{
							try
							{
								Commands.Part207.QueryControlGearType Cmd = new Commands.Part207.QueryControlGearType(TerminalInfo, DeviceCommunicationInterface)
								{
									Address = ControlGearDT6Model.ControlGear.Address,
									AddressType = DALIAddressType.Short
								};
								Cmd.Execute();
								ControlGearDT6Model.ControlGearType = Cmd.ControlGearType;
							}
							catch
							{
								ControlGearDT6Model.ControlGearType = null;
							}
							finally
							{
								DisplayParameter(rowControlGearType, ControlGearDT6Model.ControlGearType);
							}
						}
						else
						{
							if (dataGridViewParameters.CurrentCell.RowIndex == rowPossibleOperatingModes)
							{
								try
								{
									Commands.Part207.QueryPossibleOperatingModes Cmd = new Commands.Part207.QueryPossibleOperatingModes(TerminalInfo, DeviceCommunicationInterface)
									{
										Address = ControlGearDT6Model.ControlGear.Address,
										AddressType = DALIAddressType.Short
									};
									Cmd.Execute();
									ControlGearDT6Model.PossibleOperatingModes = Cmd.PossibleOperatingModes;
								}
								catch
								{
									ControlGearDT6Model.PossibleOperatingModes = null;
								}
								finally
								{
									DisplayParameter(rowPossibleOperatingModes, ControlGearDT6Model.PossibleOperatingModes);
								}
							}
							else
							{
								if (dataGridViewParameters.CurrentCell.RowIndex == rowFeatures)
								{
									try
									{
										Commands.Part207.QueryFeatures Cmd = new Commands.Part207.QueryFeatures(TerminalInfo, DeviceCommunicationInterface)
										{
											Address = ControlGearDT6Model.ControlGear.Address,
											AddressType = DALIAddressType.Short
										};
										Cmd.Execute();
										ControlGearDT6Model.Features = Cmd.Features;
									}
									catch
									{
										ControlGearDT6Model.Features = null;
									}
									finally
									{
										DisplayParameter(rowFeatures, ControlGearDT6Model.Features);
									}
								}
							}
						}
					}
				}
			}
			try
			{
				Commands.Part103.SetQuiescentMode cmdSetQuiescentMode = new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
				{
					AddressType = DALIAddressType.Broadcast,
					QuiescentMode = false
				};
				cmdSetQuiescentMode.Execute();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Method Click of context menu object.
		/// </summary>
		private void ToolStripMenuItemWriteParameter_Click(object sender, EventArgs e)
		{
			// EndEdit commits a pending combo box choice into the cell Value before it is read
			// below.
			dataGridViewParameters.EndEdit();
			// Only the dimming curve and fast fade time rows are written here; other rows do
			// nothing, and no save-persistent-variables command follows, unlike the bulk write.
			if (dataGridViewParameters.CurrentCell.RowIndex == rowDimmingCurve)
			{
				try
				{
					// An empty Value is skipped, since there is no selection to convert back into
					// a value.
					if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowDimmingCurve].Cells[1].Value?.ToString()))
					{
						Commands.Part207.SelectDimmingCurve Cmd = new Commands.Part207.SelectDimmingCurve(TerminalInfo, DeviceCommunicationInterface)
						{
							Address = ControlGearDT6Model.ControlGear.Address,
							AddressType = DALIAddressType.Short,
							DimmingCurve = DALIDimmingCurveExtensions.GetValue(dataGridViewParameters.Rows[rowDimmingCurve].Cells[1].Value.ToString())
						};
						// The model's static handler is attached before Execute, so it is
						// subscribed when the command raises CommandExecuted; all failures are
						// swallowed without a message.
						Cmd.CommandExecuted += Model.ControlGearDeviceType06.OnSelectDimmingCurve;
						Cmd.Execute();
					}
				}
				catch
				{
				}
			}
			else
			{
				if (dataGridViewParameters.CurrentCell.RowIndex == rowFastFadeTime)
				{
					try
					{
						// Writes the same way as the dimming curve: the displayed string is
						// converted back with GetValue and the model handler is attached before
						// Execute.
						if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowFastFadeTime].Cells[1].Value?.ToString()))
						{
							Commands.Part207.SetFastFadeTime Cmd = new Commands.Part207.SetFastFadeTime(TerminalInfo, DeviceCommunicationInterface)
							{
								Address = ControlGearDT6Model.ControlGear.Address,
								AddressType = DALIAddressType.Short,
								FastFadeTime = DALIFastFadeTimeExtensions.GetValue(dataGridViewParameters.Rows[rowFastFadeTime].Cells[1].Value.ToString())
							};
							Cmd.CommandExecuted += Model.ControlGearDeviceType06.OnSetFastFadeTime;
							Cmd.Execute();
						}
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Method Opening of context menu object.
		/// </summary>
		private void ContextMenuStripParameters_Opening(object sender, CancelEventArgs e)
		{
			if (!(sender is ContextMenuStrip))
			{
				return;
			}
			ContextMenuStrip menu = (ContextMenuStrip)sender;
			// The menu texts are set from resources each time the menu opens, and both items start
			// enabled before the checks below.
			menu.Items[0].Text = Properties.Resources.ReadParameter;
			menu.Items[1].Text = Properties.Resources.WriteParameter;
			menu.Items[0].Enabled = true;
			menu.Items[1].Enabled = true;
			// Write is disabled for read-only rows, for an empty Value and for a Value of "error"
			// in any letter case; toolStripMenuItemWriteParameter and Items[1] are the same item.
			if (dataGridViewParameters.CurrentRow.Cells[1].ReadOnly)
			{
				toolStripMenuItemWriteParameter.Enabled = false;
				menu.Items[1].Enabled = false;
			}
			else
			{
				if (string.IsNullOrEmpty(dataGridViewParameters.CurrentRow.Cells[1].Value?.ToString()))
				{
					toolStripMenuItemWriteParameter.Enabled = false;
					menu.Items[1].Enabled = false;
				}
				else
				{
					if (dataGridViewParameters.CurrentRow.Cells[1].Value.ToString().ToUpper() == "ERROR")
					{
						toolStripMenuItemWriteParameter.Enabled = false;
						menu.Items[1].Enabled = false;
					}
				}
			}
		}

		/// <summary>
		/// Method DoWork for backgroundworker reading parameters.
		/// </summary>
		private void BackgroundWorkerReadParameters_DoWork(object sender, DoWorkEventArgs e)
		{
			// Runs on a thread-pool thread; it queries the six parameters in ParameterId order,
			// stores each result in the model and reports it, all between quiescent mode on and
			// off.
			BackgroundWorker bw = sender as BackgroundWorker;
			int progress = 1;

			try
			{
				// Gives this thread the UI culture captured in the constructor, so resource
				// lookups made here use the same language as the UI.
				Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
			}
			catch
			{
			}
			try
			{
				Commands.Part103.SetQuiescentMode cmdSetQuiescentMode = new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
				{
					AddressType = DALIAddressType.Broadcast,
					QuiescentMode = true
				};
				cmdSetQuiescentMode.Execute();
			}
			catch
			{
			}
			// ParameterItem is a struct, so ReportProgress boxes a copy of it; reassigning data
			// for the next parameter cannot change a report the UI has not yet handled.
			ParameterItem data = new ParameterItem
			{
				id = ParameterId.DimmingCurve,
				error = false
			};
			try
			{
				Commands.Part207.QueryDimmingCurve Cmd = new Commands.Part207.QueryDimmingCurve(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short
				};
				Cmd.Execute();
				data.value = Cmd.DimmingCurve;
				ControlGearDT6Model.DimmingCurve = Cmd.DimmingCurve;
			}
			catch
			{
				// The error flag makes DisplayParameter show Unknown or "error" rather than an
				// empty cell, and the model value is reset to null.
				data.error = true;
				ControlGearDT6Model.DimmingCurve = null;
			}
			finally
			{
				// Integer division spreads six steps over 0 to 100: 16, 33, 50, 66, 83 and 100;
				// the report sits in finally so the bar advances even when a query fails.
				bw.ReportProgress((progress++ * 100) / 6, data);
			}
			data = new ParameterItem
			{
				id = ParameterId.FastFadeTime,
				error = false
			};
			try
			{
				Commands.Part207.QueryFastFadeTime Cmd = new Commands.Part207.QueryFastFadeTime(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short
				};
				Cmd.Execute();
				data.value = Cmd.FastFadeTime;
				ControlGearDT6Model.FastFadeTime = Cmd.FastFadeTime;
			}
			catch
			{
				data.error = true;
				ControlGearDT6Model.FastFadeTime = null;
			}
			finally
			{
				bw.ReportProgress((progress++ * 100) / 6, data);
			}
			data = new ParameterItem
			{
				id = ParameterId.MinFastFadeTime,
				error = false
			};
			try
			{
				Commands.Part207.QueryMinFastFadeTime Cmd = new Commands.Part207.QueryMinFastFadeTime(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short
				};
				Cmd.Execute();
				data.value = Cmd.MinFastFadeTime;
				ControlGearDT6Model.MinFastFadeTime = Cmd.MinFastFadeTime;
			}
			catch
			{
				data.error = true;
				ControlGearDT6Model.MinFastFadeTime = null;
			}
			finally
			{
				bw.ReportProgress((progress++ * 100) / 6, data);
			}
			data = new ParameterItem
			{
				id = ParameterId.ControlGearType,
				error = false
			};
			try
			{
				Commands.Part207.QueryControlGearType Cmd = new Commands.Part207.QueryControlGearType(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short
				};
				Cmd.Execute();
				data.value = Cmd.ControlGearType;
				ControlGearDT6Model.ControlGearType = Cmd.ControlGearType;
			}
			catch
			{
				data.error = true;
				ControlGearDT6Model.ControlGearType = null;
			}
			finally
			{
				bw.ReportProgress((progress++ * 100) / 6, data);
			}
			data = new ParameterItem
			{
				id = ParameterId.PossibleOperatingMode,
				error = false
			};
			try
			{
				Commands.Part207.QueryPossibleOperatingModes Cmd = new Commands.Part207.QueryPossibleOperatingModes(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short
				};
				Cmd.Execute();
				data.value = Cmd.PossibleOperatingModes;
				ControlGearDT6Model.PossibleOperatingModes = Cmd.PossibleOperatingModes;
			}
			catch
			{
				data.error = true;
				ControlGearDT6Model.PossibleOperatingModes = null;
			}
			finally
			{
				bw.ReportProgress((progress++ * 100) / 6, data);
			}
			data = new ParameterItem
			{
				id = ParameterId.Features,
				error = false
			};
			try
			{
				Commands.Part207.QueryFeatures Cmd = new Commands.Part207.QueryFeatures(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short
				};
				Cmd.Execute();
				data.value = Cmd.Features;
				ControlGearDT6Model.Features = Cmd.Features;
			}
			catch
			{
				data.error = true;
				ControlGearDT6Model.Features = null;
			}
			finally
			{
				bw.ReportProgress((progress++ * 100) / 6, data);
			}
			// Quiescent mode is switched off after the last query; a failure here is ignored.
			try
			{
				Commands.Part103.SetQuiescentMode cmdSetQuiescentMode = new Commands.Part103.SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
				{
					AddressType = DALIAddressType.Broadcast,
					QuiescentMode = false
				};
				cmdSetQuiescentMode.Execute();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Method ProgressChanged for backgroundworker reading parameters.
		/// </summary>
		private void BackgroundWorkerReadParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Reports without a ParameterItem are ignored; this handler runs on the UI thread, so
			// it may update the grid.
			if (!(e.UserState is ParameterItem))
			{
				return;
			}
			ParameterItem progressData = (ParameterItem)e.UserState;
			switch (progressData.id)
			{
				case ParameterId.DimmingCurve:
					DisplayParameter(rowDimmingCurve, progressData.value, progressData.error);
					break;
				case ParameterId.FastFadeTime:
					DisplayParameter(rowFastFadeTime, progressData.value, progressData.error);
					break;
				case ParameterId.MinFastFadeTime:
					DisplayParameter(rowMinFastFadeTime, progressData.value, progressData.error);
					break;
				case ParameterId.ControlGearType:
					DisplayParameter(rowControlGearType, progressData.value, progressData.error);
					break;
				case ParameterId.PossibleOperatingMode:
					DisplayParameter(rowPossibleOperatingModes, progressData.value, progressData.error);
					break;
				case ParameterId.Features:
					DisplayParameter(rowFeatures, progressData.value, progressData.error);
					break;
			}
			// The percentage comes from the read worker and always lies within the bar's default 0
			// to 100 range.
			progressBarParameters.Value = e.ProgressPercentage;
		}

		/// <summary>
		/// Method completed of backgroundworker reading parameters.
		/// </summary>
		private void BackgroundWorkerReadParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Runs whether or not DoWork threw, so the bar is always hidden and the control
			// re-enabled once the worker ends.
			progressBarParameters.Visible = false;
			EnableControls();
		}

		/// <summary>
		/// Method Click of writeparameters button object.
		/// </summary>
		private void ButtonWriteParameters_Click(object sender, EventArgs e)
		{
			try
			{
				// The guard prevents a second run while a write is in progress; EndEdit commits a
				// pending cell edit before the worker reads the grid values.
				if (!backgroundWorkerWriteParameters.IsBusy)
				{
					dataGridViewParameters.EndEdit();
					DisableControls();
					progressBarParameters.Visible = true;
					progressBarParameters.Value = 0;
					backgroundWorkerWriteParameters.RunWorkerAsync();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Method DoWork for backgroundworker writing parameters.
		/// </summary>
		private void BackgroundWorkerWriteParameters_DoWork(object sender, DoWorkEventArgs e)
		{
			// Writes the dimming curve, then the fast fade time, then sends save persistent
			// variables, reporting 50, 75 and 100 percent; each step has its own try, so a failed
			// write still lets the later steps run.
			BackgroundWorker bw = sender as BackgroundWorker;

			try
			{
				Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
			}
			catch
			{
			}
			try
			{
				// A blank Value, as left by a failed or missing read, skips this write.
				if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowDimmingCurve].Cells[1].Value?.ToString()))
				{
					Commands.Part207.SelectDimmingCurve Cmd = new Commands.Part207.SelectDimmingCurve(TerminalInfo, DeviceCommunicationInterface)
					{
						Address = ControlGearDT6Model.ControlGear.Address,
						AddressType = DALIAddressType.Short,
						DimmingCurve = DALIDimmingCurveExtensions.GetValue(dataGridViewParameters.Rows[rowDimmingCurve].Cells[1].Value.ToString())
					};
					Cmd.CommandExecuted += Model.ControlGearDeviceType06.OnSelectDimmingCurve;
					Cmd.Execute();
				}
			}
			catch
			{
			}
			finally
			{
				bw.ReportProgress(50);
			}
			try
			{
				if (!string.IsNullOrEmpty(dataGridViewParameters.Rows[rowFastFadeTime].Cells[1].Value?.ToString()))
				{
					Commands.Part207.SetFastFadeTime Cmd = new Commands.Part207.SetFastFadeTime(TerminalInfo, DeviceCommunicationInterface)
					{
						Address = ControlGearDT6Model.ControlGear.Address,
						AddressType = DALIAddressType.Short,
						FastFadeTime = DALIFastFadeTimeExtensions.GetValue(dataGridViewParameters.Rows[rowFastFadeTime].Cells[1].Value.ToString())
					};
					Cmd.CommandExecuted += Model.ControlGearDeviceType06.OnSetFastFadeTime;
					Cmd.Execute();
				}
			}
			catch
			{
			}
			finally
			{
				bw.ReportProgress(75);
			}
			try
			{
				// Sent last, after the two writes, and always sent even when both were skipped;
				// the ControlGear model handler is attached before Execute.
				Commands.Part102.SavePersistentVariables Cmd = new Commands.Part102.SavePersistentVariables(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearDT6Model.ControlGear.Address,
					AddressType = DALIAddressType.Short
				};
				Cmd.CommandExecuted += Model.ControlGear.OnSavePersistentVariables;
				Cmd.Execute();
			}
			catch
			{
			}
			finally
			{
				bw.ReportProgress(100);
			}
		}

		/// <summary>
		/// Method ProgressChanged for backgroundworker writing parameters.
		/// </summary>
		private void BackgroundWorkerWriteParameters_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			// Shows the fixed percentages reported by the write worker.
			progressBarParameters.Value = e.ProgressPercentage;
		}

		/// <summary>
		/// Method completed of backgroundworker writing parameters.
		/// </summary>
		private void BackgroundWorkerWriteParameters_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Like the read worker's completed handler, this runs after any DoWork outcome and
			// restores the control.
			progressBarParameters.Visible = false;
			EnableControls();
		}

		#endregion
	}
}
