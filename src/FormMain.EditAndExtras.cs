/*
 * Handles the main form's edit and extras commands: undo and redo, the frequency sweep dialog and
 * its removal, the tune window, a Ctrl+M mode toggle and print setup. Undo and redo work as a pair
 * on shared lists in CArrayList. Undo moves the last Datapoint onto Undo and, when that entry is a
 * component, also moves the last Components entry onto CUndoElement. Redo pops both back in the
 * same order. A sweep is handled on its own: undo clones SweepDatapoint into BackupSweepdatapoint
 * before clearing it. After each change the chart, schematic and datapoint overview are redrawn.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;


namespace SmithChart
{
	public partial class FormMain : System.Windows.Forms.Form
	{
		#region Event Handler MenuItems
		private void printDocument1_BeginPrint(object sender, System.Drawing.Printing.PrintEventArgs e)
		{
			// The copy length is PrinterArray's, so PrinterArray1 must hold at least that many
			// elements or Array.Copy throws.
			Array.Copy(SmithGlobals.PrinterArray1, SmithGlobals.PrinterArray, SmithGlobals.PrinterArray.Length);
		}	
		/// <summary>
		/// If available, the last manipulation on the smith chart
		/// will be stored inside an container for later redoing.
		/// </summary>
		private void menuItemUndo_Click(object sender, System.EventArgs e)
		{
			if (CArrayList.Datapoint.Count > 0)
			{
				Datapoint iLastElement = (Datapoint)CArrayList.Datapoint[CArrayList.Datapoint.Count-1];
				// An existing sweep is undone first and alone: this click removes no datapoint or
				// component, even though Datapoint is not empty.
				if (CArrayList.SweepDatapoint.Count > 0)
				{
					CArrayList.BackupSweepdatapoint = 
						(ArrayList)CArrayList.SweepDatapoint.Clone();
					SmithGlobals.FrequencySweep = 0;
					CArrayList.SweepDatapoint.Clear();
					SmithGlobals.LastUndoWasSweep = 1;
				}
				else 
				{
					// Wenn Datenpunkt letzter Datenpunkt ist
					if (iLastElement.IsRealDP == 1)
					{
						SmithGlobals.LastUndoWasSweep = 0;
						int datapointNumber = CArrayList.Datapoint.Count - 1;
						GlobalFunctions.FindStartDatapointNumber();
						// The removed datapoint goes onto Undo so redo can append it again; only
						// this branch raises the update event.
						CArrayList.Undo.Add(CArrayList.Datapoint[CArrayList.Datapoint.Count-1]);
						CArrayList.Datapoint.RemoveAt(CArrayList.Datapoint.Count-1);
						RaiseUpdateEvent();
					}
					// Wenn Bauteil letztes Element ist
					else 
					{
						SmithGlobals.LastUndoWasSweep = 0;
						// This holds the count, so RemoveAt(count-1) drops the last component, the
						// same one pushed onto CUndoElement just before; Components must not be
						// empty when the last datapoint is not a real one.
						int indexCComponentOfLastElem = CArrayList.Components.Count;
						CArrayList.Undo.Add(CArrayList.Datapoint[CArrayList.Datapoint.Count-1]);
						CArrayList.CUndoElement.Add(CArrayList.Components[CArrayList.Components.Count-1]);
						CArrayList.Components.RemoveAt(indexCComponentOfLastElem-1);
						CArrayList.Datapoint.RemoveAt(CArrayList.Datapoint.Count-1);
					}
				}
				SC.Refresh();
				schematic.UpdateView(null);
				DataPointsOverview.UpdateView(null);
			}
		}
		/// <summary>
		/// The last undone element will be restored by popping it
		/// on the datapointstack. To fit together with Undo the datapoints
		/// first will be aligned by realizing these as definition of 
		/// instances.
		/// </summary>
		private void menuItemRedo_Click(object sender, System.EventArgs e)
		{
			//If there is a frequency sweep and no manipulation of the smith chart took place....
			if ((CArrayList.BackupSweepdatapoint.Count > 0) && (CArrayList.Undo.Count == 0))
			{
				// This runs only while no undone datapoint is waiting; otherwise redo restores
				// datapoints first and the sweep backup stays untouched.
				CArrayList.SweepDatapoint = (ArrayList)CArrayList.BackupSweepdatapoint.Clone();
				SmithGlobals.FrequencySweep = 1;
				SmithGlobals.LastUndoWasSweep = 0;
				SC.Refresh();
				return;
			}
			if (CArrayList.Undo.Count > 0)
			{
				int indexLastElementOfDP = CArrayList.Undo.Count;
				int lastElemOfCompList = CArrayList.CUndoElement.Count;
				// The flag on the top of Undo decides whether CUndoElement is popped too, so both
				// stacks must stay in step with undo. Example: undoing a component and then a real
				// point leaves Undo as [component DP, real DP] and CUndoElement as [component];
				// the first redo restores only the real point, and the second restores both.
				if (((Datapoint)CArrayList.Undo[indexLastElementOfDP-1]).IsRealDP == 1)
				{
					CArrayList.Datapoint.Add(CArrayList.Undo[indexLastElementOfDP-1]);
					CArrayList.Undo.RemoveAt(indexLastElementOfDP-1);
					SC.Refresh();
				}
				else
				{
					CArrayList.Datapoint.Add(CArrayList.Undo[indexLastElementOfDP-1]);
					CArrayList.Components.Add(CArrayList.CUndoElement[lastElemOfCompList-1]);
					CArrayList.Undo.RemoveAt(indexLastElementOfDP-1);
					CArrayList.CUndoElement.RemoveAt(lastElemOfCompList-1);
					SC.Refresh();
				}
				schematic.UpdateView(null);
				DataPointsOverview.UpdateView(null);
			}
		}
		private void Form1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Keys.Control compared with == means Control alone; Ctrl+Shift+M does not toggle.
			if ((e.Modifiers == Keys.Control) && e.KeyCode == Keys.M)
			{
				if (SmithGlobals.ModeSmithChart)
				{
					menuItemModeSPlot_Click(sender, (EventArgs)e);
				}
				else
				{
					menuItemModeSmithChart_Click(sender, (EventArgs)e);
				}
				return;
			}
		}

		private void bar1_BarUndock(object sender, EventArgs e)
		{
			// The fixed size is applied only when no saved layout file exists, and only on the
			// first undock; InitToolbar1 keeps later undocks from resizing again.
			if(!File.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Smith V4\Layout.xml"))
				if(SmithGlobals.InitToolbar1 == 0)
				{
					this.bar1.Size = new Size(234,160);
					this.bar1.RecalcSize();
					SmithGlobals.InitToolbar1 = 1;
				}
		}

		#endregion
		void menuItem3_Click_1(object sender, EventArgs e)
		{
			FrmExportSelect fES = new FrmExportSelect();
			fES.ShowDialog();
		}

		private void menuItemFrequencySweep_Click(object sender, EventArgs e)
		{
			FrequencySweep.ShowDialog();
			Refresh();
			DataPointsOverview.SendDataPointToOverviewFN(CArrayList.Datapoint);
			// The remove-sweep menu item and toolbar button are enabled only while the dialog left
			// sweep points.
			if(CArrayList.SweepDatapoint.Count > 0)
			{
				this.menuItemExtrasRemoveSweep.Enabled = true;
				this.buttonItem30.Enabled = true;
			}
			else
			{
				this.menuItemExtrasRemoveSweep.Enabled = false;
				this.buttonItem30.Enabled = false;
			}
		}
		private void menuItemExtrasRemoveSweep_Click(object sender, EventArgs e)
		{
			SmithGlobals.FrequencySweep = 0;
			// Clearing the sweep and disabling both controls leaves the same state as a sweep
			// dialog that produced no points.
			CArrayList.SweepDatapoint.Clear();
			SmithGlobals.FrequencySweep = 0;
			this.menuItemExtrasRemoveSweep.Enabled = false;
			this.buttonItem30.Enabled = false;
			this.Refresh();
		}

		#region Tune und Entune

		private void buttonItem31_Click(object sender, System.EventArgs e)
		{
			Tune.Show();
			// The window is shown before the saved size, location and state are applied; TuneMode
			// = 1 marks tuning as active.
			Tune.Size = Smith_Chart.Settings.Default.TuneWindow_Size;
			Tune.Location = Smith_Chart.Settings.Default.TuneWindow_Location;
			Tune.WindowState = Smith_Chart.Settings.Default.TuneWindow_WindowState;
			SmithGlobals.TuneMode = 1;

			Tune.SetParamValueCallbackTune();

			int iCounter = TuneArray.ArrayListtuneArray.Count;
		}
		private void menuItemTune_Click(object sender, EventArgs e)
		{
			this.buttonItem31_Click(sender, e);
		}

		private void toolStripMenuItemRemoveTune_Click(object sender, EventArgs e)
		{
			// All tune entries are dropped, and the repaint removes them from the chart.
			TuneArray.ArrayListtuneArray.Clear();
			this.Refresh();
		}

		#endregion

		#region Singletons
		public delegate void UpdateHandler(object sender);

		#endregion
	}
}
