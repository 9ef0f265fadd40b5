/*
 * Shows the reference crosses and scale bars of an AiconParameters structure that lives outside
 * managed memory and is reached only through a raw pointer. The host hands over the pointer with
 * AttachParameters and then calls UpdateInterface. That call rebuilds the reference cross combo
 * box and the scale bar list view from the structure, and fills each detail pane with the first
 * entry or clears it when the list is empty. The mInUpdate flag is shared by the rebuild methods
 * and the selection handlers: it is raised while a list is refilled so the handlers ignore the
 * selection changes that refilling causes, and the detail pane is then refreshed by an explicit
 * call. Four public events let the host react to save, reset, apply and cancel requests, each
 * fired through its own Raise method. Layout, texts and images of the child controls come from the
 * control's resources in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ProcessGui;
//******************************************************************************
namespace PositioningHandyScanGui
{
    /// <summary>
    /// Control the Aicon parameters
    /// </summary>
    public partial class AiconParametersControl : UserControl
    {
        #region Member data
        /// <summary>
        /// Aicon parameters from processing DLL
        /// </summary>
        private unsafe AiconParameters* mpParameters;
        /// <summary>
        /// Temporary parameters
        /// </summary>
        private unsafe AiconParameters* mpShadowParameters;
        /// <summary>
        /// Flag to enable/disable pop ups
        /// </summary>
        private bool mShowPopUps = false;

        /// <summary>
        /// Flag indicating if Aicon parameters have been changed
        /// </summary>
        private bool mParametersChanged;
        /// <summary>
        /// Indicates if Aicon parameters have been saved
        /// </summary>
        private bool mParametersSaved;
        /// <summary>
        /// Manages the UI update
        /// </summary>
        private bool mInUpdate;

        /// <summary>
        /// Indicate if mouse is over scale bar list view
        /// </summary>
        private bool mMouseOverScaleBarListView;
        /// <summary>
        /// Displayed reference cross info index
        /// </summary>
        private int mDisplayedReferenceCrossInfoIndex;
        /// <summary>
        /// Displayed scale bar info index
        /// </summary>
        private int mDisplayedScaleBarInfoIndex;

        /// <summary>
        /// Used for localization
        /// </summary>
        private System.Resources.ResourceManager mpResourceManager;
        #endregion

        #region Controls data
        /// <summary>
        /// Group holding the scale bar list, its add, edit, remove and import buttons, and the
        /// scale bar detail group.
        /// </summary>
        private System.Windows.Forms.GroupBox mpScaleBarGroupBox;
        private System.Windows.Forms.Button mpImportScaleBarButton;
        /// <summary>
        /// Check box list of scale bars with single selection; item i stands for scale bar i of the
        /// parameters, and its check mark mirrors that bar's active flag.
        /// </summary>
        private System.Windows.Forms.ListView mpScaleBarViewList;
        private System.Windows.Forms.GroupBox mpScaleBarInfoGroupeBox;
        private System.Windows.Forms.Button mpCancelScaleBarButton;
        private System.Windows.Forms.Button mpFinishScaleBarButton;
        private System.Windows.Forms.Label mpUnitLabel;
        /// <summary>
        /// Read-only boxes showing the selected scale bar's two targets and its distance; the two
        /// target boxes share an integer key filter and the distance box has its own, both wired in
        /// InitializeComponent.
        /// </summary>
        private System.Windows.Forms.TextBox mpTarget2TextBox;
        private System.Windows.Forms.TextBox mpDistanceTextBox;
        private System.Windows.Forms.TextBox mpTarget1TextBox;
        private System.Windows.Forms.Label mpDistanceLabel;
        private System.Windows.Forms.Label mpTarget2Label;
        private System.Windows.Forms.Label mpTarget1Label;
        private System.Windows.Forms.PictureBox mpScallBarPictureBox;
        private System.Windows.Forms.Label mpScaleBarNameLabel;
        private System.Windows.Forms.TextBox mpScaleBarNameTextBox;
        private System.Windows.Forms.Button mpEditScaleBarButton;
        private System.Windows.Forms.Button mpRemoveScaleBarButton;
        private System.Windows.Forms.Button mpAddScaleBarButton;
        private System.Windows.Forms.Label mpSelectScaleBarLabel;
        /// <summary>
        /// Group holding the reference cross combo, its buttons, and the detail group with the name
        /// box and the five target controls.
        /// </summary>
        private System.Windows.Forms.GroupBox mpReferenceCrossGroupBox;
        private System.Windows.Forms.Button mpImportReferenceCrossButton;
        private System.Windows.Forms.GroupBox mpReferenceCrossInfoGroupeBox;
        private System.Windows.Forms.Button mpCancelReferenceCrossButton;
        private System.Windows.Forms.Button mpFinishReferenceCrossButton;
        /// <summary>
        /// The five target controls are always addressed in the order 1 to 5 through array
        /// literals, so target slot i of a reference cross maps to the control numbered i plus one.
        /// </summary>
        private ProcessGui.ZentenoPointControl mpTarget5Control;
        private ProcessGui.ZentenoPointControl mpTarget4Control;
        private ProcessGui.ZentenoPointControl mpTarget3Control;
        private ProcessGui.ZentenoPointControl mpTarget2Control;
        private ProcessGui.ZentenoPointControl mpTarget1Control;
        private System.Windows.Forms.Label mpReferenceCrossNameLabel;
        private System.Windows.Forms.TextBox mpReferenceCrossNameTextBox;
        private System.Windows.Forms.PictureBox mpReferenceCrossPictureBox;
        private System.Windows.Forms.Button mpEditReferenceCrossButton;
        private System.Windows.Forms.Button mpRemoveReferenceCrossButton;
        private System.Windows.Forms.Button mpAddReferenceCrossButton;
        /// <summary>
        /// Lists reference cross names; item i stands for the cross returned by
        /// GetReferenceCross(i), so its SelectedIndex doubles as the cross index.
        /// </summary>
        private System.Windows.Forms.ComboBox mpReferenceCrossComboBox;
        private System.Windows.Forms.Label mpSelectReferenceCrossLabel;
        /// <summary>
        /// Bottom-row buttons for applying, resetting, cancelling and saving the whole parameter
        /// set; each Click is wired to its handler in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Button mpApplyParametersButton;
        private System.Windows.Forms.Button mpResetParametersButton;
        private System.Windows.Forms.Button mpCancelParametersButton;
        private System.Windows.Forms.Button mpSaveParametersButton;
        /// <summary>
        /// Required designer variable
        /// </summary>
        private System.ComponentModel.Container components;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public AiconParametersControl()
        {
            // Creates every child control, applies the localized resources and wires the event
            // handlers; the update methods touch these fields, so none of them may run before this
            // call.
            InitializeComponent();
        }
        //******************************************************************************
        #region Events
        /// <summary>
        /// Save Aicon button was pressed
        /// </summary>
        public event SaveAiconParametersRequestedDelegate SaveAiconParametersRequested;

        /// <summary>
        /// Define delegate
        /// </summary>
        public delegate void SaveAiconParametersRequestedDelegate();

        /// <summary>
        /// Required when dealing with events
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaiseSaveAiconParametersRequested()
        {
            // An event with no subscribers holds null, so invoking it without this check would
            // throw a NullReferenceException.
            if (this.SaveAiconParametersRequested != null)
            {
                // Subscribers run synchronously on the calling thread, in the order they
                // subscribed, before this method returns.
                this.SaveAiconParametersRequested();
            }
        }
        //******************************************************************************
        /// <summary>
        /// Reset Aicon parameters to default values requested
        /// </summary>
        public event ResetAiconParametersRequestedDelegate ResetAiconParametersRequested;

        /// <summary>
        /// Define delegate
        /// </summary>
        public delegate void ResetAiconParametersRequestedDelegate();

        /// <summary>
        /// Required when dealing with events
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaiseResetAiconParametersRequested()
        {
            // Same null guard as the save event: with no handler attached, the reset request is
            // dropped without effect.
            if (this.ResetAiconParametersRequested != null)
            {
                // Nothing in this method refreshes the display after the handler returns; a host
                // that changes the parameters must call UpdateInterface again to show the new
                // values.
                this.ResetAiconParametersRequested();
            }
        }
        //******************************************************************************
        /// <summary>
        /// Apply Aicon parameters requested
        /// </summary>
        public event ApplyAiconParametersRequestedDelegate ApplyAiconParametersRequested;

        /// <summary>
        /// Define delegate
        /// </summary>
        public delegate void ApplyAiconParametersRequestedDelegate();

        /// <summary>
        /// Required when dealing with events
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaiseApplyAiconParametersRequested()
        {
            // Skipped when no handler is attached, so raising the apply request does nothing when
            // the control is used without a host listening.
            if (this.ApplyAiconParametersRequested != null)
            {
                // Handlers run one after another; an exception thrown by one stops the remaining
                // ones and propagates to whoever raised the event.
                this.ApplyAiconParametersRequested();
            }
        }
        //******************************************************************************
        /// <summary>
        /// Cancel button was pressed
        /// </summary>
        public event CancelAiconParametersRequestedDelegate CancelAiconParametersRequested;

        /// <summary>
        /// Define delegate
        /// </summary>
        public delegate void CancelAiconParametersRequestedDelegate();

        /// <summary>
        /// Required when dealing with events
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
        protected void RaiseCancelAiconParametersRequested()
        {
            // Same null guard as for the other three events.
            if (this.CancelAiconParametersRequested != null)
            {
                // Invokes every attached cancel handler synchronously, with no arguments.
                this.CancelAiconParametersRequested();
            }
        }
        #endregion
        //******************************************************************************
        #region Methods
        /// <summary>
        /// Attach the member parameters to the parameters instance
        /// </summary>
        /// <param name="ppParameters">Pointer to the parameters</param>
        public unsafe void AttachParameters(AiconParameters* ppParameters)
        {
            // Only the address is stored: the control neither copies nor frees the structure, so
            // the memory must stay valid and at the same address for as long as this control may
            // read it. A later UpdateInterface shows whatever the structure holds at that moment.
            mpParameters = ppParameters;
        }
        //******************************************************************************
        /// <summary>
        /// Enable pop up display
        /// </summary>
        public void EnablePopUps()
        {
        }
        //******************************************************************************
        /// <summary>
        /// Disable pop up display
        /// </summary>
        public void DisablePopUps()
        {
        }
        //******************************************************************************
        /// <summary>
        /// Set the gui status
        /// </summary>
        public void UpdateStatus(string ppStatus)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Update the interface components
        /// </summary>
        public void UpdateInterface()
        {
            // Both rebuilds pass true so the combo and list selection handlers stay quiet while
            // items are replaced, and each then refreshes its own detail pane explicitly.
            // mpParameters must have been attached before this call, because both methods
            // dereference it.
            UpdateReferenceCrossCombo(true);
            // Runs independently of the cross rebuild above; it refills the scale bar list and
            // shows the first bar, selecting it in the list.
            UpdateScaleBarListView(true);
        }
        //******************************************************************************
        /// <summary>
        /// Update the parameters
        /// </summary>
        public void UpdateParameters()
        {
        }
        //******************************************************************************
        /// <summary>
        /// Reset results
        /// </summary>
        public void ResetResults()
        {
        }
        //******************************************************************************
        /// <summary>
        /// Update results
        /// </summary>
        public void UpdateResults()
        {
        }
        //******************************************************************************
        /// <summary>
        /// Cancel reference cross edition
        /// </summary>
        public void CancelReferenceCrossEdition()
        {
        }
        //******************************************************************************
        /// <summary>
        /// Cancel scale bar edition
        /// </summary>
        public void CancelScaleBarEdition()
        {
        }
        //******************************************************************************
        /// <summary>
        /// Check if Aicon parameters have changed
        /// </summary>
        /// <returns>True if parameters have changed</returns>
        public bool IsParametersChanged()
        {
            return (false);
        }
        //******************************************************************************
        /// <summary>
        /// Check if parameters have been saved
        /// </summary>
        /// <returns>True if saved</returns>
        public bool IsParametersSaved()
        {
            return (false);
        }
        //******************************************************************************
        /// <summary>
        /// Apply Aicon parameters
        /// </summary>
        /// <param name="pXMLSaved">Flag indicating if parameters are saved</param>
        public void ApplyAiconParameters(bool pXMLSaved)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Cancel Aicon parameters
        /// </summary>
        /// <param name="pXMLSaved">Flag indicating if Parameters are saved</param>
        public void CancelAiconParameters(bool pXMLSaved)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Import a reference cross with its targets from an xml file into Aicon parameters
        /// </summary>
        /// <param name="lpFileName">Filename</param>
        /// <param name="prParameters">Parameters instance</param>
        public static unsafe void ImportReferenceCross(string lpFileName, AiconParameters* prParameters)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Import a reference cross with its targets from an xml file into Aicon parameters
        /// </summary>
        /// <param name="lpFileName">Filename</param>
        /// <param name="ppParameters">Parameters instance</param>
        public static unsafe void ImportReferenceCross(string lpFileName, void* ppParameters)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Import scale bars from an xml file into Aicon parameters
        /// </summary>
        /// <param name="lpFileName">Filename</param>
        /// <param name="prParameters">Parameters instance</param>
        public static unsafe void ImportScaleBars(string lpFileName, AiconParameters* prParameters)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Import scale bars from an xml file into Aicon parameters
        /// </summary>
        /// <param name="lpFileName">Filename</param>
        /// <param name="ppParameters">Parameters instance</param>
        public static unsafe void ImportScaleBars(string lpFileName, void* ppParameters)
        {
        }
        #endregion
        //******************************************************************************
        #region Internal methods
        /// <summary>
        /// Initialize interface localization
        /// </summary>
        private void InitializeLocalization()
        {
        }
        //******************************************************************************
        /// <summary>
        /// Update interface components
        /// </summary>
        private void UpdateControls()
        {
        }
        //******************************************************************************
        /// <summary>
        /// Update parameters information
        /// </summary>
        private void UpdateParametersInfo()
        {
        }
        //******************************************************************************
        /// <summary>
        /// Update reference cross combo
        /// </summary>
        /// <param name="pSetInUpdate">Flag set in update</param>
        private void UpdateReferenceCrossCombo(bool pSetInUpdate)
        {
            // Remember the caller's flag so it can be restored afterwards; a nested call must not
            // lower a flag that an outer update raised.
            bool lInUpdate = mInUpdate;
            // The OR keeps an outer raise in place. Example: outer false with pSetInUpdate true
            // gives true during the rebuild and false again after it, while outer true with
            // pSetInUpdate false stays true throughout.
            mInUpdate = mInUpdate || pSetInUpdate;
            // Clearing drops the current selection and can raise SelectedIndexChanged; the raised
            // flag makes the handler ignore it.
            mpReferenceCrossComboBox.Items.Clear();
            unsafe
            {
                // The count is read from the structure on every pass, and index i is kept
                // identical to the combo item index, which the selection handler relies on.
                for (int i = 0; i < mpParameters->GetReferenceCrossCount(); i++)
                {
                    // Only the name goes into the combo; the targets are read again from the
                    // structure when the cross is displayed.
                    mpReferenceCrossComboBox.Items.Add(mpParameters->GetReferenceCross(i)->state.name);
                }
            }
            // Select the first cross when there is one, otherwise none. Example: three crosses
            // give 0 and an empty list gives -1. This assignment fires SelectedIndexChanged, which
            // is still suppressed here.
            mpReferenceCrossComboBox.SelectedIndex = mpReferenceCrossComboBox.Items.Count > 0 ? 0 : -1;
            // Restore the flag before the detail refresh, so it no longer reflects this rebuild.
            mInUpdate = lInUpdate;
            // Because the handler was suppressed, the details are refreshed here explicitly; -1
            // clears the pane.
            UpdateReferenceCrossInfo(mpReferenceCrossComboBox.SelectedIndex);
        }
        //******************************************************************************
        /// <summary>
        /// Update information about a reference cross
        /// </summary>
        /// <param name="pIndex">Reference cross index</param>
        private void UpdateReferenceCrossInfo(int pIndex)
        {
            // Stored before the range test, so -1 here records that no cross is shown.
            mDisplayedReferenceCrossInfoIndex = pIndex;
            // Any negative index, such as the combo reports with no selection, clears the name and
            // all five targets instead of reading the structure.
            if (pIndex < 0)
            {
                ClearReferenceCrossInfo();
                return;
            }
            unsafe
            {
                // No bounds check here: pIndex must be a valid cross index. This holds for the
                // combo index, because items are added one per cross in order.
                AiconParameters.ReferenceCrossInfo* lpInfo = mpParameters->GetReferenceCross(pIndex);
                mpReferenceCrossNameTextBox.Text = lpInfo->state.name;
                // Runs for all five target controls whatever the number of targets in the cross;
                // UpdateTargetInfo decides per slot between filling and resetting.
                for (int i = 0; i < 5; i++)
                {
                    UpdateTargetInfo(lpInfo, i);
                }
            }
        }
        //******************************************************************************
        /// <summary>
        /// Update information concerning a target
        /// </summary>
        /// <param name="ppInfo">Target information</param>
        /// <param name="pIndex">Target index</param>
        private unsafe void UpdateTargetInfo(AiconParameters.ReferenceCrossInfo* ppInfo, int pIndex)
        {
            // The cross's targets fill the five target controls in order; the ones it lacks show a new point.
            ProcessGui.ZentenoPointControl lpControl = new ProcessGui.ZentenoPointControl[] { mpTarget1Control, mpTarget2Control, mpTarget3Control, mpTarget4Control, mpTarget5Control }[pIndex];
            // pIndex must be 0 to 4, because the array literal above has five elements and any
            // other index throws IndexOutOfRangeException; the cross state is then read once and
            // indexed for the code and all three coordinates.
            AiconParameters.ReferenceCrossInfo.State lpInfo = ppInfo->state;
            // The length of codes sets how many targets the cross has, and x, y and z are read at
            // the same index. Example: with three codes, slots 0 to 2 fill controls 1 to 3, and
            // slots 3 and 4 take the else branch.
            if (pIndex < lpInfo.codes.Length)
            {
                // The point code is set on the control before its coordinates.
                lpControl.SetPointCode(lpInfo.codes[pIndex]);
                lpControl.SetXYZValue(lpInfo.x[pIndex], lpInfo.y[pIndex], lpInfo.z[pIndex]);
            }
            else
            {
                lpControl.ResetToNewPoint();
            }
        }
        //******************************************************************************
        /// <summary>
        /// Get information concerning reference cross
        /// </summary>
        /// <param name="pCount">Number of targets</param>
        /// <param name="ppCode">Target type codes</param>
        /// <param name="ppX">X coordinates</param>
        /// <param name="ppY">Y coordinates</param>
        /// <param name="ppZ">Z coordinates</param>
        private unsafe void GetTargetInfo(int pCount, uint* ppCode, double* ppX, double* ppY, double* ppZ)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Clear information about a reference cross
        /// </summary>
        private void ClearReferenceCrossInfo()
        {
            // An empty name and five reset target controls are what the pane shows when the combo
            // has no selection.
            mpReferenceCrossNameTextBox.Text = "";
            // Same five controls in the same order that UpdateTargetInfo uses, so a cleared pane
            // looks like a cross with no targets.
            foreach (ProcessGui.ZentenoPointControl lpControl in new ProcessGui.ZentenoPointControl[] { mpTarget1Control, mpTarget2Control, mpTarget3Control, mpTarget4Control, mpTarget5Control })
            {
                lpControl.ResetToNewPoint();
            }
        }
        //******************************************************************************
        /// <summary>
        /// Update scale bar list view
        /// </summary>
        /// <param name="pSetInUpdate">Flag set in update</param>
        private void UpdateScaleBarListView(bool pSetInUpdate)
        {
            // Same save, raise and restore pattern as the cross combo, so nested rebuilds keep an
            // outer update flag.
            bool lInUpdate = mInUpdate;
            mInUpdate = mInUpdate || pSetInUpdate;
            // Clearing removes the selection; with mInUpdate raised, the selection handler ignores
            // the resulting event.
            mpScaleBarViewList.Items.Clear();
            unsafe
            {
                // Bars are added in their stored order, so list item i is scale bar i;
                // UpdateScaleBarInfo indexes mpScaleBars with the list index on that basis.
                foreach (AiconParameters.ScaleBar lpScaleBar in mpParameters->state.mpScaleBars)
                {
                    // Items.Add returns the new item, whose check box is then set from the bar's
                    // active flag; this check change happens while mInUpdate is raised, so any
                    // ItemCheck it causes comes during the rebuild.
                    mpScaleBarViewList.Items.Add(lpScaleBar.name).Checked = lpScaleBar.active;
                }
            }
            // Restore the flag first, so the selection made below is handled like an ordinary one.
            mInUpdate = lInUpdate;
            // Shows and selects the first bar, or clears the pane for an empty list. If the list
            // raises SelectedIndexChanged for this selection, the handler sees mInUpdate lowered
            // and refreshes the same bar once more with pSelect false, and the chain ends there.
            UpdateScaleBarInfo(mpScaleBarViewList.Items.Count > 0 ? 0 : -1, true);
        }
        //******************************************************************************
        /// <summary>
        /// Update information about a scale bar
        /// </summary>
        /// <param name="pIndex">Index</param>
        /// <param name="pSelect">Select flag</param>
        private void UpdateScaleBarInfo(int pIndex, bool pSelect)
        {
            // Recorded before the range test; -1 marks that no bar is displayed.
            mDisplayedScaleBarInfoIndex = pIndex;
            // A negative index blanks the name, target and distance boxes instead of indexing the
            // list.
            if (pIndex < 0)
            {
                ClearScaleBarInfo();
                return;
            }
            unsafe
            {
                // pIndex must be below the number of scale bars; list indexes meet this because
                // the list holds one item per bar in the same order.
                AiconParameters.ScaleBar lpScaleBar = mpParameters->state.mpScaleBars[pIndex];
                mpScaleBarNameTextBox.Text = lpScaleBar.name;
                // The targets and the distance are shown with their default ToString formatting;
                // the boxes are read-only, so these lines only display values.
                mpTarget1TextBox.Text = lpScaleBar.target1.ToString();
                mpTarget2TextBox.Text = lpScaleBar.target2.ToString();
                mpDistanceTextBox.Text = lpScaleBar.distance.ToString();
            }
            // Only callers that start from code pass true. The list's own selection handler passes
            // false, because selecting the item again from there would raise the same event it is
            // handling.
            if (pSelect)
            {
                // MultiSelect is off, so this also deselects the previous item and highlights the
                // one whose details were just shown; HideSelection is off, so the highlight stays
                // visible without focus.
                mpScaleBarViewList.Items[pIndex].Selected = true;
            }
        }
        //******************************************************************************
        /// <summary>
        /// Clear information about scale bar
        /// </summary>
        private void ClearScaleBarInfo()
        {
            // Blanks the same four boxes that UpdateScaleBarInfo fills, so an empty list leaves no
            // stale values.
            mpScaleBarNameTextBox.Text = "";
            mpTarget1TextBox.Text = "";
            mpTarget2TextBox.Text = "";
            mpDistanceTextBox.Text = "";
        }
        //******************************************************************************
        /// <summary>
        /// Update the edit button
        /// </summary>
        private void UpdateRemoveScaleBarButton()
        {
        }
        #endregion
        //******************************************************************************
        #region Controls

        /// <summary>
        /// Event after reference cross location changed
        /// </summary>
        private void mpReferenceCrossComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignored while a rebuild is in progress; the rebuild refreshes the details itself
            // once it is done.
            if (!mInUpdate)
            {
                // The combo index is the cross index; -1, after the selection is removed, clears
                // the pane.
                UpdateReferenceCrossInfo(mpReferenceCrossComboBox.SelectedIndex);
            }
        }
        //******************************************************************************
        /// <summary>
        /// Event after the add reference cross button was pressed
        /// </summary>
        private void mpAddReferenceCrossButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the edit reference cross button was pressed
        /// </summary>
        private void mpEditReferenceCrossButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the import reference cross button was pressed
        /// </summary>
        private void mpImportReferenceCrossButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the remove reference cross button was pressed
        /// </summary>
        private void mpRemoveReferenceCrossButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the scale bar item check state was changed
        /// </summary>
        private void mpScaleBarViewList_ItemCheck(object sender, ItemCheckEventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after scale bar selection changed
        /// </summary>
        private void mpScaleBarViewList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A ListView raises SelectedIndexChanged both when the old item loses selection and
            // when the new one gains it. The count test skips the empty state in between, so the
            // pane keeps the last bar until the new one is shown.
            if (!mInUpdate && mpScaleBarViewList.SelectedIndices.Count > 0)
            {
                // With MultiSelect off there is at most one selected index. pSelect is false
                // because the item is already selected, so selecting it again here would only
                // repeat the event.
                UpdateScaleBarInfo(mpScaleBarViewList.SelectedIndices[0], false);
            }
        }
        //******************************************************************************
        /// <summary>
        /// Event after the scale bar list view is entered
        /// </summary>
        private void mpScaleBarViewList_MouseEnter(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the scale bar list view is left
        /// </summary>
        private void mpScaleBarViewList_MouseLeave(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the add scale bar button was pressed
        /// </summary>
        private void mpAddScaleBarButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the edit scale bar button was pressed
        /// </summary>
        private void mpEditScaleBarButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the import scale bar button was pressed
        /// </summary>
        private void mpImportScaleBarButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the remove scale bar button was pressed
        /// </summary>
        private void mpRemoveScaleBarButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the finish reference cross button was pressed
        /// </summary>
        private void mpFinishReferenceCrossButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the cancel reference cross button was pressed
        /// </summary>
        private void mpCancelReferenceCrossButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the finish scale bar button was pressed
        /// </summary>
        private void mpFinishScaleBarButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Event after the cancel scale bar button was pressed
        /// </summary>
        private void mpCancelScaleBarButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Save parameters Clicked
        /// </summary>
        private void mpSaveParametersButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Reset parameters Clicked
        /// </summary>
        private void mpResetParametersButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Apply parameters Clicked
        /// </summary>
        private void mpApplyParametersButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Cancel parameters Clicked
        /// </summary>
        private void mpCancelParametersButton_Click(object sender, EventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Verify text boxes for legal double value
        /// </summary>
        private void mpDistanceTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        //******************************************************************************
        /// <summary>
        /// Verify text boxes for legal int value
        /// </summary>
        private void mpTextBox_Int_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion
        //******************************************************************************
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AiconParametersControl));
            this.mpScaleBarGroupBox = new System.Windows.Forms.GroupBox();
            this.mpImportScaleBarButton = new System.Windows.Forms.Button();
            this.mpScaleBarViewList = new System.Windows.Forms.ListView();
            this.mpScaleBarInfoGroupeBox = new System.Windows.Forms.GroupBox();
            this.mpCancelScaleBarButton = new System.Windows.Forms.Button();
            this.mpFinishScaleBarButton = new System.Windows.Forms.Button();
            this.mpUnitLabel = new System.Windows.Forms.Label();
            this.mpTarget2TextBox = new System.Windows.Forms.TextBox();
            this.mpDistanceTextBox = new System.Windows.Forms.TextBox();
            this.mpTarget1TextBox = new System.Windows.Forms.TextBox();
            this.mpDistanceLabel = new System.Windows.Forms.Label();
            this.mpTarget2Label = new System.Windows.Forms.Label();
            this.mpTarget1Label = new System.Windows.Forms.Label();
            this.mpScallBarPictureBox = new System.Windows.Forms.PictureBox();
            this.mpScaleBarNameLabel = new System.Windows.Forms.Label();
            this.mpScaleBarNameTextBox = new System.Windows.Forms.TextBox();
            this.mpEditScaleBarButton = new System.Windows.Forms.Button();
            this.mpRemoveScaleBarButton = new System.Windows.Forms.Button();
            this.mpAddScaleBarButton = new System.Windows.Forms.Button();
            this.mpSelectScaleBarLabel = new System.Windows.Forms.Label();
            this.mpReferenceCrossGroupBox = new System.Windows.Forms.GroupBox();
            this.mpImportReferenceCrossButton = new System.Windows.Forms.Button();
            this.mpReferenceCrossInfoGroupeBox = new System.Windows.Forms.GroupBox();
            this.mpCancelReferenceCrossButton = new System.Windows.Forms.Button();
            this.mpFinishReferenceCrossButton = new System.Windows.Forms.Button();
            this.mpTarget5Control = new ProcessGui.ZentenoPointControl();
            this.mpTarget4Control = new ProcessGui.ZentenoPointControl();
            this.mpTarget3Control = new ProcessGui.ZentenoPointControl();
            this.mpTarget2Control = new ProcessGui.ZentenoPointControl();
            this.mpTarget1Control = new ProcessGui.ZentenoPointControl();
            this.mpReferenceCrossNameLabel = new System.Windows.Forms.Label();
            this.mpReferenceCrossNameTextBox = new System.Windows.Forms.TextBox();
            this.mpReferenceCrossPictureBox = new System.Windows.Forms.PictureBox();
            this.mpEditReferenceCrossButton = new System.Windows.Forms.Button();
            this.mpRemoveReferenceCrossButton = new System.Windows.Forms.Button();
            this.mpAddReferenceCrossButton = new System.Windows.Forms.Button();
            this.mpReferenceCrossComboBox = new System.Windows.Forms.ComboBox();
            this.mpSelectReferenceCrossLabel = new System.Windows.Forms.Label();
            this.mpApplyParametersButton = new System.Windows.Forms.Button();
            this.mpResetParametersButton = new System.Windows.Forms.Button();
            this.mpCancelParametersButton = new System.Windows.Forms.Button();
            this.mpSaveParametersButton = new System.Windows.Forms.Button();
            this.mpScaleBarGroupBox.SuspendLayout();
            this.mpScaleBarInfoGroupeBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpScallBarPictureBox)).BeginInit();
            this.mpReferenceCrossGroupBox.SuspendLayout();
            this.mpReferenceCrossInfoGroupeBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpReferenceCrossPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mpScaleBarGroupBox
            // 
            this.mpScaleBarGroupBox.Controls.Add(this.mpImportScaleBarButton);
            this.mpScaleBarGroupBox.Controls.Add(this.mpScaleBarViewList);
            this.mpScaleBarGroupBox.Controls.Add(this.mpScaleBarInfoGroupeBox);
            this.mpScaleBarGroupBox.Controls.Add(this.mpEditScaleBarButton);
            this.mpScaleBarGroupBox.Controls.Add(this.mpRemoveScaleBarButton);
            this.mpScaleBarGroupBox.Controls.Add(this.mpAddScaleBarButton);
            this.mpScaleBarGroupBox.Controls.Add(this.mpSelectScaleBarLabel);
            resources.ApplyResources(this.mpScaleBarGroupBox, "mpScaleBarGroupBox");
            this.mpScaleBarGroupBox.Name = "mpScaleBarGroupBox";
            this.mpScaleBarGroupBox.TabStop = false;
            // 
            // mpImportScaleBarButton
            // 
            resources.ApplyResources(this.mpImportScaleBarButton, "mpImportScaleBarButton");
            this.mpImportScaleBarButton.Name = "mpImportScaleBarButton";
            this.mpImportScaleBarButton.UseVisualStyleBackColor = true;
            this.mpImportScaleBarButton.Click += new System.EventHandler(this.mpImportScaleBarButton_Click);
            // 
            // mpScaleBarViewList
            // 
            this.mpScaleBarViewList.AutoArrange = false;
            this.mpScaleBarViewList.CausesValidation = false;
            this.mpScaleBarViewList.CheckBoxes = true;
            this.mpScaleBarViewList.FullRowSelect = true;
            this.mpScaleBarViewList.GridLines = true;
            this.mpScaleBarViewList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.mpScaleBarViewList.HideSelection = false;
            resources.ApplyResources(this.mpScaleBarViewList, "mpScaleBarViewList");
            this.mpScaleBarViewList.MultiSelect = false;
            this.mpScaleBarViewList.Name = "mpScaleBarViewList";
            this.mpScaleBarViewList.ShowGroups = false;
            this.mpScaleBarViewList.UseCompatibleStateImageBehavior = false;
            this.mpScaleBarViewList.View = System.Windows.Forms.View.List;
            this.mpScaleBarViewList.SelectedIndexChanged += new System.EventHandler(this.mpScaleBarViewList_SelectedIndexChanged);
            this.mpScaleBarViewList.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.mpScaleBarViewList_ItemCheck);
            this.mpScaleBarViewList.MouseEnter += new System.EventHandler(this.mpScaleBarViewList_MouseEnter);
            this.mpScaleBarViewList.MouseLeave += new System.EventHandler(this.mpScaleBarViewList_MouseLeave);
            // 
            // mpScaleBarInfoGroupeBox
            // 
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpCancelScaleBarButton);
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpFinishScaleBarButton);
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpUnitLabel);
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpTarget2TextBox);
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpDistanceTextBox);
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpTarget1TextBox);
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpDistanceLabel);
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpTarget2Label);
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpTarget1Label);
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpScallBarPictureBox);
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpScaleBarNameLabel);
            this.mpScaleBarInfoGroupeBox.Controls.Add(this.mpScaleBarNameTextBox);
            resources.ApplyResources(this.mpScaleBarInfoGroupeBox, "mpScaleBarInfoGroupeBox");
            this.mpScaleBarInfoGroupeBox.Name = "mpScaleBarInfoGroupeBox";
            this.mpScaleBarInfoGroupeBox.TabStop = false;
            // 
            // mpCancelScaleBarButton
            // 
            resources.ApplyResources(this.mpCancelScaleBarButton, "mpCancelScaleBarButton");
            this.mpCancelScaleBarButton.Name = "mpCancelScaleBarButton";
            this.mpCancelScaleBarButton.UseVisualStyleBackColor = true;
            this.mpCancelScaleBarButton.Click += new System.EventHandler(this.mpCancelScaleBarButton_Click);
            // 
            // mpFinishScaleBarButton
            // 
            resources.ApplyResources(this.mpFinishScaleBarButton, "mpFinishScaleBarButton");
            this.mpFinishScaleBarButton.Name = "mpFinishScaleBarButton";
            this.mpFinishScaleBarButton.UseVisualStyleBackColor = true;
            this.mpFinishScaleBarButton.Click += new System.EventHandler(this.mpFinishScaleBarButton_Click);
            // 
            // mpUnitLabel
            // 
            resources.ApplyResources(this.mpUnitLabel, "mpUnitLabel");
            this.mpUnitLabel.Name = "mpUnitLabel";
            // 
            // mpTarget2TextBox
            // 
            resources.ApplyResources(this.mpTarget2TextBox, "mpTarget2TextBox");
            this.mpTarget2TextBox.Name = "mpTarget2TextBox";
            this.mpTarget2TextBox.ReadOnly = true;
            this.mpTarget2TextBox.ShortcutsEnabled = false;
            this.mpTarget2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mpTextBox_Int_KeyPress);
            // 
            // mpDistanceTextBox
            // 
            resources.ApplyResources(this.mpDistanceTextBox, "mpDistanceTextBox");
            this.mpDistanceTextBox.Name = "mpDistanceTextBox";
            this.mpDistanceTextBox.ReadOnly = true;
            this.mpDistanceTextBox.ShortcutsEnabled = false;
            this.mpDistanceTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mpDistanceTextBox_KeyPress);
            // 
            // mpTarget1TextBox
            // 
            resources.ApplyResources(this.mpTarget1TextBox, "mpTarget1TextBox");
            this.mpTarget1TextBox.Name = "mpTarget1TextBox";
            this.mpTarget1TextBox.ReadOnly = true;
            this.mpTarget1TextBox.ShortcutsEnabled = false;
            this.mpTarget1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.mpTextBox_Int_KeyPress);
            // 
            // mpDistanceLabel
            // 
            resources.ApplyResources(this.mpDistanceLabel, "mpDistanceLabel");
            this.mpDistanceLabel.Name = "mpDistanceLabel";
            // 
            // mpTarget2Label
            // 
            resources.ApplyResources(this.mpTarget2Label, "mpTarget2Label");
            this.mpTarget2Label.Name = "mpTarget2Label";
            // 
            // mpTarget1Label
            // 
            resources.ApplyResources(this.mpTarget1Label, "mpTarget1Label");
            this.mpTarget1Label.Name = "mpTarget1Label";
            // 
            // mpScallBarPictureBox
            // 
            resources.ApplyResources(this.mpScallBarPictureBox, "mpScallBarPictureBox");
            this.mpScallBarPictureBox.Name = "mpScallBarPictureBox";
            this.mpScallBarPictureBox.TabStop = false;
            // 
            // mpScaleBarNameLabel
            // 
            resources.ApplyResources(this.mpScaleBarNameLabel, "mpScaleBarNameLabel");
            this.mpScaleBarNameLabel.Name = "mpScaleBarNameLabel";
            // 
            // mpScaleBarNameTextBox
            // 
            resources.ApplyResources(this.mpScaleBarNameTextBox, "mpScaleBarNameTextBox");
            this.mpScaleBarNameTextBox.Name = "mpScaleBarNameTextBox";
            this.mpScaleBarNameTextBox.ReadOnly = true;
            this.mpScaleBarNameTextBox.ShortcutsEnabled = false;
            // 
            // mpEditScaleBarButton
            // 
            resources.ApplyResources(this.mpEditScaleBarButton, "mpEditScaleBarButton");
            this.mpEditScaleBarButton.Name = "mpEditScaleBarButton";
            this.mpEditScaleBarButton.UseVisualStyleBackColor = true;
            this.mpEditScaleBarButton.Click += new System.EventHandler(this.mpEditScaleBarButton_Click);
            // 
            // mpRemoveScaleBarButton
            // 
            resources.ApplyResources(this.mpRemoveScaleBarButton, "mpRemoveScaleBarButton");
            this.mpRemoveScaleBarButton.Name = "mpRemoveScaleBarButton";
            this.mpRemoveScaleBarButton.UseVisualStyleBackColor = true;
            this.mpRemoveScaleBarButton.Click += new System.EventHandler(this.mpRemoveScaleBarButton_Click);
            // 
            // mpAddScaleBarButton
            // 
            resources.ApplyResources(this.mpAddScaleBarButton, "mpAddScaleBarButton");
            this.mpAddScaleBarButton.Name = "mpAddScaleBarButton";
            this.mpAddScaleBarButton.UseVisualStyleBackColor = true;
            this.mpAddScaleBarButton.Click += new System.EventHandler(this.mpAddScaleBarButton_Click);
            // 
            // mpSelectScaleBarLabel
            // 
            resources.ApplyResources(this.mpSelectScaleBarLabel, "mpSelectScaleBarLabel");
            this.mpSelectScaleBarLabel.Name = "mpSelectScaleBarLabel";
            // 
            // mpReferenceCrossGroupBox
            // 
            this.mpReferenceCrossGroupBox.Controls.Add(this.mpImportReferenceCrossButton);
            this.mpReferenceCrossGroupBox.Controls.Add(this.mpReferenceCrossInfoGroupeBox);
            this.mpReferenceCrossGroupBox.Controls.Add(this.mpEditReferenceCrossButton);
            this.mpReferenceCrossGroupBox.Controls.Add(this.mpRemoveReferenceCrossButton);
            this.mpReferenceCrossGroupBox.Controls.Add(this.mpAddReferenceCrossButton);
            this.mpReferenceCrossGroupBox.Controls.Add(this.mpReferenceCrossComboBox);
            this.mpReferenceCrossGroupBox.Controls.Add(this.mpSelectReferenceCrossLabel);
            resources.ApplyResources(this.mpReferenceCrossGroupBox, "mpReferenceCrossGroupBox");
            this.mpReferenceCrossGroupBox.Name = "mpReferenceCrossGroupBox";
            this.mpReferenceCrossGroupBox.TabStop = false;
            // 
            // mpImportReferenceCrossButton
            // 
            resources.ApplyResources(this.mpImportReferenceCrossButton, "mpImportReferenceCrossButton");
            this.mpImportReferenceCrossButton.Name = "mpImportReferenceCrossButton";
            this.mpImportReferenceCrossButton.UseVisualStyleBackColor = true;
            this.mpImportReferenceCrossButton.Click += new System.EventHandler(this.mpImportReferenceCrossButton_Click);
            // 
            // mpReferenceCrossInfoGroupeBox
            // 
            this.mpReferenceCrossInfoGroupeBox.Controls.Add(this.mpCancelReferenceCrossButton);
            this.mpReferenceCrossInfoGroupeBox.Controls.Add(this.mpFinishReferenceCrossButton);
            this.mpReferenceCrossInfoGroupeBox.Controls.Add(this.mpTarget5Control);
            this.mpReferenceCrossInfoGroupeBox.Controls.Add(this.mpTarget4Control);
            this.mpReferenceCrossInfoGroupeBox.Controls.Add(this.mpTarget3Control);
            this.mpReferenceCrossInfoGroupeBox.Controls.Add(this.mpTarget2Control);
            this.mpReferenceCrossInfoGroupeBox.Controls.Add(this.mpTarget1Control);
            this.mpReferenceCrossInfoGroupeBox.Controls.Add(this.mpReferenceCrossNameLabel);
            this.mpReferenceCrossInfoGroupeBox.Controls.Add(this.mpReferenceCrossNameTextBox);
            this.mpReferenceCrossInfoGroupeBox.Controls.Add(this.mpReferenceCrossPictureBox);
            resources.ApplyResources(this.mpReferenceCrossInfoGroupeBox, "mpReferenceCrossInfoGroupeBox");
            this.mpReferenceCrossInfoGroupeBox.Name = "mpReferenceCrossInfoGroupeBox";
            this.mpReferenceCrossInfoGroupeBox.TabStop = false;
            // 
            // mpCancelReferenceCrossButton
            // 
            resources.ApplyResources(this.mpCancelReferenceCrossButton, "mpCancelReferenceCrossButton");
            this.mpCancelReferenceCrossButton.Name = "mpCancelReferenceCrossButton";
            this.mpCancelReferenceCrossButton.UseVisualStyleBackColor = true;
            this.mpCancelReferenceCrossButton.Click += new System.EventHandler(this.mpCancelReferenceCrossButton_Click);
            // 
            // mpFinishReferenceCrossButton
            // 
            resources.ApplyResources(this.mpFinishReferenceCrossButton, "mpFinishReferenceCrossButton");
            this.mpFinishReferenceCrossButton.Name = "mpFinishReferenceCrossButton";
            this.mpFinishReferenceCrossButton.UseVisualStyleBackColor = true;
            this.mpFinishReferenceCrossButton.Click += new System.EventHandler(this.mpFinishReferenceCrossButton_Click);
            // 
            // mpTarget5Control
            // 
            resources.ApplyResources(this.mpTarget5Control, "mpTarget5Control");
            this.mpTarget5Control.MaximumSize = new System.Drawing.Size(230, 50);
            this.mpTarget5Control.MinimumSize = new System.Drawing.Size(230, 50);
            this.mpTarget5Control.Name = "mpTarget5Control";
            // 
            // mpTarget4Control
            // 
            resources.ApplyResources(this.mpTarget4Control, "mpTarget4Control");
            this.mpTarget4Control.MaximumSize = new System.Drawing.Size(230, 50);
            this.mpTarget4Control.MinimumSize = new System.Drawing.Size(230, 50);
            this.mpTarget4Control.Name = "mpTarget4Control";
            // 
            // mpTarget3Control
            // 
            resources.ApplyResources(this.mpTarget3Control, "mpTarget3Control");
            this.mpTarget3Control.MaximumSize = new System.Drawing.Size(230, 50);
            this.mpTarget3Control.MinimumSize = new System.Drawing.Size(230, 50);
            this.mpTarget3Control.Name = "mpTarget3Control";
            // 
            // mpTarget2Control
            // 
            resources.ApplyResources(this.mpTarget2Control, "mpTarget2Control");
            this.mpTarget2Control.MaximumSize = new System.Drawing.Size(230, 50);
            this.mpTarget2Control.MinimumSize = new System.Drawing.Size(230, 50);
            this.mpTarget2Control.Name = "mpTarget2Control";
            // 
            // mpTarget1Control
            // 
            resources.ApplyResources(this.mpTarget1Control, "mpTarget1Control");
            this.mpTarget1Control.MaximumSize = new System.Drawing.Size(230, 50);
            this.mpTarget1Control.MinimumSize = new System.Drawing.Size(230, 50);
            this.mpTarget1Control.Name = "mpTarget1Control";
            // 
            // mpReferenceCrossNameLabel
            // 
            resources.ApplyResources(this.mpReferenceCrossNameLabel, "mpReferenceCrossNameLabel");
            this.mpReferenceCrossNameLabel.Name = "mpReferenceCrossNameLabel";
            // 
            // mpReferenceCrossNameTextBox
            // 
            resources.ApplyResources(this.mpReferenceCrossNameTextBox, "mpReferenceCrossNameTextBox");
            this.mpReferenceCrossNameTextBox.Name = "mpReferenceCrossNameTextBox";
            this.mpReferenceCrossNameTextBox.ReadOnly = true;
            this.mpReferenceCrossNameTextBox.ShortcutsEnabled = false;
            // 
            // mpReferenceCrossPictureBox
            // 
            resources.ApplyResources(this.mpReferenceCrossPictureBox, "mpReferenceCrossPictureBox");
            this.mpReferenceCrossPictureBox.Name = "mpReferenceCrossPictureBox";
            this.mpReferenceCrossPictureBox.TabStop = false;
            // 
            // mpEditReferenceCrossButton
            // 
            resources.ApplyResources(this.mpEditReferenceCrossButton, "mpEditReferenceCrossButton");
            this.mpEditReferenceCrossButton.Name = "mpEditReferenceCrossButton";
            this.mpEditReferenceCrossButton.UseVisualStyleBackColor = true;
            this.mpEditReferenceCrossButton.Click += new System.EventHandler(this.mpEditReferenceCrossButton_Click);
            // 
            // mpRemoveReferenceCrossButton
            // 
            resources.ApplyResources(this.mpRemoveReferenceCrossButton, "mpRemoveReferenceCrossButton");
            this.mpRemoveReferenceCrossButton.Name = "mpRemoveReferenceCrossButton";
            this.mpRemoveReferenceCrossButton.UseVisualStyleBackColor = true;
            this.mpRemoveReferenceCrossButton.Click += new System.EventHandler(this.mpRemoveReferenceCrossButton_Click);
            // 
            // mpAddReferenceCrossButton
            // 
            resources.ApplyResources(this.mpAddReferenceCrossButton, "mpAddReferenceCrossButton");
            this.mpAddReferenceCrossButton.Name = "mpAddReferenceCrossButton";
            this.mpAddReferenceCrossButton.UseVisualStyleBackColor = true;
            this.mpAddReferenceCrossButton.Click += new System.EventHandler(this.mpAddReferenceCrossButton_Click);
            // 
            // mpReferenceCrossComboBox
            // 
            this.mpReferenceCrossComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.mpReferenceCrossComboBox, "mpReferenceCrossComboBox");
            this.mpReferenceCrossComboBox.Name = "mpReferenceCrossComboBox";
            this.mpReferenceCrossComboBox.SelectedIndexChanged += new System.EventHandler(this.mpReferenceCrossComboBox_SelectedIndexChanged);
            // 
            // mpSelectReferenceCrossLabel
            // 
            resources.ApplyResources(this.mpSelectReferenceCrossLabel, "mpSelectReferenceCrossLabel");
            this.mpSelectReferenceCrossLabel.Name = "mpSelectReferenceCrossLabel";
            // 
            // mpApplyParametersButton
            // 
            resources.ApplyResources(this.mpApplyParametersButton, "mpApplyParametersButton");
            this.mpApplyParametersButton.Name = "mpApplyParametersButton";
            this.mpApplyParametersButton.UseVisualStyleBackColor = true;
            this.mpApplyParametersButton.Click += new System.EventHandler(this.mpApplyParametersButton_Click);
            // 
            // mpResetParametersButton
            // 
            resources.ApplyResources(this.mpResetParametersButton, "mpResetParametersButton");
            this.mpResetParametersButton.Name = "mpResetParametersButton";
            this.mpResetParametersButton.UseVisualStyleBackColor = true;
            this.mpResetParametersButton.Click += new System.EventHandler(this.mpResetParametersButton_Click);
            // 
            // mpCancelParametersButton
            // 
            resources.ApplyResources(this.mpCancelParametersButton, "mpCancelParametersButton");
            this.mpCancelParametersButton.Name = "mpCancelParametersButton";
            this.mpCancelParametersButton.UseVisualStyleBackColor = true;
            this.mpCancelParametersButton.Click += new System.EventHandler(this.mpCancelParametersButton_Click);
            // 
            // mpSaveParametersButton
            // 
            resources.ApplyResources(this.mpSaveParametersButton, "mpSaveParametersButton");
            this.mpSaveParametersButton.Name = "mpSaveParametersButton";
            this.mpSaveParametersButton.UseVisualStyleBackColor = true;
            this.mpSaveParametersButton.Click += new System.EventHandler(this.mpSaveParametersButton_Click);
            // 
            // AiconParametersControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mpApplyParametersButton);
            this.Controls.Add(this.mpResetParametersButton);
            this.Controls.Add(this.mpCancelParametersButton);
            this.Controls.Add(this.mpSaveParametersButton);
            this.Controls.Add(this.mpScaleBarGroupBox);
            this.Controls.Add(this.mpReferenceCrossGroupBox);
            this.Name = "AiconParametersControl";
            this.mpScaleBarGroupBox.ResumeLayout(false);
            this.mpScaleBarGroupBox.PerformLayout();
            this.mpScaleBarInfoGroupeBox.ResumeLayout(false);
            this.mpScaleBarInfoGroupeBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpScallBarPictureBox)).EndInit();
            this.mpReferenceCrossGroupBox.ResumeLayout(false);
            this.mpReferenceCrossGroupBox.PerformLayout();
            this.mpReferenceCrossInfoGroupeBox.ResumeLayout(false);
            this.mpReferenceCrossInfoGroupeBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mpReferenceCrossPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
        //******************************************************************************
    }
}
