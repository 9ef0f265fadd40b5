/*
 * Keeps each part of the right-side panel in step with the GUI state and with the tracker, scanner
 * and probing managers. Each class derives from VxRightSideControlUpdateBase, wraps one or more
 * controls, and overrides some of SetVisible, SetEnabled and SetState to recompute them from
 * manager queries. Parent updaters build their children in the constructor and register them with
 * AddChild, which forms a tree: the tracker expando holds the tracker status, the calibration
 * group box (with the volume combo, scale-bar combo and model panel) and the reference status. The
 * scanner expando holds the scanner status, and the probes group box holds the tip grid and its
 * menu. Most updaters store themselves in their control's Tag, and the shared mCurrentlyUpdating
 * and mCurrentlyEditing flags mark programmatic refreshes and user edits.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using TrackerGui;
using ConfigurationGui;
using ProcessGui;
using BuildEntityGui;
using XPExplorerBar;
using UtilitiesGui;
using TrackingGui;
using PhotogrammetryGui;

namespace IxviMex
{
    // ----------------- TrackerCalibrationControl ------------------------

    class TrackerScaleBarComboBoxUpdate : VxRightSideControlUpdateBase
    {
        private Label mpScaleBarLabel;
        private ComboBox mpScaleBarComboBox;
        /// <summary>
        /// Boxed height value handed in by the calibration group box updater.
        /// </summary>
        private ValueType mpGroupBoxHeight;

        /// <summary>
        /// Stores the label, combo box and height, and puts this updater in the combo box Tag so it
        /// can be reached from the control.
        /// </summary>
        public TrackerScaleBarComboBoxUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, Label ppScaleBarLabel, ComboBox ppScaleBarGroupBox, ValueType ppGroupBoxHeight) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            mpScaleBarLabel = ppScaleBarLabel;

            mpScaleBarComboBox = ppScaleBarGroupBox;

            mpGroupBoxHeight = ppGroupBoxHeight;

            mpScaleBarComboBox.Tag = this;
        }

        public override void SetEnabled()
        {
            // The combo is enabled only in the TrackerCalibration state. When a calibration
            // control exists, it must also report that parameters can change. When there is no
            // calibration control, the state test alone decides.
            bool lEnabled = (GetGuiState() == ConfigurationGuiForm.GuiState.TrackerCalibration);

            if( mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl() != null )
            {
                lEnabled &= mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl().IsPossibleToChangeParameters();
            }

            _EnableComboBox(mpScaleBarComboBox, lEnabled);
        }

        public override void SetState()
        {
            // While the user is editing, nothing is rebuilt, because Items.Clear would drop the
            // selection the user is working with.
            if (!mCurrentlyEditing)
            {
                // Clearing items and setting SelectedItem raise the combo box's change events, so
                // the flag stays set for the whole rebuild to mark these changes as programmatic.
                mCurrentlyUpdating = true;

                if (GetGuiState() == ConfigurationGuiForm.GuiState.TrackerCalibration)
                {
                    // The list is rebuilt from scratch on every refresh. With three scale bars the
                    // items become the names at indices 0, 1 and 2, followed by the localized add
                    // entry as item 3.
                    mpScaleBarComboBox.Items.Clear();
                    int iSba;
                    int SbaCount = GetTrackerManagerGui().GetScaleBarCount();

                    // With a count of zero the loop does not run, and the combo ends up holding
                    // only the add entry.
                    for (iSba = 0; iSba < SbaCount; iSba++)
                    {
                        mpScaleBarComboBox.Items.Add(GetTrackerManagerGui().GetScaleBarName((uint) iSba));
                    }

                    //Always add the add VxRightControlAddCtrackScaleBar at the end of the combobox
                    mpScaleBarComboBox.Items.Add(mpVxRightSideControl.mpResourceManager.GetString("VxRightControlAddCtrackScaleBar"));

                    // The current scale bar is selected by matching it against the items added
                    // above.
                    mpScaleBarComboBox.SelectedItem = GetTrackerManagerGui().GetCurrentScaleBar();
                }

                // The flag is reset even when the state is not TrackerCalibration, so it never
                // stays set after this method returns.
                mCurrentlyUpdating = false;
            }
        }
    }


    /// <summary>
    /// Hosts the tracker calibration model control inside a panel while in the TrackerCalibration
    /// state, and empties the panel in every other state.
    /// </summary>
    class TrackerCalibrationModelPanelUpdate : VxRightSideControlUpdateBase
    {
        private Panel mpPanel;
        private ValueType mpGroupBoxHeight;

        public TrackerCalibrationModelPanelUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, Panel ppPanel, ValueType ppGroupBoxHeight) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            mpPanel = ppPanel;

            mpGroupBoxHeight = ppGroupBoxHeight;

            // The updater is stored in the panel's Tag so it can be reached from the panel.
            mpPanel.Tag = this;
        }


        public override void SetState()
        {
            if( mpVxScanForm.GetGuiState() == ConfigurationGuiForm.GuiState.TrackerCalibration )
            {
                // The Contains check makes repeated refreshes cheap. Only the first SetState after
                // the control is absent docks it, adds it, brings it to the front and calls
                // UpdateControl; later calls in the same state skip all four steps.
                if( mpPanel.Controls.Contains( mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl().GetTrackerCalibrationModelControl() ) == false )
                {
                    // Dock is set before the control is added, so it fills the panel as soon as it
                    // becomes a child.
                    mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl().GetTrackerCalibrationModelControl().Dock = DockStyle.Fill;
                    mpPanel.Controls.Add( mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl().GetTrackerCalibrationModelControl() );
                    // Moves the model control to the top of the panel's z-order, above any other
                    // child.
                    mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl().GetTrackerCalibrationModelControl().BringToFront();
                    mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl().GetTrackerCalibrationModelControl().UpdateControl();
                }
            }
            else
            {
                // Leaving the calibration state removes the model control from the panel, so the
                // Contains check fails again and re-adds it on the next entry.
                mpPanel.Controls.Clear();
            }
        }

        /// <summary>
        /// Visibility is the reverse of the scale-bar combo's enable rule: the panel shows only
        /// while parameters cannot be changed, and stays hidden when no calibration control exists.
        /// </summary>
        public override void SetVisible()
        {
            bool lVisible = false;

            if( mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl() != null )
            {
                lVisible = ( mpVxScanForm.GetTrackerManagerGui().GetTrackerCalibrationControl().IsPossibleToChangeParameters() == false );
            }

            // TrackerCalibrationModelPanel
            _ShowControl( mpPanel, lVisible );
        }
    }


    /// <summary>
    /// Shows the tracker calibration group box only in the TrackerCalibration state and owns the
    /// updaters for the controls inside it.
    /// </summary>
    class TrackerCalibrationGroupBoxUpdate : VxRightSideControlUpdateBase
    {
        private GroupBox mpGroupBox;
        private ValueType mpExpandoHeight;
        private ValueType mpGroupBoxHeight;

        public TrackerCalibrationGroupBoxUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, Expando ppExpando, GroupBox ppGroupBox, ValueType ppExpandoHeight) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            mpGroupBox = ppGroupBox;

            mpExpandoHeight = ppExpandoHeight;

            mpGroupBoxHeight = 16; //min 16 invisible

            mpGroupBox.Tag = this;

            // The same boxed group box height is passed to all three children. The volume label
            // and combo come from the right-side control's own fields.
            TrackerVolumeComboBoxUpdate mpTrackerVolumeComboBoxUpdate = new TrackerVolumeComboBoxUpdate(ppVxScanForm, ppVxRightSideControl, ppVxRightSideControl.mpVolumeLabel, ppVxRightSideControl.mpVolumeComboBox, mpGroupBoxHeight);
            AddChild(mpTrackerVolumeComboBoxUpdate);
            TrackerScaleBarComboBoxUpdate mpTrackerScaleBarComboBoxUpdate = new TrackerScaleBarComboBoxUpdate(ppVxScanForm, ppVxRightSideControl, ppVxRightSideControl.mpScaleBarLabel, ppVxRightSideControl.mpScaleBarComboBox, mpGroupBoxHeight);
            AddChild(mpTrackerScaleBarComboBoxUpdate);
            AddChild(new TrackerCalibrationModelPanelUpdate(ppVxScanForm, ppVxRightSideControl, ppVxRightSideControl.mpCTrackCalibrationModelPanel, mpGroupBoxHeight));
        }

        /// <summary>
        /// Only the group box is shown or hidden here; each child updater handles its own control.
        /// </summary>
        public override void SetVisible()
        {
            bool lVisible = (GetGuiState() == ConfigurationGuiForm.GuiState.TrackerCalibration);
            _ShowControl(mpGroupBox, lVisible);
        }
    }



    // ------------------- ReferenceStatusExpandoUpdate ------------------------

    class ReferenceStatusExpandoUpdate : VxRightSideControlUpdateBase
    {
        /// <summary>
        /// Shows the reference detection status inside an expando control in every state except
        /// TrackerCalibration, so it swaps places with the calibration group box.
        /// </summary>
        private Expando mpExpando;
        private UtilitiesGui.VxExpandoControl mpVxExpandoControl;
        private ValueType mpExpandoHeight;

        public ReferenceStatusExpandoUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, Expando ppExpando, VxExpandoControl ppVxExpandoControl, ValueType ppExpandoHeight) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            this.mpExpando = ppExpando;
            this.mpVxExpandoControl = ppVxExpandoControl;
            this.mpExpandoHeight = ppExpandoHeight;

            mpVxExpandoControl.Tag = this;
            // The control starts visible; SetVisible decides its real visibility on each refresh.
            mpVxExpandoControl.Visible = true;
        }

        public override void SetVisible()
        {
            bool lVisible = (GetGuiState() != ConfigurationGuiForm.GuiState.TrackerCalibration);
            _ShowControl(mpVxExpandoControl, lVisible);
        }

        public override void SetState()
        {
            // The docking state is copied on every refresh. The status control is added to the
            // expando only when that state is Docked; in any other state nothing is added here.
            mpVxExpandoControl.State = GetTrackerManagerGui().GetReferenceDetectionStatusState();
            if (GetTrackerManagerGui().GetReferenceDetectionStatusState() == StatusFormState.Docked)
            {
                mpVxExpandoControl.AddControl(GetTrackerManagerGui().GetReferenceDetectionStatusControl());
            }
        }
    }


    // ---------------------- TrackerExpandoUpdate --------------------------

    class TrackerExpandoUpdate : VxRightSideControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType mpExpandoHeight;

        /// <summary>
        /// Builds the tracker section: a status row, the calibration group box and the reference
        /// status, all placed in the same expando.
        /// </summary>
        public TrackerExpandoUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, Expando ppExpando) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            mpExpando = ppExpando;

            // A row height of 32 is boxed into a ValueType and serves both as this expando's
            // height and as the height handed to the status row child.
            ValueType lRowHeight = 32;
            mpExpandoHeight = lRowHeight;

            TrackerStatusUpdate mpTrackerStatusUpdate = new TrackerStatusUpdate(ppVxScanForm, ppVxRightSideControl,ppExpando, ppVxRightSideControl.mpTrackerStatusLabel, lRowHeight);
            AddChild(mpTrackerStatusUpdate);
            // The calibration and reference status children receive the expando height, while the
            // status row receives the row height; here both hold the same boxed 32.
            TrackerCalibrationGroupBoxUpdate mpTrackerCalibrationGroupBoxUpdate = new TrackerCalibrationGroupBoxUpdate(ppVxScanForm, ppVxRightSideControl, ppExpando, ppVxRightSideControl.mpTrackerCalibrationtGroupBox, mpExpandoHeight);
            AddChild(mpTrackerCalibrationGroupBoxUpdate);
            ReferenceStatusExpandoUpdate mpReferenceStatusExpandoUpdate = new ReferenceStatusExpandoUpdate(ppVxScanForm, ppVxRightSideControl, ppExpando, ppVxRightSideControl.mpReferenceStatusExpandoControl, mpExpandoHeight);
            AddChild(mpReferenceStatusExpandoUpdate);
        }

        public override void SetState()
        {
            // The title is the sensor type, with the sensor id appended after " - " when one
            // exists. For example, type "TypeA" and id "42" give "TypeA - 42", while a null or
            // empty id leaves just "TypeA".
            mpExpando.Text = GetTrackerManagerGui().GetSensorType();

            string lSensorId = GetTrackerManagerGui().GetSensorId();

            if (!string.IsNullOrEmpty(lSensorId))
            {
                mpExpando.Text += " - " + lSensorId;
            }
        }

        public override void SetVisible()
        {
            // The tracker expando is hidden in the DetectFeaturesOnly and DetectModelOnly display
            // modes and shown in every other mode.
            bool lVisible = (GetDisplayMode() != DisplayMode.DetectFeaturesOnly);

            lVisible = lVisible && (GetDisplayMode() != DisplayMode.DetectModelOnly);
            mpExpando.Visible = lVisible;
            // Available is set to the same value as Visible.
            mpExpando.Available = lVisible;
        }
    }


    // ------------------- ScannerStatusExpandoUpdate ------------------------

    class ScannerStatusExpandoUpdate : VxRightSideControlUpdateBase
    {
        private Expando mpExpando;
        private UtilitiesGui.VxExpandoControl mpVxExpandoControl;
        private ValueType mpExpandoHeight;

        /// <summary>
        /// Keeps the expando control, puts this updater in its Tag and makes it visible; SetState
        /// later fills it with the scanner detection status.
        /// </summary>
        public ScannerStatusExpandoUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, Expando ppExpando, VxExpandoControl ppVxExpandoControl, ValueType ppExpandoHeight) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            this.mpExpando = ppExpando;
            this.mpVxExpandoControl = ppVxExpandoControl;
            this.mpExpandoHeight = ppExpandoHeight;

            mpVxExpandoControl.Tag = this;
            mpVxExpandoControl.Visible = true;
        }

        public override void SetVisible()
        {
            // The scanner status control is shown in every GUI state.
            bool lVisible =  true;
            _ShowControl(mpVxExpandoControl, lVisible);
        }

        public override void SetState()
        {
            // While no positioning GUI exists, nothing is changed and the control keeps its
            // previous State.
            if (GetConfigurationGuiForm().GetPositioningGui() != null)
            {
                mpVxExpandoControl.State = GetConfigurationGuiForm().GetPositioningGui().GetScannerDetectionStatusState();
                // In AcquisitionOnly process mode the State is still copied, but the status
                // control is not added, even when docked.
                if((GetConfigurationGuiForm().GetProcessMode() != ConfigurationGuiForm.ProcessMode.AcquisitionOnly)
                    && GetConfigurationGuiForm().GetPositioningGui().GetScannerDetectionStatusState() == StatusFormState.Docked)
                {
                    mpVxExpandoControl.AddControl(GetConfigurationGuiForm().GetPositioningGui().GetScannerDetectionStatusControl());
                }
            }
        }
    }


   
    // ---------------------- ScannerExpandoUpdate --------------------------

    class ScannerExpandoUpdate : VxRightSideControlUpdateBase
    {
        private Expando mpExpando;
        private ValueType mpExpandoHeight;

        /// <summary>
        /// Builds the scanner section with a single child, the scanner status expando control,
        /// using a boxed row height of 32.
        /// </summary>
        public ScannerExpandoUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, Expando ppExpando) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            mpExpando = ppExpando;

            ValueType lRowHeight = 32;

            mpExpandoHeight = lRowHeight;

            AddChild(new ScannerStatusExpandoUpdate(ppVxScanForm, ppVxRightSideControl, ppExpando, ppVxRightSideControl.mpScannerStatusExpandoControl, lRowHeight));
        }

        public override void SetState()
        {
            // The title is set only while the sensor parameters GUI exists; otherwise the previous
            // title stays. Type and id are joined by a single space, so type "TypeA" with id "42"
            // gives "TypeA 42".
            if (GetConfigurationGuiForm().GetSensorParametersGui() != null)
            {
                mpExpando.Text = GetConfigurationGuiForm().GetSensorType();

                if (GetConfigurationGuiForm().GetSensorParametersGui() != null)
                {
                    mpExpando.Text += " " + GetConfigurationGuiForm().GetSensorParametersGui().GetSensorId();
                }
            }
        }

        public override void SetEnabled()
        {
            // All three comparisons here test the AllEnabled state, so the expando is enabled
            // exactly when the state is AllEnabled.
            bool lEnabled = ( GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled     ||
                              GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled );

           lEnabled = lEnabled || ( GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled   );

            mpExpando.Enabled = lEnabled;
        }

        public override void SetVisible()
        {
            bool lVisible = (GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled
                                      || GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled);
            // The expando is visible only when the configuration requires a tracker to scan and
            // the state is AllEnabled.
            lVisible = GetConfigurationGuiForm().IsTrackerRequiredToScan() && (lVisible || GetGuiState() == ConfigurationGuiForm.GuiState.AllEnabled);

            mpExpando.Visible = lVisible;
            // Available is taken from the Visible property as read back from the expando, not from
            // lVisible directly.
            bool lAvailable = mpExpando.Visible;
            mpExpando.Available = lAvailable;

        }
    }



    // ------------------- ProbingStatusUpdate ------------------------

    class ProbingStatusUpdate : VxRightSideControlUpdateBase
    {
        private Expando mpExpando;
        private Label mpLabel;
        private BatteryLevelControl mpBatteryLevelControl;
        private ValueType mpExpandoHeight;
        

        /// <summary>
        /// Unlike most updaters here, no Tag is set. The status label and battery gauge are made
        /// visible once and stay so.
        /// </summary>
        public ProbingStatusUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, Expando ppExpando, Label ppLabel, BatteryLevelControl ppBatteryLevelControl, ValueType ppExpandoHeight) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            this.mpExpando = ppExpando;
            this.mpLabel = ppLabel;
            this.mpBatteryLevelControl = ppBatteryLevelControl;
            this.mpExpandoHeight = ppExpandoHeight;
            mpLabel.Visible = true;
            mpBatteryLevelControl.Visible = true;
        }

        public override void SetState()
        {
            // Prepare the message displayed
            string lMessage = GetTrackerManagerGui().GetProbingStatusString();

            // The message is measured in the label's font, so its width can be compared with the
            // label width to estimate wrapping.
            SizeF lMessageSizeF = Utilities.MeasureString(lMessage, mpLabel.Font);
            double lMessageWidth = lMessageSizeF.Width;

            // real number of line generated by the message
            int lLineCount = (int)(Math.Ceiling(lMessageWidth / (float)mpLabel.Width));

            // Adjust label height depending on the text label size
            // + 6 : Because the label do not begin at the right corner of the panel. We need to add the distance separating the panel from the label
            mpLabel.Height = (int)(((double)lMessageSizeF.Height) * (double)((float)lLineCount) + 6);

            // The text is assigned after the height, so the label already has its final size when
            // it shows the new message.
            mpLabel.Text = lMessage;

            // Set color of the label status
            mpLabel.BackColor = GetTrackerManagerGui().GetProbingStatusColor();

            // Text turns white only when the status colour matches this exact ARGB value. Color
            // equality also compares whether a colour is named, so a named colour with the same
            // ARGB would fall to the ControlText branch.
            if (mpLabel.BackColor == System.Drawing.Color.FromArgb(255, 192, 0, 0))
            {
                mpLabel.ForeColor = System.Drawing.Color.White;
            }
            else
            {
                mpLabel.ForeColor = System.Drawing.SystemColors.ControlText;
            }

            // Update the battery level
            mpBatteryLevelControl.BatteryLevel = GetTrackerManagerGui().GetBatteryLevel();
        }
    }



    
    // ---------------------- ProbesDataGridViewUpdate --------------------------

    class ProbesDataGridViewUpdate : VxRightSideControlUpdateBase
    {
        /// <summary>
        /// Grid showing one row per probe tip: an image cell for the tip's bend and calibration
        /// flags, and a text cell with its name and diameter.
        /// </summary>
        internal DataGridView mpProbesDataGridView;
        internal ValueType mpGroupBoxHeight;

        public ProbesDataGridViewUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, DataGridView ppDataGridView, ValueType ppGroupBoxHeight) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            mpProbesDataGridView = ppDataGridView;
            mpGroupBoxHeight = ppGroupBoxHeight;

            mpProbesDataGridView.Tag = this;

            // The image column gets an empty header, and the name column gets a localized, centred
            // header.
            mpVxRightSideControl.mpTipsBendedColumn.HeaderText = "";
            mpVxRightSideControl.mpTipNameColumn.HeaderText = GetResourceManager().GetString("VxRightSideControlTipNameColumn");
            mpVxRightSideControl.mpTipNameColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        public override void SetState()
        {
            // An edit flag skips exactly one refresh: the flag is cleared and the grid is left
            // untouched until the next call.
            if (mCurrentlyEditing)
            {
                mCurrentlyEditing = false;
            }
            else
            {
                mCurrentlyUpdating = true;

                // Holds the index of the first selected row, or -1 when no row is selected, taken
                // before the rows are cleared.
                int lRowSelectedCount = mpProbesDataGridView.Rows.GetFirstRow(DataGridViewElementStates.Selected);

                // Rows are rebuilt from the manager's tips on each refresh, one
                // AddTipsRowInDataGridView call per tip index.
                mpProbesDataGridView.Rows.Clear();

                if (GetTrackerManagerGui() != null)
                {
                    for (int i = 0; i < GetTrackerManagerGui().GetTipCount(); ++i)
                    {
                        AddTipsRowInDataGridView(GetTrackerManagerGui().GetTipInfo(i));
                    }
                }

                // The selection is restored by position, not by tip. For example, if row 2 was
                // selected and 5 tips remain, row 2 is reselected; if only 2 tips remain, the
                // selection is cleared.
                if (lRowSelectedCount >= 0 && lRowSelectedCount < GetTrackerManagerGui().GetTipCount())
                {
                    mpProbesDataGridView.Rows[lRowSelectedCount].Selected = true;
                }
                else
                {
                    mpProbesDataGridView.ClearSelection();
                }

                // Ensure the current used tip is visible to the user
                int lTipIndex = GetTrackerManagerGui().GetActiveTipIndex();
                // The grid scrolls only for an active index from 1 up to count - 1 whose row is
                // not already displayed, and that row becomes the first one shown.
                if (lTipIndex > 0 && lTipIndex < GetTrackerManagerGui().GetTipCount() && !mpProbesDataGridView.Rows[lTipIndex].Displayed)
                {
                    mpProbesDataGridView.FirstDisplayedScrollingRowIndex = lTipIndex;
                }

                // The flag is cleared only on this branch; the edit branch never sets it.
                mCurrentlyUpdating = false;
            }
        }

        /// <summary>
        /// Builds one grid row from a tip's info; a null info adds no row.
        /// </summary>
        public void AddTipsRowInDataGridView(TipInfo ppInfo)
        {
            if (ppInfo != null)
            {
                //First Cell Image and spec
                DataGridViewImageCell lpDataGridViewImageCell = new DataGridViewImageCell();

                //First Cell
                if (ppInfo.mIsTipBended)
                {
                    // The image list index comes from the two flags: bent and calibrated uses 2,
                    // bent and uncalibrated uses 3, straight and calibrated uses 0, straight and
                    // uncalibrated uses 1.
                    if (ppInfo.mIsTipCalibrated)
                    {

                        lpDataGridViewImageCell.Value = GetTrackerManagerGui().GetTipImageList().Images[2];
                    }
                    else
                    {
                        lpDataGridViewImageCell.Value = GetTrackerManagerGui().GetTipImageList().Images[3];
                    }
                }
                else
                {
                    if (ppInfo.mIsTipCalibrated)
                    {
                        lpDataGridViewImageCell.Value = GetTrackerManagerGui().GetTipImageList().Images[0];
                    }
                    else
                    {
                        lpDataGridViewImageCell.Value = GetTrackerManagerGui().GetTipImageList().Images[1];
                    }
                }

                //Seconnd Cell
                System.Windows.Forms.DataGridViewTextBoxCell lpDataGridViewTextBoxCell2 = new System.Windows.Forms.DataGridViewTextBoxCell();

                // The diameter is stored in millimetres and converted to the current length unit
                // before display.
                double lDiameter = UnitsManager.MillimeterToLengthUnit(Convert.ToDouble(ppInfo.mTipDiameter));

                // The text reads as name, " - ", the diameter in the small length format, a space,
                // and the unit symbol.
                lpDataGridViewTextBoxCell2.Value = ppInfo.mpTipName + " - " + lDiameter.ToString(UnitsManager.LengthUnitSmallFormat()) + " " + UnitsManager.LengthUnitSymbol();

                
                // Create the row
                DataGridViewRow lpDataGridViewRow = new DataGridViewRow();
                // Cells are added image first and text second, one per grid column in that order.
                lpDataGridViewRow.Cells.Add(lpDataGridViewImageCell);
                lpDataGridViewRow.Cells.Add(lpDataGridViewTextBoxCell2);

                // Add the row, unselected (once in the grid: Mono refuses to select a row outside one)
                int lTipIndex = mpProbesDataGridView.Rows.Add(lpDataGridViewRow);
                mpProbesDataGridView.Rows[lTipIndex].Selected = false;

                // Display the current used tip as bold
                if (GetTrackerManagerGui().GetActiveTipIndex() == lTipIndex)
                {
                    // The bold style is chosen by comparing the new row index with the active tip
                    // index. This holds while each tip adds exactly one row, in tip order.
                    mpProbesDataGridView.Rows[lTipIndex].DefaultCellStyle = mpVxRightSideControl.mpBoldStyle;
                }
            }
        }
    }

   


    // -------------------- ProbesDataGridViewMenuUpdate ------------------

    class ProbesDataGridViewMenuUpdate : VxRightSideControlUpdateBase
    {
        /// <summary>
        /// Context menu items for the tip grid: select, add, remove and calibrate.
        /// </summary>
        private ToolStripMenuItem mpSelectMenu;
        private ToolStripMenuItem mpAddMenu;
        private ToolStripMenuItem mpRemoveMenu;
        private ToolStripMenuItem mpCalibrationMenu;

        /// <summary>
        /// All four items get this updater as their Tag and are made visible; only their enabled
        /// state changes afterwards.
        /// </summary>
        public ProbesDataGridViewMenuUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, ToolStripMenuItem ppSelectMenu, ToolStripMenuItem ppAddMenu, ToolStripMenuItem ppRemoveMenu, ToolStripMenuItem ppCalibrationMenu):
            base(ppVxScanForm, ppVxRightSideControl)
        {
            mpSelectMenu = ppSelectMenu;
            mpAddMenu = ppAddMenu;
            mpRemoveMenu = ppRemoveMenu;
            mpCalibrationMenu = ppCalibrationMenu;

            mpSelectMenu.Tag = this;
            mpSelectMenu.Visible = true;

            mpAddMenu.Tag = this;
            mpAddMenu.Visible = true;

            mpRemoveMenu.Tag = this;
            mpRemoveMenu.Visible = true;

            mpCalibrationMenu.Tag = this;
            mpCalibrationMenu.Visible = true;
        }

        /// <summary>
        /// Every item needs an available probing manager. Select, Add and Remove also need probe
        /// calibration not to have started, while Calibrate first checks that calibration is
        /// possible and then that it has not started.
        /// </summary>
        public override void SetEnabled()
        {
            // Select Tip menu
            bool lEnabled = GetTrackerManagerGui().IsProbingManagerAvailable();
            lEnabled = lEnabled && (!mpVxScanForm.GetTrackerManagerGui().IsProbeCalibrationStarted());
            lEnabled = lEnabled && (mpVxRightSideControl.mpProbesDataGridView.RowCount > 0);
            // Select also needs at least one grid row, a selected row, and the right-side
            // control's mCellMouseUpBefore flag.
            lEnabled = mpVxRightSideControl.mCellMouseUpBefore && lEnabled && (mpVxRightSideControl.mpProbesDataGridView.SelectedRows.Count > 0);
            mpSelectMenu.Enabled = lEnabled;

            // Add Tip menu
            lEnabled = GetTrackerManagerGui().IsProbingManagerAvailable();
            lEnabled = lEnabled && (!mpVxScanForm.GetTrackerManagerGui().IsProbeCalibrationStarted());
            // Add needs only the common conditions, so it stays usable on an empty grid.
            mpAddMenu.Enabled = lEnabled;

            // Remove Tip menu
            lEnabled = GetTrackerManagerGui().IsProbingManagerAvailable();
            lEnabled = lEnabled && (!mpVxScanForm.GetTrackerManagerGui().IsProbeCalibrationStarted());
            // Remove counts tips through the manager rather than grid rows, and like Select it
            // needs mCellMouseUpBefore and a selected row.
            lEnabled = lEnabled && (GetTrackerManagerGui().GetTipCount() > 0);
            lEnabled = mpVxRightSideControl.mCellMouseUpBefore && lEnabled && (mpVxRightSideControl.mpProbesDataGridView.SelectedRows.Count > 0);
            mpRemoveMenu.Enabled = lEnabled;

            // Calibrate Tip menu
            lEnabled = GetTrackerManagerGui().IsProbingManagerAvailable();
            // Calibrate needs the manager to report calibration as possible, plus a grid row and a
            // selected row, but does not check mCellMouseUpBefore.
            lEnabled = lEnabled && GetTrackerManagerGui().IsProbeCalibrationPossible();
            lEnabled = lEnabled && (!mpVxScanForm.GetTrackerManagerGui().IsProbeCalibrationStarted());
            lEnabled = lEnabled && (mpVxRightSideControl.mpProbesDataGridView.RowCount > 0);
            lEnabled = lEnabled && (mpVxRightSideControl.mpProbesDataGridView.SelectedRows.Count > 0);
            mpCalibrationMenu.Enabled = lEnabled;
        }
    }


    // ------------------------- ProbesGroupBoxUpdate -----------------------------

    class ProbesGroupBoxUpdate : VxRightSideControlUpdateBase
    {
        private Expando mpExpando;
        private GroupBox mpGroupBox;
        private ValueType mpExpandoHeight;
        private ValueType mpGroupBoxHeight;

        /// <summary>
        /// Owns the tip grid and its menu. It passes a boxed group box height of 16 to the grid and
        /// makes the group box visible.
        /// </summary>
        public ProbesGroupBoxUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, Expando ppExpando, GroupBox ppGroupBox, ValueType ppExpandoHeight) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            this.mpExpando = ppExpando;
            this.mpGroupBox = ppGroupBox;
            this.mpExpandoHeight = ppExpandoHeight;
            

            mpGroupBoxHeight = 16;

            mpGroupBox.Tag = this;
            mpGroupBox.Visible = true;


            // Add children instantiation (Order is important as some may rely on other)

            ProbesDataGridViewUpdate mpDataGridViewUpdate = new ProbesDataGridViewUpdate(ppVxScanForm, ppVxRightSideControl, ppVxRightSideControl.mpProbesDataGridView, mpGroupBoxHeight);
            AddChild(mpDataGridViewUpdate);
            ProbesDataGridViewMenuUpdate mpDataGridView_Menu_Update = new ProbesDataGridViewMenuUpdate(ppVxScanForm, ppVxRightSideControl, ppVxRightSideControl.mpSelectProbeToolStripMenuItem, ppVxRightSideControl.mpAddProbeToolStripMenuItem, ppVxRightSideControl.mpRemoveProbeToolStripMenuItem, ppVxRightSideControl.mpCalibrateProbeToolStripMenuItem);
            AddChild(mpDataGridView_Menu_Update);
        }

        /// <summary>
        /// Does nothing, so the group box keeps the Visible = true set in the constructor unless
        /// other code changes it.
        /// </summary>
        public override void SetVisible()
        {
        }
    }

    // ---------------------- ProbePositionExpandoUpdate --------------------------

    class ProbePositionExpandoUpdate : VxRightSideControlUpdateBase
    {
        private Expando mpExpando;
        private UtilitiesGui.VxExpandoControl mpVxExpandoControl;
        private ValueType mpExpandoHeight;

        /// <summary>
        /// Keeps the expando control, puts this updater in its Tag and makes it visible; SetState
        /// later fills it with the probe position control.
        /// </summary>
        public ProbePositionExpandoUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, Expando ppExpando, VxExpandoControl ppVxExpandoControl, ValueType ppExpandoHeight) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            this.mpExpando = ppExpando;
            this.mpVxExpandoControl = ppVxExpandoControl;
            this.mpExpandoHeight = ppExpandoHeight;

            mpVxExpandoControl.Tag = this;
            mpVxExpandoControl.Visible = true;
        }

        public override void SetVisible()
        {
            // Visible in the Probing and ProbeCalibration states, or in TrackerCalibration once
            // probing has started, and only while probing is ready. For example,
            // TrackerCalibration without started probing hides it.
            bool lVisible =  (GetGuiState() == ConfigurationGuiForm.GuiState.Probing) || (GetGuiState() == ConfigurationGuiForm.GuiState.ProbeCalibration);
            lVisible = lVisible || (GetGuiState() == ConfigurationGuiForm.GuiState.TrackerCalibration && GetTrackerManagerGui().IsProbingStarted());
            lVisible = GetTrackerManagerGui().IsProbingReady() && lVisible;

            _ShowControl(mpVxExpandoControl, lVisible);
        }

        public override void SetState()
        {
            // The title is rebuilt on every refresh from the localized label and the current
            // length unit symbol, so a unit change shows up on the next SetState.
            this.mpVxExpandoControl.TitleText = this.GetResourceManager().GetString("mpProbingExpandoProbePositionGroupBoxText") + " - " + UnitsManager.LengthUnitSymbol();
            // The docking state is copied each time, and the probe position control is added only
            // when that state is Docked.
            mpVxExpandoControl.State = GetTrackerManagerGui().GetProbePositionState();
            if (GetTrackerManagerGui().GetProbePositionState() == StatusFormState.Docked)
            {
                mpVxExpandoControl.AddControl(GetTrackerManagerGui().GetProbePositionControl());
            }
        }
    }


    // ------------------- ProbeDetectionStatusExpandoUpdate ------------------------

    class ProbeDetectionStatusExpandoUpdate : VxRightSideControlUpdateBase
    {
        private Expando mpExpando;
        private UtilitiesGui.VxExpandoControl mpVxExpandoControl;
        private ValueType mpExpandoHeight;

        /// <summary>
        /// Keeps the expando control, puts this updater in its Tag and makes it visible; SetState
        /// later fills it with the probe detection status.
        /// </summary>
        public ProbeDetectionStatusExpandoUpdate(VxScanForm ppVxScanForm, VxRightSideControl ppVxRightSideControl, Expando ppExpando, VxExpandoControl ppVxExpandoControl, ValueType ppExpandoHeight) :
            base(ppVxScanForm, ppVxRightSideControl)
        {
            this.mpExpando = ppExpando;
            this.mpVxExpandoControl = ppVxExpandoControl;
            this.mpExpandoHeight = ppExpandoHeight;

            mpVxExpandoControl.Tag = this;
            mpVxExpandoControl.Visible = true;
        }

        public override void SetVisible()
        {
            // Uses the same visibility rule as the probe position expando, so the two appear and
            // disappear together.
            bool lVisible = (GetGuiState() == ConfigurationGuiForm.GuiState.Probing) || (GetGuiState() == ConfigurationGuiForm.GuiState.ProbeCalibration);
            lVisible = lVisible || (GetGuiState() == ConfigurationGuiForm.GuiState.TrackerCalibration && GetTrackerManagerGui().IsProbingStarted());
            lVisible = GetTrackerManagerGui().IsProbingReady() && lVisible;

            _ShowControl(mpVxExpandoControl, lVisible);
        }

        public override void SetState()
        {
            // The docking state is copied each time, and the probe detection status control is
            // added only when that state is Docked.
            mpVxExpandoControl.State = GetTrackerManagerGui().GetProbeDetectionStatusState();
            if (GetTrackerManagerGui().GetProbeDetectionStatusState() == StatusFormState.Docked)
            {
                mpVxExpandoControl.AddControl(GetTrackerManagerGui().GetProbeDetectionStatusControl());
            }
        }
    }
}
