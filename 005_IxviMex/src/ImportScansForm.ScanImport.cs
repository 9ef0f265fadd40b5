using System;
using System.Resources;
using System.Windows.Forms;
using ConfigurationGui;
using UtilitiesGui;

namespace IxviMex
{
	/// <summary>The names shown for the main surface's row of the import list.</summary>
	internal static class StaticStrings
	{
		private static readonly ResourceManager spResourceManager = new ResourceManager("IxviMex.StringTable", System.Reflection.Assembly.GetExecutingAssembly());
		internal static readonly string mMainSurfaceSessionName = spResourceManager.GetString("ImportScansMainSurfaceSessionName");
		internal static readonly string mMainSurfaceScanName = spResourceManager.GetString("ImportScansMainSurfaceScanName");
	}

	/// <summary>
	/// The import wizard's members that its piece calls and does not hold: reading the sessions
	/// picked, listing their scans, importing the chosen ones into the current scan.
	/// </summary>
	public partial class ImportScansForm : Form
	{
		private static unsafe void delete(void* ppMemory)
		{
			Module1.delete(ppMemory);
		}

		/// <summary>A flag in native memory (the form deletes it when it closes).</summary>
		internal static unsafe bool* NewFlag(bool pValue)
		{
			bool* lpFlag = (bool*)Module1.@new(sizeof(bool));
			*lpFlag = pValue;
			return lpFlag;
		}

		private static unsafe void Release(SessionImporter* ppImporter)
		{
			SessionImporter.Release(ppImporter);
		}

		/// <summary>Reads one session file's scans (on the worker thread); a file that is not a session adds none.</summary>
		private unsafe void AddSession(string ppFileName)
		{
			if (mpSessionImporter == null)
			{
				mpSessionImporter = SessionImporter.New();
			}
			SessionImporter.AddSession(mpSessionImporter, ppFileName);
		}

		/// <summary>Lists every scan read, after the main surface's row.</summary>
		private unsafe void RefreshScanList()
		{
			for (int lRow = mpSessionsDataGridView.Rows.Count - 1; lRow >= 0; lRow--)
			{
				if (mpSessionsDataGridView.Rows[lRow] != mpMainTriangleRow)
					mpSessionsDataGridView.Rows.RemoveAt(lRow);
			}
			if (mpSessionImporter == null)
				return;
			for (int lSession = 0; lSession < SessionImporter.GetSessionCount(mpSessionImporter); lSession++)
			{
				for (int lScan = 0; lScan < SessionImporter.GetScanCount(mpSessionImporter, lSession); lScan++)
				{
					AddScanRow(SessionImporter.GetSessionName(mpSessionImporter, lSession), SessionImporter.GetScanName(mpSessionImporter, lSession, lScan), lSession, lScan, true);
				}
			}
		}

		/// <summary>The volume choices of the form go to the surface parameters.</summary>
		private void UpdateSurfaceParameters()
		{
			double lValue;
			mpUserParametersSurface.SetUseAutomaticOctree(!mpSurfaceUseManualVolumeCheckBox.Checked);
			if (double.TryParse(mpVolumeSizeTextBox.Text, out lValue))
				mpUserParametersSurface.SetVolumeSize((float)lValue);
			if (double.TryParse(mpResolutionTextBox.Text, out lValue))
				mpUserParametersSurface.SetOctreeResolution((float)lValue);
		}

		/// <summary>A click on a visible or import box switches it.</summary>
		private void mpSessionsDataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0 && (e.ColumnIndex == mpVisibleColumn.Index || e.ColumnIndex == mpImportColumn.Index))
			{
				DataGridViewCell lpCell = mpSessionsDataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex];
				lpCell.Value = !(lpCell.Value is bool && (bool)lpCell.Value);
				mpViewer3d.RefreshRequested();
			}
		}

		/// <summary>The scans marked for import are added to the current scan, then the wizard closes.</summary>
		private unsafe void mpImportButton_Click(object sender, EventArgs e)
		{
			UpdateSurfaceParameters();
			if (mpSessionImporter != null)
			{
				foreach (DataGridViewRow lpRow in mpSessionsDataGridView.Rows)
				{
					ScanRowInformation lpInformation = lpRow.Tag as ScanRowInformation;
					if (lpInformation != null && lpRow.Cells[mpImportColumn.Index].Value is bool && (bool)lpRow.Cells[mpImportColumn.Index].Value)
					{
						SessionImporter.Import(mpSessionImporter, lpInformation.mSession, lpInformation.mScan, mpConfigurationGuiForm.GetScan());
					}
				}
			}
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
