/*
 * Maintains a probe menu whose drop-down is rebuilt from the tracker's tip list. SetState clears
 * the drop-down, re-adds the form's Add item, and then creates one item per non-null tip, each
 * with an icon and Select, Calibration and Remove sub-items. Every created item carries its tip
 * index in Tag, and every sub-item routes Click to a handler on the form. SetEnabled and
 * SetAvailable govern the top item from the GUI state and probing support.
 */
namespace IxviMex
{
	using System;
	using System.Windows.Forms;
	using ConfigurationGui;
	using TrackerGui;

	internal class ConfigureProbesMenuUpdate
		: ControlUpdateBase
	{
		private ToolStripMenuItem	mpMenu;
		/// <summary>
		/// Add-probe item taken from the form. It is put back as the first drop-down entry each
		/// time SetState clears the list.
		/// </summary>
		private ToolStripMenuItem	mpAddMenu;

		//------------------------------------------------------------------------------
		// ConfigureProbesMenuUpdate constructor
		//------------------------------------------------------------------------------
		public ConfigureProbesMenuUpdate(VxScanForm ppVxScanForm, ToolStripMenuItem ppMenu)
			: base(ppVxScanForm)
		{
			mpMenu = ppMenu;
			mpAddMenu = ppVxScanForm.mpConfigureAddProbeToolStripMenuItem;
			mpMenu.Enabled = false;
			mpMenu.Available = true;
		}

		//------------------------------------------------------------------------------
		// SetEnabled
		//------------------------------------------------------------------------------
		public override void SetEnabled()
		{
			// The item ends up enabled in the Stopped, Tracking or TrackerCalibration states and
			// disabled in all others.
			bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Tracking);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.TrackerCalibration);
			lEnabled |= (GetGuiState() == ConfigurationGuiForm.GuiState.Stopped);

			if (mpMenu.Enabled != lEnabled)
			{
				mpMenu.Enabled = lEnabled;
			}
		}

		//------------------------------------------------------------------------------
		// SetAvailable
		//------------------------------------------------------------------------------
		public override void SetAvailable()
		{
			bool lAvailable = GetConfigurationGuiForm().IsProbingSupported();

			if (mpMenu.Available != lAvailable)
			{
				mpMenu.Available = lAvailable;
			}
		}

		//------------------------------------------------------------------------------
		// SetState
		//------------------------------------------------------------------------------
		public override void SetState()
		{
			// Clearing first means each SetState call rebuilds the whole list, so tips gone from
			// the tracker drop out and no tip is listed twice.
			mpMenu.DropDownItems.Clear();

            // Add the Add menu item
			mpMenu.DropDownItems.Add(mpAddMenu);

            // Add the list of tips
            for (int lTipIndex = 0; lTipIndex < GetTrackerManagerGui().GetTipCount(); lTipIndex++)
            {
                // A null tip info is skipped, so the menu can hold fewer tip items than
                // GetTipCount reports, while each kept item still carries its own index.
                TipInfo lTip = GetTrackerManagerGui().GetTipInfo(lTipIndex);
                if (lTip != null)
                {
                    string lTipName = lTip.mpTipName;
					ToolStripMenuItem lTipMenu = new ToolStripMenuItem(lTipName);
					lTipMenu.Name = lTipName;
					lTipMenu.Tag = lTipIndex;

					// Add icon
                    if (lTip.mIsTipCalibrated)
                    {
                        // Calibrated tips use image 2 when mIsTipBended is set and image 0
                        // otherwise.
                        if(lTip.mIsTipBended)
                        {
                            lTipMenu.Image = GetTrackerManagerGui().GetTipImageList().Images[2];
                        }
                        else
					    {
                            lTipMenu.Image = GetTrackerManagerGui().GetTipImageList().Images[0];
                        }
					}
					else
					{
                        // Uncalibrated tips use image 3 when mIsTipBended is set and image 1
                        // otherwise.
                        if (lTip.mIsTipBended)
                        {
                            lTipMenu.Image = GetTrackerManagerGui().GetTipImageList().Images[3];
                        }
                        else
                        {
                            lTipMenu.Image = GetTrackerManagerGui().GetTipImageList().Images[1];
                        }
					}
					
					// Add subs menus
					AddSelectMenu(lTipMenu, lTipIndex);
					// Sub-items appear in call order: Select first, then Calibration, then Remove.
					AddCalibrationMenu(lTipMenu, lTipIndex);
					AddRemoveMenu(lTipMenu, lTipIndex);

					// Add the tip menu
					mpMenu.DropDownItems.Add(lTipMenu);
				}
			}
		}

		/// <summary>
		/// Adds a Select sub-item whose text comes from the resource manager. It is disabled only
		/// for the tip that is already active, so with active index 2 only tip 2's Select is greyed
		/// out.
		/// </summary>
		public void AddSelectMenu(ToolStripMenuItem ppParentMenu, int pIndex)
		{
			int lActiveTip = GetTrackerManagerGui().GetActiveTipIndex();

			ToolStripMenuItem lSelectMenu = new ToolStripMenuItem(GetResourceManager().GetString("VxScanMenuProbeSelectToolStripMenuItem"));
			lSelectMenu.Name = pIndex.ToString();
			lSelectMenu.Tag = pIndex;
			lSelectMenu.Click += new System.EventHandler(mpVxScanForm.VxScanMenuProbeSelectToolStripMenuItem_Click);
			lSelectMenu.Enabled = ( (lActiveTip != pIndex) ? true : false ) ;
			ppParentMenu.DropDownItems.Add(lSelectMenu);
		}

		/// <summary>
		/// The Calibration sub-item's enabled flag comes from one tracker-wide check, so it is the
		/// same for every tip.
		/// </summary>
		public void AddCalibrationMenu(ToolStripMenuItem ppParentMenu, int pIndex)
		{
			ToolStripMenuItem lCalibrationMenu = new ToolStripMenuItem(GetResourceManager().GetString("VxScanMenuProbeCalibrationToolStripMenuItem"));
			lCalibrationMenu.Name = pIndex.ToString();
			lCalibrationMenu.Tag = pIndex;
			lCalibrationMenu.Click += new System.EventHandler(mpVxScanForm.VxScanMenuProbeCalibrationToolStripMenuItem_Click);
			bool lEnabled = GetTrackerManagerGui().IsProbeCalibrationPossible();
			lCalibrationMenu.Enabled = lEnabled;
			ppParentMenu.DropDownItems.Add(lCalibrationMenu);
		}

		public void AddRemoveMenu(ToolStripMenuItem ppParentMenu, int pIndex)
		{
			ToolStripMenuItem lRemoveMenu = new ToolStripMenuItem(GetResourceManager().GetString("VxScanMenuProbeRemoveToolStripMenuItem"));
			lRemoveMenu.Name = pIndex.ToString();
			lRemoveMenu.Tag = pIndex;
			lRemoveMenu.Click += new System.EventHandler(mpVxScanForm.VxScanMenuProbeRemoveToolStripMenuItem_Click);
			ppParentMenu.DropDownItems.Add(lRemoveMenu);

		}
	}
}
