/*
 * Lets the user read and write a control gear's group membership and scene levels through two
 * 16-row grids, where the row index is the group or scene number and column 1 holds the editable
 * value. Single-row actions from the context menus run commands synchronously on the UI thread.
 * Whole-grid reads and writes run on BackgroundWorkers that report per-row progress, disable the
 * controls while they run and re-enable them on completion. Group and scene commands address
 * ControlGearModel.Address by short address, and AddToGroup, RemoveFromGroup, QuerySceneLevel and
 * SetScene also hook a Model.ControlGear handler, so results reach the shared model as well as the
 * grid. The memory-bank combo box rebuilds its grid from the model's cached bank entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using BKDCCOMLib;
using AldeLio.Commands.Part102;
using AldeLio.Commands.Part103;
using AldeLio.Commands.Part209;
using AldeLio.Model;
using AldeLio.Properties;
using AldeLio.Terminal;

namespace AldeLio.Controls
{
	public partial class ControlGear : UserControl
	{
		/// <summary>
		/// Writes the current row's group membership to the gear: a checked cell sends AddToGroup
		/// and an unchecked one sends RemoveFromGroup. Any exception, including a null cell value
		/// or one that bool.Parse rejects, is caught and dropped without a message.
		/// </summary>
		private void ToolStripMenuItemWriteGroup_Click(object sender, EventArgs e)
		{
			// The row index doubles as the group number, and the range check keeps the (byte)
			// casts below to groups 0–15.
			int groupID = dataGridViewGroups.CurrentCell.RowIndex;
			if (groupID < 0 || groupID > 15)
			{
				return;
			}

			// Commits a pending checkbox edit, so Cells[1].Value holds the state the user just set
			// rather than the previous one.
			dataGridViewGroups.EndEdit();

			try
			{
				bool value = bool.Parse(dataGridViewGroups.Rows[groupID].Cells[1].Value.ToString());
				if (value)
				{
					AddToGroup addToGroup = new AddToGroup(TerminalInfo, DeviceCommunicationInterface)
					{
						Address = ControlGearModel.Address,
						AddressType = DALIAddressType.Short,
						Group = (byte)groupID
					};
					addToGroup.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnAddToGroup);
					addToGroup.Execute();
				}
				else
				{
					RemoveFromGroup removeFromGroup = new RemoveFromGroup(TerminalInfo, DeviceCommunicationInterface)
					{
						Address = ControlGearModel.Address,
						AddressType = DALIAddressType.Short,
						Group = (byte)groupID
					};
					removeFromGroup.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnRemoveFromGroup);
					removeFromGroup.Execute();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Refreshes the menu texts from Resources on every opening, then decides whether the write
		/// item may be used for the current cell.
		/// </summary>
		private void ContextMenuStripGroups_Opening(object sender, CancelEventArgs e)
		{
			if (!(sender is ContextMenuStrip))
			{
				return;
			}

			ContextMenuStrip contextMenuStrip = (ContextMenuStrip)sender;

			contextMenuStrip.Items[0].Text = Resources.ReadGroup;
			contextMenuStrip.Items[1].Text = Resources.WriteGroup;

			// Writing is enabled again at each opening, then disabled when the current cell is empty or
			// shows "error".
			toolStripMenuItemWriteGroup.Enabled = true;
			if (string.IsNullOrEmpty(dataGridViewGroups.CurrentCell.Value?.ToString()))
			{
				toolStripMenuItemWriteGroup.Enabled = false;
				contextMenuStrip.Items[1].Enabled = false;
				return;
			}

			// Upper-casing the value makes the check match "error" in any casing.
			if (dataGridViewGroups.CurrentCell.Value.ToString().ToUpper() == "ERROR")
			{
				toolStripMenuItemWriteGroup.Enabled = false;
				contextMenuStrip.Items[1].Enabled = false;
				return;
			}
		}

		/// <summary>
		/// Only column 1 can be edited, and any other column cancels the edit. The cell's value
		/// from before the edit is kept in its Tag.
		/// </summary>
		private void DataGridViewGroups_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (!(sender is DataGridView))
			{
				return;
			}

			if (e.ColumnIndex != 1)
			{
				e.Cancel = true;
				return;
			}

			(sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;
		}

		private void DataGridViewGroups_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if (initializingControls)
			{
				return;
			}

			if (!(sender is DataGridView))
			{
				return;
			}
		}

		/// <summary>
		/// Makes the clicked cell current before a menu opens, because the context-menu opening and
		/// click handlers all work on CurrentCell. Header clicks give a row or column index of -1
		/// and are ignored.
		/// </summary>
		private void DataGridViewGroups_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (!(sender is DataGridView))
			{
				return;
			}

			if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}

			(sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
		}

		/// <summary>
		/// Runs on a worker thread and sends AddToGroup or RemoveFromGroup for each of the 16 group
		/// rows. It stops at the first exception, which is stored in e.Result.
		/// </summary>
		private void BackgroundWorkerWriteGroups_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker backgroundWorkerWriteGroups = sender as BackgroundWorker;

			try
			{
				// Gives the worker thread the form's UI culture, so resource lookups made while it
				// runs match the interface language; a failure to set it is ignored.
				Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
			}
			catch
			{
			}

			try
			{
				// One instance of each command is built and subscribed once, then reused with only
				// Group changing per row.
				AddToGroup addToGroup = new AddToGroup(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearModel.Address,
					AddressType = DALIAddressType.Short
				};
				addToGroup.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnAddToGroup);

				RemoveFromGroup removeFromGroup = new RemoveFromGroup(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearModel.Address,
					AddressType = DALIAddressType.Short
				};
				removeFromGroup.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnRemoveFromGroup);

				for (int i = 0; i <= 15; i++)
				{
					// Rows with no value, or with a value that is not a boolean, are skipped and
					// report no progress.
					if (dataGridViewGroups.Rows[i].Cells[1].Value == null)
					{
						continue;
					}

					bool value;
					if (!bool.TryParse(dataGridViewGroups.Rows[i].Cells[1].Value.ToString(), out value))
					{
						continue;
					}

					if (value)
					{
						addToGroup.Group = (byte)i;
						addToGroup.Execute();
					}
					else
					{
						removeFromGroup.Group = (byte)i;
						removeFromGroup.Execute();
					}

					// The percentage uses integer division: row 1 gives 6, row 7 gives 46 and row
					// 15 gives 100.
					backgroundWorkerWriteGroups.ReportProgress(i * 100 / 15);
				}
			}
			catch (Exception ex)
			{
				// The groups after the failing one are not written; RunWorkerCompleted reports it.
				e.Result = ex;
			}
		}

		private void BackgroundWorkerWriteGroups_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			progressBarGroups.Value = e.ProgressPercentage;
		}

		/// <summary>
		/// Hides the bar and re-enables the controls first, then shows the exception that DoWork
		/// stored in e.Result, if any.
		/// </summary>
		private void BackgroundWorkerWriteGroups_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			progressBarGroups.Visible = false;
			EnableControls();

			if (e.Result is Exception)
			{
				MessageBox.Show((e.Result as Exception).Message, Resources.ErrorWhileWritingGroups, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Starts a background read of all 16 scenes unless one is already running; the first
		/// scene's level cell is made current first.
		/// </summary>
		private void ReadScenes()
		{
			dataGridViewScenes.Focus();
			dataGridViewScenes.ClearSelection();
			dataGridViewScenes.CurrentCell = dataGridViewScenes.Rows[0].Cells[1];

			try
			{
				if (!backgroundWorkerReadScenes.IsBusy)
				{
					progressBarScenes.Visible = true;
					progressBarScenes.Value = 0;
					DisableControls();

					// Blanking both columns first means a scene whose result has not yet come back
					// shows empty until ProgressChanged fills it.
					for (int i = 0; i <= 15; i++)
					{
						dataGridViewScenes.Rows[i].Cells[1].Value = string.Empty;
						dataGridViewScenes.Rows[i].Cells[2].Value = string.Empty;
					}

					backgroundWorkerReadScenes.RunWorkerAsync();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Shows one scene in its row. A null value without error gives two empty cells; a value
		/// puts the level in column 1 and its percent from Helper.ToLightLevelPercent in column 2;
		/// the error flag writes "error" and empties column 2. The value must be a boxed byte,
		/// because any other type makes the cast throw and the row is left unchanged.
		/// </summary>
		private void DisplayScene(int row, object value, bool error = false)
		{
			try
			{
				if (value == null && !error)
				{
					dataGridViewScenes.Rows[row].Cells[1].Value = string.Empty;
					dataGridViewScenes.Rows[row].Cells[2].Value = string.Empty;
				}
				else if (value != null && !error)
				{
					byte item = (byte)value;
					dataGridViewScenes.Rows[row].Cells[1].Value = item;
					dataGridViewScenes.Rows[row].Cells[2].Value = Helper.ToLightLevelPercent(item);
				}
				else
				{
					dataGridViewScenes.Rows[row].Cells[1].Value = "error";
					dataGridViewScenes.Rows[row].Cells[2].Value = string.Empty;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Commits any pending edit before the worker reads the grid, and ignores the click while a
		/// write is already running.
		/// </summary>
		private void ButtonWriteScenes_Click(object sender, EventArgs e)
		{
			try
			{
				if (!backgroundWorkerWriteScenes.IsBusy)
				{
					dataGridViewScenes.EndEdit();
					DisableControls();
					progressBarScenes.Visible = true;
					progressBarScenes.Value = 0;
					backgroundWorkerWriteScenes.RunWorkerAsync();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The write button is enabled as soon as the read has started, without waiting for its
		/// results.
		/// </summary>
		private void ButtonReadScenes_Click(object sender, EventArgs e)
		{
			ReadScenes();
			buttonWriteScenes.Enabled = true;
		}

		/// <summary>
		/// Reads one scene synchronously on the UI thread, inside the same quiescent-mode on/off
		/// pair that the full read uses; failures of either mode command are ignored.
		/// </summary>
		private void ToolStripMenuItemReadScene_Click(object sender, EventArgs e)
		{
			int sceneID = dataGridViewScenes.CurrentCell.RowIndex;
			if (sceneID < 0 || sceneID > 15)
			{
				return;
			}

			// Enable quiescent mode
			try
			{
				new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
				{
					AddressType = DALIAddressType.Broadcast,
					QuiescentMode = true
				}.Execute();
			}
			catch
			{
			}

			// Read the actual value of the scene
			try
			{
				QuerySceneLevel querySceneLevel = new QuerySceneLevel(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearModel.Address,
					AddressType = DALIAddressType.Short,
					Scene = (byte)sceneID
				};
				querySceneLevel.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnQuerySceneLevel);
				querySceneLevel.Execute();
				DisplayScene(sceneID, querySceneLevel.SceneLevel);
				buttonWriteScenes.Enabled = true;
			}
			catch
			{
				// Unlike the background read, a failed single read leaves the row as empty cells
				// rather than "error", and it also clears the model's entry.
				ControlGearModel.Scenes[sceneID] = null;
				DisplayScene(sceneID, null);
			}

			// Disable quiescent mode
			try
			{
				new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
				{
					AddressType = DALIAddressType.Broadcast,
					QuiescentMode = false
				}.Execute();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes one scene by running QuerySceneLevel, CopyReportToTemporary and SetScene in that
		/// order, which is the same sequence the write worker repeats for each row.
		/// </summary>
		private void ToolStripMenuItemWriteScene_Click(object sender, EventArgs e)
		{
			int sceneID = dataGridViewScenes.CurrentCell.RowIndex;
			if (sceneID < 0 || sceneID > 15)
			{
				return;
			}

			dataGridViewScenes.EndEdit();

			try
			{
				QuerySceneLevel querySceneLevel = new QuerySceneLevel(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearModel.Address,
					AddressType = DALIAddressType.Short,
					Scene = (byte)sceneID
				};
				querySceneLevel.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnQuerySceneLevel);
				querySceneLevel.Execute();

				new CopyReportToTemporary(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearModel.Address,
					AddressType = DALIAddressType.Short
				}.Execute();

				// The level is parsed from column 1 while SetScene is being built, after the query
				// and copy have already been sent. A value outside 0–255 or one that is not a
				// number throws, SetScene is not sent and the catch drops the error silently.
				SetScene setScene = new SetScene(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearModel.Address,
					AddressType = DALIAddressType.Short,
					Scene = (byte)sceneID,
					SceneLevel = byte.Parse(dataGridViewScenes.Rows[sceneID].Cells[1].Value.ToString())
				};
				setScene.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnSetScene);
				setScene.Execute();
			}
			catch
			{
			}
		}

		private void ContextMenuStripScenes_Opening(object sender, CancelEventArgs e)
		{
			if (!(sender is ContextMenuStrip))
			{
				return;
			}

			ContextMenuStrip contextMenuStrip = (ContextMenuStrip)sender;
			contextMenuStrip.Items[0].Text = Resources.ReadScene;
			contextMenuStrip.Items[1].Text = Resources.WriteScene;

			// Writing a scene is disabled for an empty cell or one showing "error", which is what
			// DisplayScene puts there after a failed read; it is enabled again at each opening.
			toolStripMenuItemWriteScene.Enabled = true;
			if (string.IsNullOrEmpty(dataGridViewScenes.CurrentCell.Value?.ToString()))
			{
				toolStripMenuItemWriteScene.Enabled = false;
				contextMenuStrip.Items[1].Enabled = false;
				return;
			}

			if (dataGridViewScenes.CurrentCell.Value.ToString().ToUpper() == "ERROR")
			{
				toolStripMenuItemWriteScene.Enabled = false;
				contextMenuStrip.Items[1].Enabled = false;
				return;
			}
		}

		/// <summary>
		/// Validates the typed level. A byte from 0 to 255 is shown again through DisplayScene,
		/// which also fills the percent column. Anything else shows a tooltip and restores the
		/// value that CellBeginEdit saved in Tag; for example, "300" fails TryParse and the old
		/// value returns.
		/// </summary>
		private void DataGridViewScenes_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (!(sender is DataGridView))
			{
				return;
			}

			if (e.ColumnIndex != 1)
			{
				return;
			}

			byte item;
			if (byte.TryParse((sender as DataGridView).CurrentCell.Value?.ToString(), out item))
			{
				DisplayScene(e.RowIndex, item);
				return;
			}

			ShowGridErrorToolTip(dataGridViewScenes, Resources.InputError0_255, e.ColumnIndex, e.RowIndex);
			dataGridViewScenes.CurrentCell.Value = dataGridViewScenes.CurrentCell.Tag;
		}

		/// <summary>
		/// Follows the same rule as the group grid: only column 1 is editable, and the old value is
		/// saved in Tag for CellEndEdit to restore.
		/// </summary>
		private void DataGridViewScenes_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			if (!(sender is DataGridView))
			{
				return;
			}

			if (e.ColumnIndex != 1)
			{
				e.Cancel = true;
				return;
			}

			(sender as DataGridView).CurrentCell.Tag = (sender as DataGridView).CurrentCell.Value;
		}

		private void DataGridViewScenes_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (!(sender is DataGridView))
			{
				return;
			}

			if (e.ColumnIndex < 0 || e.RowIndex < 0)
			{
				return;
			}

			(sender as DataGridView).CurrentCell = (sender as DataGridView).Rows[e.RowIndex].Cells[e.ColumnIndex];
		}

		/// <summary>
		/// Reads all 16 scene levels on a worker thread, between broadcast quiescent-mode on and
		/// off commands. Each scene is read in its own try, so one failure marks only that scene as
		/// an error and the loop goes on.
		/// </summary>
		private void BackgroundWorkerReadScenes_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker backgroundWorkerReadScenes = sender as BackgroundWorker;

			try
			{
				Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
			}
			catch
			{
			}

			// Enable quiescent mode
			try
			{
				new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
				{
					AddressType = DALIAddressType.Broadcast,
					QuiescentMode = true
				}.Execute();
			}
			catch
			{
			}

			// A single query object is reused, with only Scene changing per iteration.
			QuerySceneLevel querySceneLevel = new QuerySceneLevel(TerminalInfo, DeviceCommunicationInterface)
			{
				Address = ControlGearModel.Address,
				AddressType = DALIAddressType.Short
			};
			querySceneLevel.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnQuerySceneLevel);

			// Loop from scene ID 0 until 15 and read their value
			for (byte sceneID = 0; sceneID <= 15; sceneID++)
			{
				SceneItem sceneItem = new SceneItem
				{
					id = sceneID,
					error = false
				};

				try
				{
					querySceneLevel.Scene = sceneID;
					querySceneLevel.Execute();
					sceneItem.value = querySceneLevel.SceneLevel;
				}
				catch
				{
					sceneItem.error = true;
					ControlGearModel.Scenes[sceneID] = null;
				}
				finally
				{
					// Reporting in finally sends a SceneItem for every scene, whether it succeeded
					// or failed, so each row gets filled; scene 15 reports 100 percent.
					backgroundWorkerReadScenes.ReportProgress(sceneID * 100 / 15, sceneItem);
				}
			}

			// Disable quiescent mode
			try
			{
				new SetQuiescentMode(TerminalInfo, DeviceCommunicationInterface)
				{
					AddressType = DALIAddressType.Broadcast,
					QuiescentMode = false
				}.Execute();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Runs on the UI thread and puts each reported scene into its row; reports without a
		/// SceneItem or with an id above 15 are dropped.
		/// </summary>
		private void BackgroundWorkerReadScenes_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			if (!(e.UserState is SceneItem))
			{
				return;
			}

			SceneItem sceneItem = (SceneItem)e.UserState;
			if (sceneItem.id > 15)
			{
				return;
			}

			DisplayScene(sceneItem.id, sceneItem.value, sceneItem.error);
			progressBarScenes.Value = e.ProgressPercentage;
		}

		/// <summary>
		/// Nothing is stored in e.Result by the read worker, so no message box follows here.
		/// </summary>
		private void BackgroundWorkerReadScenes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			progressBarScenes.Visible = false;
			EnableControls();
		}

		/// <summary>
		/// Writes every row of column 1 that parses as a byte, sending the query, copy and SetScene
		/// sequence for each row. The first exception ends the loop and is stored in e.Result.
		/// </summary>
		private void BackgroundWorkerWriteScenes_DoWork(object sender, DoWorkEventArgs e)
		{
			BackgroundWorker backgroundWorkerWriteScenes = sender as BackgroundWorker;

			try
			{
				Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
			}
			catch
			{
			}

			try
			{
				QuerySceneLevel querySceneLevel = new QuerySceneLevel(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearModel.Address,
					AddressType = DALIAddressType.Short
				};
				querySceneLevel.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnQuerySceneLevel);

				CopyReportToTemporary copyReportToTemporary = new CopyReportToTemporary(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearModel.Address,
					AddressType = DALIAddressType.Short
				};

				SetScene setScene = new SetScene(TerminalInfo, DeviceCommunicationInterface)
				{
					Address = ControlGearModel.Address,
					AddressType = DALIAddressType.Short
				};
				setScene.CommandExecuted += new EventHandler<CommandExecutedEventArgs>(Model.ControlGear.OnSetScene);

				for (byte i = 0; i <= 15; i++)
				{
					// Empty or non-numeric rows, including ones showing "error", are skipped
					// without a progress report.
					if (dataGridViewScenes.Rows[i].Cells[1].Value == null)
					{
						continue;
					}

					byte value;
					if (!byte.TryParse(dataGridViewScenes.Rows[i].Cells[1].Value.ToString(), out value))
					{
						continue;
					}

					querySceneLevel.Scene = i;
					querySceneLevel.Execute();

					copyReportToTemporary.Execute();

					setScene.Scene = i;
					setScene.SceneLevel = value;
					setScene.Execute();

					backgroundWorkerWriteScenes.ReportProgress(i * 100 / 15);
				}
			}
			catch (Exception ex)
			{
				// The scenes after the failing one are not written; RunWorkerCompleted reports it.
				e.Result = ex;
			}
		}

		private void BackgroundWorkerWriteScenes_ProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			progressBarScenes.Value = e.ProgressPercentage;
		}

		private void BackgroundWorkerWriteScenes_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			progressBarScenes.Visible = false;
			EnableControls();

			if (e.Result is Exception)
			{
				MessageBox.Show((e.Result as Exception).Message, Resources.ErrorWhileWritingScenes, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Rebuilds the memory-bank grid from the cached entries of the selected bank; reset is
		/// offered only for banks above 0.
		/// </summary>
		private void ComboBoxMemoryBank_SelectedIndexChanged(object sender, EventArgs e)
		{
			buttonResetMemoryBank.Enabled = comboBoxMemoryBank.SelectedIndex > 0;
			dataGridViewMemoryBank.Rows.Clear();

			List<byte?> memoryBanksEntries = ControlGearModel.MemoryBanks[comboBoxMemoryBank.SelectedIndex];
			// A bank that has not yet been read is null in the model and leaves the grid empty.
			if (memoryBanksEntries == null)
			{
				return;
			}

			// Entry 0 gives the last index to show. With entries[0] = 2, rows 0, 1 and 2 are
			// added; a null entry 0 becomes -1 and adds nothing.
			for (int i = 0; i <= (memoryBanksEntries[0] ?? -1); i++)
			{
				AddMemoryBankEntryToGridView(comboBoxMemoryBank.SelectedIndex, memoryBanksEntries[i]);
			}
		}
	}
}
