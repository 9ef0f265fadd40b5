/*
 * Shows the tracking data of one model or model feature as a stack of TrackingPane graphs. There
 * are four translation panes (one combined XYZ pane and one each for X, Y and Z) and four matching
 * rotation panes, and the checked items of a right-click context menu pick which of them appear.
 * The constructor runs InitializeComponent and styles the title, then CreateDataArray builds five
 * native buffers and InitializeGraphics creates the panes, sets mInitialized and lays them out.
 * RefreshGraphics then hands the buffer pointers to the visible panes, and UpdateGraphicsLayout
 * rebuilds the graph panel whenever the menu state changes. The control owns the five buffers and
 * releases them in ClearGraphics, CreateDataArray and Dispose, while pane callbacks are re-raised
 * as this control's own events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace TrackingGui
{
    /// <summary>
    /// Display available tracking data for a model or a model feature
    /// </summary>
    public unsafe partial class TrackingObjectPane : System.Windows.Forms.UserControl
    {
        #region Members
        /// <summary>
        /// Stays false until InitializeGraphics has created all eight panes.
        /// SetGraphicDefaultHVisibleRange and UpdateGraphicsLayout return without doing anything
        /// while it is false, because the pane fields could still be null.
        /// </summary>
        private bool mInitialized;
        /// <summary>
        /// Set to true in the constructor before InitializeComponent runs and back to false right
        /// after it returns; if InitializeComponent throws, it stays true.
        /// </summary>
        private bool mInUpdate;
        /// <summary>
        /// Pixel height every pane is created with and the height UpdateGraphicsLayout falls back
        /// to when the panes do not fit. It also sets how many graphs fit: a 260 px panel gives 260
        /// / 65 = 4.
        /// </summary>
        private int mMinimumGraphHeight;
        private int mMinimumVisibleRangeIndex;
        private int mMaximumVisibleRangeIndex;
        /// <summary>
        /// Buffer passed as the second argument of every SetGraphicPoints call and returned by
        /// GetTime. It is null until CreateDataArray runs and again after ClearGraphics or Dispose;
        /// while it is null or its size is 0, RefreshGraphics draws nothing.
        /// </summary>
        private ag* mpTimeValue;
        /// <summary>
        /// Passed as the third SetGraphicPoints argument to translation and rotation panes alike,
        /// so both families share it.
        /// </summary>
        private ah* mpValidValue;
        /// <summary>
        /// Passed as the fourth SetGraphicPoints argument, shared by translation and rotation panes
        /// like mpValidValue.
        /// </summary>
        private ah* mpDetected;
        /// <summary>
        /// Series handed only to the four translation panes.
        /// </summary>
        private af* mpTranslationValue;
        /// <summary>
        /// Series handed only to the four rotation panes; the time and flag buffers are shared with
        /// translation.
        /// </summary>
        private af* mpRotationValues;
        /// <summary>
        /// Pointer received from the caller; CleanUp and ClearGraphics do not release it, unlike
        /// the five buffers above.
        /// </summary>
        private TrackingSequence* mpSequence;
        /// <summary>
        /// Besides identifying the model, it picks the title colour through
        /// TrackingUtilities.GetTrackingModelColor in the constructor.
        /// </summary>
        private int mModelIndex;
        /// <summary>
        /// A value of 0 or more switches the translation title from the translation string to the
        /// position string in UpdateGraphicsLayout.
        /// </summary>
        private int mFeatureIndex;
        private bool mIsCoded;
        private string mpObjectName;
        /// <summary>
        /// Loaded in the constructor from the executing assembly; UpdateGraphicsLayout looks up the
        /// title text keys through it.
        /// </summary>
        private System.Resources.ResourceManager mpStringManager;
        /// <summary>
        /// Built in code instead of by InitializeComponent, copying the size, font, alignment and
        /// colour of mpTitleLabel. UpdateGraphicsLayout adds it to the graph panel only when
        /// translation and rotation are both shown.
        /// </summary>
        private System.Windows.Forms.Label mpRotationTitleLabel;
        /// <summary>
        /// Combined translation pane, also used as the fallback pane with display mode None when no
        /// single axis is checked.
        /// </summary>
        private TrackingPane mpTranslationXYZGraphics;
        private TrackingPane mpTranslationXGraphics;
        private TrackingPane mpTranslationYGraphics;
        private TrackingPane mpTranslationZGraphics;
        /// <summary>
        /// Combined rotation pane, used as the rotation fallback in the same way as
        /// mpTranslationXYZGraphics.
        /// </summary>
        private TrackingPane mpRotationXYZGraphics;
        private TrackingPane mpRotationXGraphics;
        private TrackingPane mpRotationYGraphics;
        private TrackingPane mpRotationZGraphics;
        #endregion

        #region Events
        /// <summary>
        /// Delegate types for the events this control raises; the three float and int values of a
        /// graph click are passed through unchanged.
        /// </summary>
        public delegate void GraphCountChangedDelegate();
        public delegate void MouseClickOnGraphDelegate(float pHorizontalValue, float pVerticalValue, int pHorizontalIndex);
        public delegate void SelectNextTimeDelegate();
        public delegate void SelectPreviousTimeDelegate();
        public delegate void SwitchToProjectionViewDelegate();
        public delegate void SwitchToTableViewDelegate();

        /// <summary>
        /// Listeners subscribe here; each event is raised through the matching protected raise_
        /// method below.
        /// </summary>
        public event GraphCountChangedDelegate GraphCountChanged;
        public event MouseClickOnGraphDelegate MouseClickOnGraph;
        public event SwitchToTableViewDelegate SwitchToTableView;
        public event SwitchToProjectionViewDelegate SwitchToProjectionView;
        public event SelectNextTimeDelegate SelectNextTime;
        public event SelectPreviousTimeDelegate SelectPreviousTime;

        /// <summary>
        /// The handler is copied into a local first, so a listener that unsubscribes between the
        /// null test and the call cannot cause a null invocation. Nothing happens when there are no
        /// subscribers.
        /// </summary>
        protected void raise_GraphCountChanged()
        {
            GraphCountChangedDelegate lHandler = GraphCountChanged;
            if (lHandler != null)
                lHandler();
        }

        /// <summary>
        /// Forwards the horizontal value, vertical value and horizontal index of a graph click to
        /// subscribers.
        /// </summary>
        protected void raise_MouseClickOnGraph(float pHorizontalValue, float pVerticalValue, int pHorizontalIndex)
        {
            MouseClickOnGraphDelegate lHandler = MouseClickOnGraph;
            if (lHandler != null)
                lHandler(pHorizontalValue, pVerticalValue, pHorizontalIndex);
        }

        /// <summary>
        /// Raised by the Table view item of the context menu.
        /// </summary>
        protected void raise_SwitchToTableView()
        {
            SwitchToTableViewDelegate lHandler = SwitchToTableView;
            if (lHandler != null)
                lHandler();
        }

        /// <summary>
        /// Raised by the Projection view item of the context menu.
        /// </summary>
        protected void raise_SwitchToProjectionView()
        {
            SwitchToProjectionViewDelegate lHandler = SwitchToProjectionView;
            if (lHandler != null)
                lHandler();
        }

        /// <summary>
        /// Raised when any of the eight panes reports a next-time request, because every pane's
        /// SelectNextTime is routed to TrackingPane_SelectNextTime.
        /// </summary>
        protected void raise_SelectNextTime()
        {
            SelectNextTimeDelegate lHandler = SelectNextTime;
            if (lHandler != null)
                lHandler();
        }

        /// <summary>
        /// Raised when any pane reports a previous-time request, through
        /// TrackingPane_SelectPreviousTime.
        /// </summary>
        protected void raise_SelectPreviousTime()
        {
            SelectPreviousTimeDelegate lHandler = SelectPreviousTime;
            if (lHandler != null)
                lHandler();
        }
        #endregion

        /// <summary>
        /// Create a new TrackingObjectPane
        /// </summary>
        /// <param name="ppTrackingSequence">pointer to a TrackingSequence</param>
        /// <param name="pModelIndex">Model index in the tracking sequence</param>
        /// <param name="pFeatureIndex">Feature index in the model (-1 if not a feature)</param>
        /// <param name="pIsCoded">Set to true if the model is a coded target</param>
        /// <param name="ppName">Name of the target or model feature</param>
        /// <param name="pCanUseRotation">Set to true if the rotation menu is available</param>
        public TrackingObjectPane(TrackingSequence *ppTrackingSequence, int pModelIndex, int pFeatureIndex, bool pIsCoded, string ppName, bool pCanUseRotation) : base()
        {
            // Scratch values for the colours and size copied from the title label onto the
            // rotation label.
            System.Drawing.Size lSize;
            System.Drawing.Color lColor;
            System.Drawing.Color lBackColor;
            System.Drawing.Color lLabelBackColor;
            // Initialize
            mInitialized = false;
            // Marks the control as updating while InitializeComponent runs.
            mInUpdate = true;
            // Every pane takes this height when created, and UpdateGraphicsLayout uses it to
            // decide whether the graphs fit.
            mMinimumGraphHeight = 65;

            // variable
            mpSequence = ppTrackingSequence;
            mModelIndex = pModelIndex;
            mFeatureIndex = pFeatureIndex;
            mIsCoded = pIsCoded;
            mpObjectName = ppName;
            // Any failure during setup lands in the catch below, which disposes the partly built
            // control and rethrows.
            try
            {
                // Required for Windows Form Designer support
                InitializeComponent();
                // back to default state
                mInUpdate = false;

                // change the back color
                lBackColor = System.Drawing.Color.White;
                // White body background, so the tinted title stands out.
                this.BackColor = lBackColor;

                // add some formatting for the graph title
                mpTitleLabel.Font = new System.Drawing.Font(mpTitleLabel.Font, System.Drawing.FontStyle.Bold);
                // The title tint depends on the model index, so panes of different models get
                // different colours.
                lColor = TrackingUtilities.GetTrackingModelColor((uint)pModelIndex);
                // Keeps the model colour's RGB but sets alpha to 170 out of 255, giving a partly
                // transparent tint of it.
                lLabelBackColor = System.Drawing.Color.FromArgb(170, lColor);
                mpTitleLabel.BackColor = lLabelBackColor;
                // The rotation label mirrors the title label so both headers look the same and
                // TitleHeight can count it as a second title height.
                mpRotationTitleLabel = new Label();
                mpRotationTitleLabel.TextAlign = mpTitleLabel.TextAlign;
                lSize = mpTitleLabel.Size;
                mpRotationTitleLabel.Size = lSize;
                mpRotationTitleLabel.Font = mpTitleLabel.Font;
                // The label colour is read back after the alpha tint was applied, so the rotation
                // label gets the tinted colour too.
                lBackColor = mpTitleLabel.BackColor;
                mpRotationTitleLabel.BackColor = lBackColor;
                // Docked to the top like the panes, so it stacks between the translation and
                // rotation graphs in UpdateGraphicsLayout.
                mpRotationTitleLabel.Dock = System.Windows.Forms.DockStyle.Top;

                // load the string manager to get the formatted strings depending on the language
                mpStringManager = new System.Resources.ResourceManager("TrackingGui.StringTable", System.Reflection.Assembly.GetExecutingAssembly());

                // set model name
                UpdateMenuWithModelInformation();

                // create data array
                CreateDataArray();
                // Must run after InitializeComponent, because each pane attaches
                // mpContextMenuStrip, and before RefreshGraphics, which dereferences the pane
                // fields.
                InitializeGraphics();

                // Full load of the buffer data into the visible panes with a visible time range of
                // 0 to 50. If the time buffer is still empty, the call returns without change and
                // the panes keep the 0 to 5 default set by InitializeGraphics.
                RefreshGraphics(false, 0.0f, 50.0f);

                // set the rotation menu availability
                mpRotationToolStripMenuItem.Available = pCanUseRotation;
            }
            catch
            {
                // Calls the base class Dispose directly, so this class's Dispose override and its
                // CleanUp are not run here. The throw keeps the original exception and stack for
                // the caller.
                base.Dispose(true);
                throw;
            }
        }

        #region Clean up functions

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        private void CleanUp()
        {
            // Locals let each field be read once, tested and then released.
            af* lpTempForcesValue;
            ah* lpTempdetected;
            ag* lpTempTime;
            ah* lpTempValid;

            // The components container owns the context menu strip created by InitializeComponent.
            if (components != null)
            {
                components.Dispose();
            }

            // Each buffer is passed to its own release call, then to Module1.delete, and the field
            // is set to null. The null lets a later CleanUp, ClearGraphics or UpdateDataArray see
            // that the buffer is gone.
            lpTempTime = mpTimeValue;
            if (lpTempTime != null)
            {
                // The time buffer uses dv, the two ah buffers use dx, and the two af buffers use
                // dz, always before Module1.delete.
                Module1.dv(lpTempTime);
                Module1.delete(lpTempTime);
                mpTimeValue = null;
            }
            lpTempValid = mpValidValue;
            if (lpTempValid != null)
            {
                Module1.dx(lpTempValid);
                Module1.delete(lpTempValid);
                mpValidValue = null;
            }
            lpTempdetected = mpDetected;
            if (lpTempdetected != null)
            {
                Module1.dx(lpTempdetected);
                Module1.delete(lpTempdetected);
                mpDetected = null;
            }
            // Translation and rotation buffers share one local since both are af pointers.
            lpTempForcesValue = mpTranslationValue;
            if (lpTempForcesValue != null)
            {
                Module1.dz(lpTempForcesValue);
                Module1.delete(lpTempForcesValue);
                mpTranslationValue = null;
            }
            lpTempForcesValue = mpRotationValues;
            if (lpTempForcesValue != null)
            {
                Module1.dz(lpTempForcesValue);
                Module1.delete(lpTempForcesValue);
                mpRotationValues = null;
            }
        }


        /// <summary>
        /// CleanUp is reached only when disposing is true; the false path goes straight to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The try/finally makes base.Dispose(true) run even if releasing a buffer throws.
                try
                {
                    CleanUp();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
        #endregion

        #region Public property

        /// <summary>
        /// Get of Set name of the object
        /// </summary>
        [Category("Title")]
        [Description("Get of Set name of the object")]
        [DefaultValue("Object Name")]
        public string ObjectName
        {
            // Returns the stored name; it is used as the prefix of every title text.
            get
            {
                return (mpObjectName);
            }
            // Only stores the name; the visible titles change on the next UpdateGraphicsLayout
            // call.
            set
            {
                mpObjectName = value;
            }
        }

        /// <summary>
        /// Get the number of graph
        /// </summary>
        [Category("Graph")]
        [Description("Get the number of graph")]
        [DefaultValue("1")]
        public int GraphCount
        {
            // Computed from the menu check states on every read through GetGraphCount.
            get
            {
                return (GetGraphCount());
            }
        }

        /// <summary>
        /// Get the height of the title
        /// </summary>
        [Category("Title")]
        [Description("Get the height of the title")]
        [DefaultValue("21")]
        public int TitleHeight
        {
            get
            {
                // The rotation label copies the title label's size, so two headers are on screen
                // exactly when both menus are checked. For example, a 21 px title gives 42.
                if (IsShowingTranslationAndRotation())
                    return (mpTitleLabel.Height * 2);
                // With only one of the two menus checked, or neither, only mpTitleLabel is a
                // header.
                return (mpTitleLabel.Height);
            }
        }

        /// <summary>
        /// Defines the graph's internal selected time
        /// </summary>
        [Category("Graph"), DefaultValue(0), Description("Get of Set the selected time")]
        public uint SelectedTime
        {
            // Reads from the combined translation pane only; the setter keeps all eight panes at
            // the same value, so any pane would give the same answer.
            get
            {
                return (this.mpTranslationXYZGraphics.SelectedTime);
            }
            // Writes to all eight panes, hidden ones included, so a pane that becomes visible
            // later already shows the same selected time.
            set
            {
                this.mpTranslationXYZGraphics.SelectedTime = value;
                this.mpTranslationXGraphics.SelectedTime = value;
                this.mpTranslationYGraphics.SelectedTime = value;
                this.mpTranslationZGraphics.SelectedTime = value;
                this.mpRotationXYZGraphics.SelectedTime = value;
                this.mpRotationXGraphics.SelectedTime = value;
                this.mpRotationYGraphics.SelectedTime = value;
                this.mpRotationZGraphics.SelectedTime = value;
            }
        }
        #endregion

        #region Public function

        /// <summary>
        /// Clear all graphics
        /// </summary>
        public void ClearGraphics()
        {
            // Same release order as CleanUp, followed by resetting the panes.
            af* lpTempForcesValue;
            ah* lpTempdetected;
            ag* lpTempTime;
            ah* lpTempValid;

            // delete the forces value
            lpTempTime = mpTimeValue;
            // After these blocks every buffer field is null, so a later UpdateDataArray takes the
            // CreateDataArray path and allocates fresh buffers.
            if (lpTempTime != null)
            {
                Module1.dv(lpTempTime);
                Module1.delete(lpTempTime);
                mpTimeValue = null;
            }
            lpTempValid = mpValidValue;
            if (lpTempValid != null)
            {
                Module1.dx(lpTempValid);
                Module1.delete(lpTempValid);
                mpValidValue = null;
            }
            lpTempdetected = mpDetected;
            if (lpTempdetected != null)
            {
                Module1.dx(lpTempdetected);
                Module1.delete(lpTempdetected);
                mpDetected = null;
            }
            lpTempForcesValue = mpTranslationValue;
            if (lpTempForcesValue != null)
            {
                Module1.dz(lpTempForcesValue);
                Module1.delete(lpTempForcesValue);
                mpTranslationValue = null;
            }
            lpTempForcesValue = mpRotationValues;
            if (lpTempForcesValue != null)
            {
                Module1.dz(lpTempForcesValue);
                Module1.delete(lpTempForcesValue);
                mpRotationValues = null;
            }
            // All eight panes are cleared, shown or not, so a pane made visible later does not
            // show old points.
            this.mpTranslationXYZGraphics.ClearGraphic();
            this.mpTranslationXGraphics.ClearGraphic();
            this.mpTranslationYGraphics.ClearGraphic();
            this.mpTranslationZGraphics.ClearGraphic();
            this.mpRotationXYZGraphics.ClearGraphic();
            this.mpRotationXGraphics.ClearGraphic();
            this.mpRotationYGraphics.ClearGraphic();
            this.mpRotationZGraphics.ClearGraphic();
            // Restores the 0 to 5 default range on every pane.
            SetGraphicDefaultHVisibleRange(0.0f, 5.0f);
            // With mpTimeValue now null, this call returns at its first test and draws nothing.
            RefreshGraphics(false, 0.0f, 50.0f);
        }

        /// <summary>
        /// Defines the default horizontal boundaries of the graphic
        /// </summary>
        /// <param name="mMinimumValue">Minimum visible value</param>
        /// <param name="pMaximumValue">Maximum visible value</param>
        public void SetGraphicDefaultHVisibleRange(float mMinimumValue, float pMaximumValue)
        {
            // Does nothing before InitializeGraphics has run, because the pane fields may still be
            // null.
            if (mInitialized)
            {
                // Every pane receives its own two-element array, so no two panes hold the same
                // array instance. The range is applied to all eight panes whether visible or not,
                // unlike in RefreshGraphics.
                float[] range = new float[2];
                range[0] = mMinimumValue;
                range[1] = pMaximumValue;
                this.mpTranslationXYZGraphics.HVisibleRange = range;

                float[] range2 = new float[2];
                range2[0] = mMinimumValue;
                range2[1] = pMaximumValue;
                this.mpTranslationXGraphics.HVisibleRange = range2;

                float[] range3 = new float[2];
                range3[0] = mMinimumValue;
                range3[1] = pMaximumValue;
                this.mpTranslationYGraphics.HVisibleRange = range3;

                float[] range4 = new float[2];
                range4[0] = mMinimumValue;
                range4[1] = pMaximumValue;
                this.mpTranslationZGraphics.HVisibleRange = range4;


                float[] range5 = new float[2];
                range5[0] = mMinimumValue;
                range5[1] = pMaximumValue;
                this.mpRotationXYZGraphics.HVisibleRange = range5;

                float[] range6 = new float[2];
                range6[0] = mMinimumValue;
                range6[1] = pMaximumValue;
                this.mpRotationXGraphics.HVisibleRange = range6;

                float[] range7 = new float[2];
                range7[0] = mMinimumValue;
                range7[1] = pMaximumValue;
                this.mpRotationYGraphics.HVisibleRange = range7;

                float[] range8 = new float[2];
                range8[0] = mMinimumValue;
                range8[1] = pMaximumValue;
                this.mpRotationZGraphics.HVisibleRange = range8;
            }
        }

        /// <summary>
        /// Force refresh of all internal graphics
        /// </summary>
        /// <param name="pRefreshOnly">set to true only reset the horizontal visible range of the graphs</param>
        /// <param name="pTime1">First time</param>
        /// <param name="pTime2">Last time</param>
        public void RefreshGraphics(bool pRefreshOnly, float pTime1, float pTime2)
        {
            // Nothing is drawn while the time buffer is missing or empty; only panes whose menu
            // items are checked receive data or a range.
            if (mpTimeValue != null && mpTimeValue->size != 0)
            {
                // For Translation
                if (mpTranslationToolStripMenuItem.Checked)
                {
                    // In group mode only the combined pane gets data and the single-axis panes are
                    // left untouched; otherwise each checked axis pane is served.
                    if (this.mpGroupTransaltionGraphicToolStripMenuItem.Checked)
                    {
                        // With pRefreshOnly true the SetGraphicPoints call is skipped, and only
                        // the visible window moves, for example to 10 to 60 after scrolling.
                        if (!pRefreshOnly)
                            this.mpTranslationXYZGraphics.SetGraphicPoints(mpTranslationValue, mpTimeValue, mpValidValue, mpDetected);
                        // set the visible range
                        float[] range = new float[2];
                        range[0] = pTime1;
                        range[1] = pTime2;
                        this.mpTranslationXYZGraphics.HVisibleRange = range;
                    }
                    else
                    {
                        // translation along x
                        if (this.mpXToolStripMenuItem.Checked)
                        {
                            // Each single-axis pane receives the whole translation buffer; its
                            // display mode, set in InitializeGraphics, decides which axis it
                            // draws.
                            if (!pRefreshOnly)
                                this.mpTranslationXGraphics.SetGraphicPoints(mpTranslationValue, mpTimeValue, mpValidValue, mpDetected);
                            // set the visible range
                            float[] range = new float[2];
                            range[0] = pTime1;
                            range[1] = pTime2;
                            this.mpTranslationXGraphics.HVisibleRange = range;
                        }
                        // translation along Y
                        if (this.mpYToolStripMenuItem.Checked)
                        {
                            if (!pRefreshOnly)
                                this.mpTranslationYGraphics.SetGraphicPoints(mpTranslationValue, mpTimeValue, mpValidValue, mpDetected);
                            // set the visible range
                            float[] range = new float[2];
                            range[0] = pTime1;
                            range[1] = pTime2;
                            this.mpTranslationYGraphics.HVisibleRange = range;
                        }
                        // translation along Z
                        if (this.mpZToolStripMenuItem.Checked)
                        {
                            if (!pRefreshOnly)
                                this.mpTranslationZGraphics.SetGraphicPoints(mpTranslationValue, mpTimeValue, mpValidValue, mpDetected);
                            // set the visible range
                            float[] range = new float[2];
                            range[0] = pTime1;
                            range[1] = pTime2;
                            this.mpTranslationZGraphics.HVisibleRange = range;
                        }
                    }
                }
                // For rotation
                if (mpRotationToolStripMenuItem.Checked)
                {
                    // Rotation mirrors the translation branch but passes mpRotationValues, sharing
                    // the time, valid and detected buffers.
                    if (this.mpGroupRotationGraphicToolStripMenuItem.Checked)
                    {
                        if (!pRefreshOnly)
                            this.mpRotationXYZGraphics.SetGraphicPoints(mpRotationValues, mpTimeValue, mpValidValue, mpDetected);
                        // set the visible range
                        float[] range = new float[2];
                        range[0] = pTime1;
                        range[1] = pTime2;
                        this.mpRotationXYZGraphics.HVisibleRange = range;
                    }
                    else
                    {
                        // rotation around x
                        if (this.mpRXToolStripMenuItem.Checked)
                        {
                            // As for translation, each rotation axis pane gets the full rotation
                            // buffer and draws the axis set by its display mode.
                            if (!pRefreshOnly)
                                this.mpRotationXGraphics.SetGraphicPoints(mpRotationValues, mpTimeValue, mpValidValue, mpDetected);
                            // set the visible range
                            float[] range = new float[2];
                            range[0] = pTime1;
                            range[1] = pTime2;
                            this.mpRotationXGraphics.HVisibleRange = range;
                        }
                        // rotation around Y
                        if (this.mpRYToolStripMenuItem.Checked)
                        {
                            if (!pRefreshOnly)
                                this.mpRotationYGraphics.SetGraphicPoints(mpRotationValues, mpTimeValue, mpValidValue, mpDetected);
                            // set the visible range
                            float[] range = new float[2];
                            range[0] = pTime1;
                            range[1] = pTime2;
                            this.mpRotationYGraphics.HVisibleRange = range;
                        }
                        // rotation around Z
                        if (this.mpRZToolStripMenuItem.Checked)
                        {
                            if (!pRefreshOnly)
                                this.mpRotationZGraphics.SetGraphicPoints(mpRotationValues, mpTimeValue, mpValidValue, mpDetected);
                            // set the visible range
                            float[] range = new float[2];
                            range[0] = pTime1;
                            range[1] = pTime2;
                            this.mpRotationZGraphics.HVisibleRange = range;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Force update to the graphics position and size.
        /// </summary>
        public void UpdateGraphicsLayout()
        {
            // Numbers of translation and rotation panes added; they drive the titles and the
            // height split below.
            int lGraphShow = 0;
            int lRotationGraphShow = 0;

            // Does nothing until InitializeGraphics has created the panes and set mInitialized.
            if (mInitialized)
            {
                // Clear the panel
                mpGraphPanel.SuspendLayout();
                // Removes the panes and the rotation label from the panel without disposing them,
                // so the same instances are re-added below.
                mpGraphPanel.Controls.Clear();
                // hide the controls
                mpTranslationXYZGraphics.Visible = false;
                mpTranslationXGraphics.Visible = false;
                mpTranslationYGraphics.Visible = false;
                mpTranslationZGraphics.Visible = false;
                mpRotationXYZGraphics.Visible = false;
                mpRotationXGraphics.Visible = false;
                mpRotationYGraphics.Visible = false;
                mpRotationZGraphics.Visible = false;

                // For Translation
                if (mpTranslationToolStripMenuItem.Checked)
                {
                    if (this.mpGroupTransaltionGraphicToolStripMenuItem.Checked)
                    {
                        lGraphShow = 1;
                        // In group mode the combined pane draws just the checked axes; with X and
                        // Z checked it shows those two curves in one graph.
                        this.mpTranslationXYZGraphics.SetGraphicMode(this.mpXToolStripMenuItem.Checked, this.mpYToolStripMenuItem.Checked, this.mpZToolStripMenuItem.Checked);
                        AddControlToGraphPanel(this.mpTranslationXYZGraphics);
                    }
                    else
                    {
                        // Counts the axis panes added; with X and Z checked, lGraphShow ends at 2.
                        lGraphShow = 0;
                        // add x
                        if (this.mpXToolStripMenuItem.Checked)
                        {
                            lGraphShow = 1;
                            AddControlToGraphPanel(this.mpTranslationXGraphics);
                        }
                        // add y
                        if (this.mpYToolStripMenuItem.Checked)
                        {
                            lGraphShow++;
                            AddControlToGraphPanel(this.mpTranslationYGraphics);
                        }
                        // add z
                        if (this.mpZToolStripMenuItem.Checked)
                        {
                            lGraphShow++;
                            AddControlToGraphPanel(this.mpTranslationZGraphics);
                        }
                        // add the group graphic if none is set
                        if (lGraphShow == 0)
                        {
                            // When no axis is checked, the combined pane is shown with mode None,
                            // so translation always takes one slot while its menu item is checked.
                            lGraphShow = 1;
                            this.mpTranslationXYZGraphics.GraphicDisplayMode = ModelInformation.AxisType.Type.None;
                            AddControlToGraphPanel(this.mpTranslationXYZGraphics);
                        }
                    }
                }

                // For rotation
                if (mpRotationToolStripMenuItem.Checked)
                {
                    // only add category for translation AND rotation
                    if (mpTranslationToolStripMenuItem.Checked)
                        AddControlToGraphPanel(mpRotationTitleLabel);
                    // Same scheme as translation, using the RX, RY and RZ items; the rotation
                    // header was added just before, so it sits above these panes.
                    if (this.mpGroupRotationGraphicToolStripMenuItem.Checked)
                    {
                        lRotationGraphShow = 1;
                        this.mpRotationXYZGraphics.SetGraphicMode(this.mpRXToolStripMenuItem.Checked, this.mpRYToolStripMenuItem.Checked, this.mpRZToolStripMenuItem.Checked);
                        AddControlToGraphPanel(this.mpRotationXYZGraphics);
                    }
                    else
                    {
                        lRotationGraphShow = 0;
                        // rotation around x
                        if (this.mpRXToolStripMenuItem.Checked)
                        {
                            lRotationGraphShow = 1;
                            AddControlToGraphPanel(this.mpRotationXGraphics);
                        }
                        // rotation around Y
                        if (this.mpRYToolStripMenuItem.Checked)
                        {
                            lRotationGraphShow++;
                            AddControlToGraphPanel(this.mpRotationYGraphics);
                        }
                        // rotation around Z
                        if (this.mpRZToolStripMenuItem.Checked)
                        {
                            lRotationGraphShow++;
                            AddControlToGraphPanel(this.mpRotationZGraphics);
                        }
                        // add the group graphic if none is set
                        if (lRotationGraphShow == 0)
                        {
                            // Rotation fallback: with no rotation axis checked, the combined
                            // rotation pane is shown with mode None.
                            lRotationGraphShow = 1;
                            this.mpRotationXYZGraphics.GraphicDisplayMode = ModelInformation.AxisType.Type.None;
                            AddControlToGraphPanel(this.mpRotationXYZGraphics);
                        }
                    }
                }

                // update the panel title
                if (lGraphShow > 0)
                {
                    // A model feature gets the position text and a whole model gets the
                    // translation text, both followed by the current length unit symbol in
                    // parentheses.
                    if (mFeatureIndex >= 0)
                        this.mpTitleLabel.Text = mpObjectName + " - " + mpStringManager.GetString("TrackingObjectPanePosition") + 
                            " (" + UtilitiesGui.UnitsManager.LengthUnitSymbol() + ")";
                    else
                        mpTitleLabel.Text = mpObjectName + " - " + mpStringManager.GetString("TrackingObjectPaneTranslation") 
                            + " (" + UtilitiesGui.UnitsManager.LengthUnitSymbol() + ")";
    

                    // The rotation label text is set only when both kinds are shown, because only
                    // then is that label in the panel.
                    if (lRotationGraphShow > 0)
                    {
                        mpRotationTitleLabel.Text = mpObjectName + " - " + mpStringManager.GetString("TrackingObjectPaneRotation") + " (" + "°)"; 
                    }
                }
                else if (lRotationGraphShow > 0)
                {
                    // With rotation alone, the main title carries the rotation text and the
                    // rotation label is not shown.
                    mpTitleLabel.Text = mpObjectName + " - " + mpStringManager.GetString("TrackingObjectPaneRotation") + " (" + "°)"; 
                }
                else
                {
                    // With neither kind shown, the title is just the object name.
                    mpTitleLabel.Text = mpObjectName;
                }

                // update the size of the controls
                int lGraphHeight = mMinimumGraphHeight; // start with the minimum height
                // How many graphs of minimum height fit into the panel, leaving room for the
                // rotation header when it is present.
                int lMaxGraph;
                if (lGraphShow > 0 && lRotationGraphShow > 0)
                {
                    // for rotation and translation, we need to consider space for the label
                    lMaxGraph = (mpGraphPanel.Height - mpRotationTitleLabel.Height) / mMinimumGraphHeight;
                }
                else
                {
                    // for rotation or translation
                    lMaxGraph = mpGraphPanel.Height / mMinimumGraphHeight;
                }

                // Example: panel 400 px, header 21 px, three translation axes plus one combined
                // rotation pane gives 4 graphs. lMaxGraph is (400 - 21) / 65 = 5, so each pane
                // gets 379 / 4 - 1 = 93 px. With 6 graphs, 6 is more than 5, so every pane keeps
                // 65 px.
                int lGraphCount = lGraphShow + lRotationGraphShow;
                // The Controls.Count test also covers the case where neither menu is checked.
                // There lGraphCount is 0, and without the test the division below would divide by
                // zero.
                if (lGraphCount <= lMaxGraph && mpGraphPanel.Controls.Count > 0)
                {
                    if (lGraphShow > 0 && lRotationGraphShow > 0)
                    {
                        lGraphHeight = (mpGraphPanel.Height - mpRotationTitleLabel.Height) / lGraphCount - 1;
                    }
                    else
                    {
                        lGraphHeight = (mpGraphPanel.Height) / lGraphCount - 1;
                    }
                }
                // update the size of the graph
                foreach (Control lControl in mpGraphPanel.Controls)
                {
                    // The exact type comparison resizes only TrackingPane instances, so the
                    // rotation header keeps its own height.
                    if (lControl.GetType() == typeof(TrackingPane))
                    {
                        // force update to the size of the graph
                        lControl.Height = lGraphHeight;
                    }
                }
                // force update to the layout
                mpGraphPanel.ResumeLayout(true);
                // Forces the docked panes and header to take their new positions and heights right
                // away.
                mpGraphPanel.PerformLayout();
            }
        }

        /// <summary>
        /// Force update to the graphics data array
        /// </summary>
        public void UpdateDataArray()
        {
            // A null time buffer means nothing was allocated yet or ClearGraphics released
            // everything, so fresh buffers are built; otherwise the existing buffers are passed to
            // CopyDataArray.
            if (mpTimeValue == null)
            {
                CreateDataArray();
            }
            else
            {
                CopyDataArray();
            }
        }

        /// <summary>
        /// Return the number of graphs shown
        /// </summary>
        /// <returns></returns>
        public int GetGraphCount()
        {
            // count the number of graph shown
            int lGraphCount = 0;
            // The counting must match UpdateGraphicsLayout, because GraphCount is expected to
            // equal the number of panes actually shown; the rotation header is not counted.
            int lGraphShow;
            int lRotationGraphShow;

            // For Translation
            if (mpTranslationToolStripMenuItem.Checked)
            {
                // Example: translation with only Y checked counts 1, and rotation with group off
                // and no axis checked counts the fallback 1, giving 2.
                if (this.mpGroupTransaltionGraphicToolStripMenuItem.Checked)
                {
                    lGraphCount = 1;
                }
                else
                {
                    lGraphShow = 0;
                    if (this.mpXToolStripMenuItem.Checked)
                    {
                        lGraphShow = 1;
                        lGraphCount = 1;
                    }
                    if (this.mpYToolStripMenuItem.Checked)
                    {
                        lGraphShow++;
                        lGraphCount++;
                    }
                    if (this.mpZToolStripMenuItem.Checked)
                    {
                        lGraphShow++;
                        lGraphCount++;
                    }
                    // add the total graphic if none is set
                    if (lGraphShow == 0)
                    {
                        // Counts the combined pane that UpdateGraphicsLayout shows in mode None
                        // when no axis is checked.
                        lGraphCount++;
                    }
                }
            }

            // For rotation
            if (mpRotationToolStripMenuItem.Checked)
            {
                if (this.mpGroupRotationGraphicToolStripMenuItem.Checked)
                {
                    lGraphCount++;
                }
                else
                {
                    lRotationGraphShow = 0;
                    // rotation around x
                    if (this.mpRXToolStripMenuItem.Checked)
                    {
                        lRotationGraphShow = 1;
                        lGraphCount++;
                    }
                    // rotation around Y
                    if (this.mpRYToolStripMenuItem.Checked)
                    {
                        lRotationGraphShow++;
                        lGraphCount++;
                    }
                    // rotation around Z
                    if (this.mpRZToolStripMenuItem.Checked)
                    {
                        lRotationGraphShow++;
                        lGraphCount++;
                    }
                    // add the total graph
                    if (lRotationGraphShow == 0)
                    {
                        // Rotation counterpart of the fallback count above.
                        lGraphCount++;
                    }
                }
            }
            return (lGraphCount);
        }

        /// <summary>
        /// retrun true if the translation and the rotation is shown
        /// </summary>
        /// <returns></returns>
        public bool IsShowingTranslationAndRotation()
        {
            // True exactly when both headers are on screen; TitleHeight doubles the title height
            // in that case.
            return (this.mpTranslationToolStripMenuItem.Checked && mpRotationToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Return the time
        /// </summary>
        /// <returns></returns>
        public ag *GetTime()
        {
            // Returns the owned pointer itself. ClearGraphics, CreateDataArray and Dispose pass
            // the buffer to Module1.delete, so a caller should not keep it across those calls.
            return (mpTimeValue);
        }
        #endregion

        #region Private function // creation

        /// <summary>
        /// Create the data array
        /// </summary>
        private void CreateDataArray()
        {
            af* lpTempForcesValue;
            ah* lpTempdetected;
            ag* lpTempTime;
            ah* lpTempValid;

            // check and erase the previous buffer
            lpTempTime = mpTimeValue;
            if (lpTempTime != null)
            {
                Module1.dv(lpTempTime);
                Module1.delete(lpTempTime);
            }
            lpTempValid = mpValidValue;
            if (lpTempValid != null)
            {
                Module1.dx(lpTempValid);
                Module1.delete(lpTempValid);
            }
            lpTempdetected = mpDetected;
            if (lpTempdetected != null)
            {
                Module1.dx(lpTempdetected);
                Module1.delete(lpTempdetected);
            }
            lpTempForcesValue = mpTranslationValue;
            if (lpTempForcesValue != null)
            {
                Module1.dz(lpTempForcesValue);
                Module1.delete(lpTempForcesValue);
            }
            lpTempForcesValue = mpRotationValues;
            if (lpTempForcesValue != null)
            {
                Module1.dz(lpTempForcesValue);
                Module1.delete(lpTempForcesValue);
            }
            // acquire memory
            mpTimeValue = (ag*)Module1.@new(36);
            mpTimeValue->start = 0;
            mpTimeValue->count = 0;
            mpTimeValue->cap = 0;
            mpTimeValue->shift = 0;
            mpTimeValue->cap_max = 1024;
            mpTimeValue->cap_min = 10;
            mpTimeValue->size = 0;
            mpTimeValue->k = 0;
            mpTimeValue->offset = -1;
            mpValidValue = (ah*)Module1.@new(36);
            mpValidValue->start = 0;
            mpValidValue->count = 0;
            mpValidValue->cap = 0;
            mpValidValue->shift = 0;
            mpValidValue->cap_max = 1024;
            mpValidValue->cap_min = 10;
            mpValidValue->size = 0;
            mpValidValue->k = 0;
            mpValidValue->offset = -1;
            mpDetected = (ah*)Module1.@new(36);
            mpDetected->start = 0;
            mpDetected->count = 0;
            mpDetected->cap = 0;
            mpDetected->shift = 0;
            mpDetected->cap_max = 1024;
            mpDetected->cap_min = 10;
            mpDetected->size = 0;
            mpDetected->k = 0;
            mpDetected->offset = -1;
            // The translation and rotation buffers use the af layout but the same starting values
            // as the time and flag buffers.
            mpTranslationValue = (af*)Module1.@new(36);
            mpTranslationValue->start = 0;
            mpTranslationValue->count = 0;
            mpTranslationValue->cap = 0;
            mpTranslationValue->shift = 0;
            mpTranslationValue->cap_max = 1024;
            mpTranslationValue->cap_min = 10;
            mpTranslationValue->size = 0;
            mpTranslationValue->k = 0;
            mpTranslationValue->offset = -1;
            mpRotationValues = (af*)Module1.@new(36);
            mpRotationValues->start = 0;
            mpRotationValues->count = 0;
            mpRotationValues->cap = 0;
            mpRotationValues->shift = 0;
            mpRotationValues->cap_max = 1024;
            mpRotationValues->cap_min = 10;
            mpRotationValues->size = 0;
            mpRotationValues->k = 0;
            mpRotationValues->offset = -1;

            // The new, empty buffers go to CopyDataArray, the same routine UpdateDataArray uses
            // for buffers that already exist.
            CopyDataArray();
        }

        /// <summary>
        /// InitializeGraphics
        /// </summary>
        private void InitializeGraphics()
        {
            // initialize translation graphics
            if (this.mpTranslationXYZGraphics != null)
                this.mpTranslationXYZGraphics.Dispose();
            // Any previous pane is disposed before being replaced, so running this again does not
            // leave the old instance behind.
            this.mpTranslationXYZGraphics = new TrackingPane();
            this.mpTranslationXYZGraphics.Name = "mpTranslationXYZGraphics";
            // The combined pane starts in All mode; UpdateGraphicsLayout later narrows it with
            // SetGraphicMode or sets None.
            this.mpTranslationXYZGraphics.GraphicDisplayMode = ModelInformation.AxisType.Type.All;
            this.mpTranslationXYZGraphics.Location = new System.Drawing.Point(0, 0);
            this.mpTranslationXYZGraphics.Height = mMinimumGraphHeight;
            this.mpTranslationXYZGraphics.ShowHorizontalValue = false;
            // Docking to the top makes the Location value irrelevant; the panes stack in z-order
            // as AddControlToGraphPanel brings them to the front.
            this.mpTranslationXYZGraphics.Dock = DockStyle.Top;
            // Every pane shares the same context menu, so a right click on any graph offers the
            // same view choices.
            this.mpTranslationXYZGraphics.AttachContextMenuStrip(mpContextMenuStrip);
            // add the call back
            this.mpTranslationXYZGraphics.MouseClickOnGraph += new TrackingPane.MouseClickOnGraphDelegate(TrackingPane_TranslationMouseClickOnGraph);
            // Next and previous time requests from every pane go to the same two handlers, which
            // re-raise them on this control.
            this.mpTranslationXYZGraphics.SelectNextTime += new TrackingPane.SelectNextTimeDelegate(TrackingPane_SelectNextTime);
            this.mpTranslationXYZGraphics.SelectPreviousTime += new TrackingPane.SelectPreviousTimeDelegate(TrackingPane_SelectPreviousTime);

            if (this.mpTranslationXGraphics != null)
                this.mpTranslationXGraphics.Dispose();
            this.mpTranslationXGraphics = new TrackingPane();
            this.mpTranslationXGraphics.Name = "mpTranslationXGraphics";
            this.mpTranslationXGraphics.GraphicDisplayMode = ModelInformation.AxisType.Type.xAxis;
            this.mpTranslationXGraphics.Location = new System.Drawing.Point(0, 0);
            this.mpTranslationXGraphics.Height = mMinimumGraphHeight;
            this.mpTranslationXGraphics.ShowHorizontalValue = false;
            this.mpTranslationXGraphics.Dock = DockStyle.Top;
            this.mpTranslationXGraphics.AttachContextMenuStrip(mpContextMenuStrip);
            // add the call back
            this.mpTranslationXGraphics.MouseClickOnGraph += new TrackingPane.MouseClickOnGraphDelegate(TrackingPane_TranslationMouseClickOnGraph);
            this.mpTranslationXGraphics.SelectNextTime += new TrackingPane.SelectNextTimeDelegate(TrackingPane_SelectNextTime);
            this.mpTranslationXGraphics.SelectPreviousTime += new TrackingPane.SelectPreviousTimeDelegate(TrackingPane_SelectPreviousTime);

            if (this.mpTranslationYGraphics != null)
                this.mpTranslationYGraphics.Dispose();
            this.mpTranslationYGraphics = new TrackingPane();
            this.mpTranslationYGraphics.Name = "mpTranslationYGraphics";
            this.mpTranslationYGraphics.GraphicDisplayMode = ModelInformation.AxisType.Type.yAxis;
            this.mpTranslationYGraphics.Location = new System.Drawing.Point(0, 0);
            this.mpTranslationYGraphics.Height = mMinimumGraphHeight;
            this.mpTranslationYGraphics.ShowHorizontalValue = false;
            this.mpTranslationYGraphics.Dock = DockStyle.Top;
            this.mpTranslationYGraphics.AttachContextMenuStrip(mpContextMenuStrip);
            // add the call back
            this.mpTranslationYGraphics.MouseClickOnGraph += new TrackingPane.MouseClickOnGraphDelegate(TrackingPane_TranslationMouseClickOnGraph);
            this.mpTranslationYGraphics.SelectNextTime += new TrackingPane.SelectNextTimeDelegate(TrackingPane_SelectNextTime);
            this.mpTranslationYGraphics.SelectPreviousTime += new TrackingPane.SelectPreviousTimeDelegate(TrackingPane_SelectPreviousTime);

            if (this.mpTranslationZGraphics != null)
                this.mpTranslationZGraphics.Dispose();
            this.mpTranslationZGraphics = new TrackingPane();
            this.mpTranslationZGraphics.Name = "mpTranslationZGraphics";
            this.mpTranslationZGraphics.GraphicDisplayMode = ModelInformation.AxisType.Type.zAxis;
            this.mpTranslationZGraphics.Location = new System.Drawing.Point(0, 0);
            this.mpTranslationZGraphics.Height = mMinimumGraphHeight;
            this.mpTranslationZGraphics.ShowHorizontalValue = false;
            this.mpTranslationZGraphics.Dock = DockStyle.Top;
            this.mpTranslationZGraphics.AttachContextMenuStrip(mpContextMenuStrip);
            // add the call back
            this.mpTranslationZGraphics.MouseClickOnGraph += new TrackingPane.MouseClickOnGraphDelegate(TrackingPane_TranslationMouseClickOnGraph);
            this.mpTranslationZGraphics.SelectNextTime += new TrackingPane.SelectNextTimeDelegate(TrackingPane_SelectNextTime);
            this.mpTranslationZGraphics.SelectPreviousTime += new TrackingPane.SelectPreviousTimeDelegate(TrackingPane_SelectPreviousTime);

            // initialize rotation graphics
            if (this.mpRotationXYZGraphics != null)
                this.mpRotationXYZGraphics.Dispose();
            this.mpRotationXYZGraphics = new TrackingPane();
            this.mpRotationXYZGraphics.Name = "mpRotationXYZGraphics";
            this.mpRotationXYZGraphics.GraphicDisplayMode = ModelInformation.AxisType.Type.All;
            this.mpRotationXYZGraphics.Location = new System.Drawing.Point(0, 0);
            this.mpRotationXYZGraphics.Height = mMinimumGraphHeight;
            this.mpRotationXYZGraphics.ShowHorizontalValue = false;
            this.mpRotationXYZGraphics.Dock = DockStyle.Top;
            this.mpRotationXYZGraphics.AttachContextMenuStrip(mpContextMenuStrip);
            // add the call back
            this.mpRotationXYZGraphics.MouseClickOnGraph += new TrackingPane.MouseClickOnGraphDelegate(TrackingPane_RotationMouseClickOnGraph);
            this.mpRotationXYZGraphics.SelectNextTime += new TrackingPane.SelectNextTimeDelegate(TrackingPane_SelectNextTime);
            this.mpRotationXYZGraphics.SelectPreviousTime += new TrackingPane.SelectPreviousTimeDelegate(TrackingPane_SelectPreviousTime);

            if (this.mpRotationXGraphics != null)
                this.mpRotationXGraphics.Dispose();
            this.mpRotationXGraphics = new TrackingPane();
            this.mpRotationXGraphics.Name = "mpRotationXGraphics";
            this.mpRotationXGraphics.GraphicDisplayMode = ModelInformation.AxisType.Type.xAxis;
            this.mpRotationXGraphics.Location = new System.Drawing.Point(0, 0);
            this.mpRotationXGraphics.Height = mMinimumGraphHeight;
            this.mpRotationXGraphics.ShowHorizontalValue = false;
            this.mpRotationXGraphics.Dock = DockStyle.Top;
            this.mpRotationXGraphics.AttachContextMenuStrip(mpContextMenuStrip);
            // add the call back
            this.mpRotationXGraphics.MouseClickOnGraph += new TrackingPane.MouseClickOnGraphDelegate(TrackingPane_RotationMouseClickOnGraph);
            this.mpRotationXGraphics.SelectNextTime += new TrackingPane.SelectNextTimeDelegate(TrackingPane_SelectNextTime);
            this.mpRotationXGraphics.SelectPreviousTime += new TrackingPane.SelectPreviousTimeDelegate(TrackingPane_SelectPreviousTime);

            if (this.mpRotationYGraphics != null)
                this.mpRotationYGraphics.Dispose();
            this.mpRotationYGraphics = new TrackingPane();
            this.mpRotationYGraphics.Name = "mpRotationYGraphics";
            this.mpRotationYGraphics.GraphicDisplayMode = ModelInformation.AxisType.Type.yAxis;
            this.mpRotationYGraphics.Location = new System.Drawing.Point(0, 0);
            this.mpRotationYGraphics.Height = mMinimumGraphHeight;
            this.mpRotationYGraphics.ShowHorizontalValue = false;
            this.mpRotationYGraphics.Dock = DockStyle.Top;
            this.mpRotationYGraphics.AttachContextMenuStrip(mpContextMenuStrip);
            // add the call back
            this.mpRotationYGraphics.MouseClickOnGraph += new TrackingPane.MouseClickOnGraphDelegate(TrackingPane_RotationMouseClickOnGraph);
            this.mpRotationYGraphics.SelectNextTime += new TrackingPane.SelectNextTimeDelegate(TrackingPane_SelectNextTime);
            this.mpRotationYGraphics.SelectPreviousTime += new TrackingPane.SelectPreviousTimeDelegate(TrackingPane_SelectPreviousTime);

            if (this.mpRotationZGraphics != null)  
                this.mpRotationZGraphics.Dispose();
            this.mpRotationZGraphics = new TrackingPane();
            this.mpRotationZGraphics.Name = "mpRotationZGraphics";
            this.mpRotationZGraphics.GraphicDisplayMode = ModelInformation.AxisType.Type.zAxis;
            this.mpRotationZGraphics.Location = new System.Drawing.Point(0, 0);
            this.mpRotationZGraphics.Height = mMinimumGraphHeight;
            this.mpRotationZGraphics.ShowHorizontalValue = false;
            this.mpRotationZGraphics.Dock = DockStyle.Top;
            this.mpRotationZGraphics.AttachContextMenuStrip(mpContextMenuStrip);
            // add the call back
            this.mpRotationZGraphics.MouseClickOnGraph += new TrackingPane.MouseClickOnGraphDelegate(TrackingPane_RotationMouseClickOnGraph);
            this.mpRotationZGraphics.SelectNextTime += new TrackingPane.SelectNextTimeDelegate(TrackingPane_SelectNextTime);
            this.mpRotationZGraphics.SelectPreviousTime += new TrackingPane.SelectPreviousTimeDelegate(TrackingPane_SelectPreviousTime);

            // Set before the calls below because both return early while it is false.
            mInitialized = true;
            SetGraphicDefaultHVisibleRange(0.0f, 5.0f);
            // Builds the first layout from the designer's default check states.
            this.UpdateGraphicsLayout();
        }

        #endregion
        #region Private Function
        /// <summary>
        /// Add a control in the graph panel
        /// </summary>
        /// <param name="ppControl"></param>
        private void AddControlToGraphPanel(Control ppControl)
        {
            // Adding the control to the panel makes it docked and laid out with the others.
            mpGraphPanel.Controls.Add(ppControl);
            // Needed because UpdateGraphicsLayout hides every pane before re-adding the chosen
            // ones.
            ppControl.Visible = true;
            // Top-docked controls are placed from the back of the z-order forward, so bringing
            // each new control to the front puts it below the ones added earlier. Controls
            // therefore stack top to bottom in the order they are added.
            ppControl.BringToFront();
        }

        #endregion

        #region Event
        /// <summary>
        /// For a right click, display the context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrackingObjectPane_MouseClick(object sender, MouseEventArgs e)
        {
            // Only the right button opens the menu, shown at the click point relative to this
            // control.
            if (e.Button == MouseButtons.Right)
            {
                mpContextMenuStrip.Show(this, e.X, e.Y);
            }
        }
        #region Menu strip item
        #region Draw Menu item
        // switch to the table view
        private void mpTableViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // raise a table view event
            raise_SwitchToTableView();
        }

        // switch to the projection view
        private void mpProjectionViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // raise a projection view event
            raise_SwitchToProjectionView();
        }

        #endregion
        #endregion
        // call back function for the next and previous time selection
        private void TrackingPane_SelectNextTime()
        {
            // raise an event
            raise_SelectNextTime();
        }

        /// <summary>
        /// Forwards a previous-time request from any pane to this control's SelectPreviousTime
        /// subscribers.
        /// </summary>
        private void TrackingPane_SelectPreviousTime()
        {
            // raise an event
            raise_SelectPreviousTime();
        }
        #endregion
        #region Component Designer generated code
        /// <summary>
        /// Separates the translation and rotation items from the three view items in the context
        /// menu.
        /// </summary>
        private System.Windows.Forms.ToolStripSeparator mpToolStripSeparator1;
        /// <summary>
        /// Starts checked and has no Click handler attached, unlike the table and projection items,
        /// which raise events.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mpGraphViewToolStripMenuItem;
        /// <summary>
        /// Top header whose font is made bold and whose colour is tinted in the constructor; a
        /// click on it also opens the context menu.
        /// </summary>
        private System.Windows.Forms.Label mpTitleLabel;
        /// <summary>
        /// Container emptied and refilled by UpdateGraphicsLayout; its height sets the height of
        /// each graph.
        /// </summary>
        private System.Windows.Forms.Panel mpGraphPanel;
        /// <summary>
        /// Shared by all eight panes through AttachContextMenuStrip and owned by the components
        /// container.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip mpContextMenuStrip;
        /// <summary>
        /// Checked by default with CheckOnClick, so translation graphs are shown at start.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mpTranslationToolStripMenuItem;
        /// <summary>
        /// Checked by default, so translation first shows as one combined pane with X, Y and Z all
        /// checked.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mpGroupTransaltionGraphicToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mpXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mpYToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mpZToolStripMenuItem;
        /// <summary>
        /// Unchecked by default, so rotation graphs appear only after the user checks it; the
        /// constructor can also hide it entirely.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mpRotationToolStripMenuItem;
        /// <summary>
        /// Checked by default, so enabling rotation first adds one combined rotation pane.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mpGroupRotationGraphicToolStripMenuItem;
        /// <summary>
        /// The RX, RY and RZ items start unchecked, so the combined rotation pane starts in
        /// SetGraphicMode with no axes.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem mpRXToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mpRYToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mpRZToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mpTableViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mpProjectionViewToolStripMenuItem;
        /// <summary>
        /// Container created first in InitializeComponent; CleanUp disposes it along with the
        /// context menu it owns.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TrackingObjectPane));
            this.mpContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mpTranslationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpGroupTransaltionGraphicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpZToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpRotationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpGroupRotationGraphicToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpRXToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpRYToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpRZToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpGraphViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpTableViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpProjectionViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mpTitleLabel = new System.Windows.Forms.Label();
            this.mpGraphPanel = new System.Windows.Forms.Panel();
            this.mpToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mpContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpContextMenuStrip
            // 
            this.mpContextMenuStrip.AccessibleDescription = null;
            this.mpContextMenuStrip.AccessibleName = null;
            resources.ApplyResources(this.mpContextMenuStrip, "mpContextMenuStrip");
            this.mpContextMenuStrip.BackgroundImage = null;
            this.mpContextMenuStrip.Font = null;
            this.mpContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpTranslationToolStripMenuItem,
            this.mpRotationToolStripMenuItem,
            this.mpToolStripSeparator1,
            this.mpGraphViewToolStripMenuItem,
            this.mpTableViewToolStripMenuItem,
            this.mpProjectionViewToolStripMenuItem});
            this.mpContextMenuStrip.Name = "mpContextMenuStrip";
            // 
            // mpTranslationToolStripMenuItem
            // 
            this.mpTranslationToolStripMenuItem.AccessibleDescription = null;
            this.mpTranslationToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpTranslationToolStripMenuItem, "mpTranslationToolStripMenuItem");
            this.mpTranslationToolStripMenuItem.BackgroundImage = null;
            this.mpTranslationToolStripMenuItem.Checked = true;
            this.mpTranslationToolStripMenuItem.CheckOnClick = true;
            this.mpTranslationToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpTranslationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpGroupTransaltionGraphicToolStripMenuItem,
            this.mpXToolStripMenuItem,
            this.mpYToolStripMenuItem,
            this.mpZToolStripMenuItem});
            this.mpTranslationToolStripMenuItem.Name = "mpTranslationToolStripMenuItem";
            this.mpTranslationToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpTranslationToolStripMenuItem.Click += new System.EventHandler(this.mpTranslationToolStripMenuItem_Click);
            // 
            // mpGroupTransaltionGraphicToolStripMenuItem
            // 
            this.mpGroupTransaltionGraphicToolStripMenuItem.AccessibleDescription = null;
            this.mpGroupTransaltionGraphicToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpGroupTransaltionGraphicToolStripMenuItem, "mpGroupTransaltionGraphicToolStripMenuItem");
            this.mpGroupTransaltionGraphicToolStripMenuItem.BackgroundImage = null;
            this.mpGroupTransaltionGraphicToolStripMenuItem.Checked = true;
            this.mpGroupTransaltionGraphicToolStripMenuItem.CheckOnClick = true;
            this.mpGroupTransaltionGraphicToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpGroupTransaltionGraphicToolStripMenuItem.Name = "mpGroupTransaltionGraphicToolStripMenuItem";
            this.mpGroupTransaltionGraphicToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpGroupTransaltionGraphicToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mpXToolStripMenuItem
            // 
            this.mpXToolStripMenuItem.AccessibleDescription = null;
            this.mpXToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpXToolStripMenuItem, "mpXToolStripMenuItem");
            this.mpXToolStripMenuItem.BackgroundImage = null;
            this.mpXToolStripMenuItem.Checked = true;
            this.mpXToolStripMenuItem.CheckOnClick = true;
            this.mpXToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpXToolStripMenuItem.Name = "mpXToolStripMenuItem";
            this.mpXToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpXToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mpYToolStripMenuItem
            // 
            this.mpYToolStripMenuItem.AccessibleDescription = null;
            this.mpYToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpYToolStripMenuItem, "mpYToolStripMenuItem");
            this.mpYToolStripMenuItem.BackgroundImage = null;
            this.mpYToolStripMenuItem.Checked = true;
            this.mpYToolStripMenuItem.CheckOnClick = true;
            this.mpYToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpYToolStripMenuItem.Name = "mpYToolStripMenuItem";
            this.mpYToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpYToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mpZToolStripMenuItem
            // 
            this.mpZToolStripMenuItem.AccessibleDescription = null;
            this.mpZToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpZToolStripMenuItem, "mpZToolStripMenuItem");
            this.mpZToolStripMenuItem.BackgroundImage = null;
            this.mpZToolStripMenuItem.Checked = true;
            this.mpZToolStripMenuItem.CheckOnClick = true;
            this.mpZToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpZToolStripMenuItem.Name = "mpZToolStripMenuItem";
            this.mpZToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpZToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mpRotationToolStripMenuItem
            // 
            this.mpRotationToolStripMenuItem.AccessibleDescription = null;
            this.mpRotationToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpRotationToolStripMenuItem, "mpRotationToolStripMenuItem");
            this.mpRotationToolStripMenuItem.BackgroundImage = null;
            this.mpRotationToolStripMenuItem.CheckOnClick = true;
            this.mpRotationToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mpGroupRotationGraphicToolStripMenuItem,
            this.mpRXToolStripMenuItem,
            this.mpRYToolStripMenuItem,
            this.mpRZToolStripMenuItem});
            this.mpRotationToolStripMenuItem.Name = "mpRotationToolStripMenuItem";
            this.mpRotationToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpRotationToolStripMenuItem.Click += new System.EventHandler(this.mpRotationToolStripMenuItem_Click);
            // 
            // mpGroupRotationGraphicToolStripMenuItem
            // 
            this.mpGroupRotationGraphicToolStripMenuItem.AccessibleDescription = null;
            this.mpGroupRotationGraphicToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpGroupRotationGraphicToolStripMenuItem, "mpGroupRotationGraphicToolStripMenuItem");
            this.mpGroupRotationGraphicToolStripMenuItem.BackgroundImage = null;
            this.mpGroupRotationGraphicToolStripMenuItem.Checked = true;
            this.mpGroupRotationGraphicToolStripMenuItem.CheckOnClick = true;
            this.mpGroupRotationGraphicToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpGroupRotationGraphicToolStripMenuItem.Name = "mpGroupRotationGraphicToolStripMenuItem";
            this.mpGroupRotationGraphicToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpGroupRotationGraphicToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mpRXToolStripMenuItem
            // 
            this.mpRXToolStripMenuItem.AccessibleDescription = null;
            this.mpRXToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpRXToolStripMenuItem, "mpRXToolStripMenuItem");
            this.mpRXToolStripMenuItem.BackgroundImage = null;
            this.mpRXToolStripMenuItem.CheckOnClick = true;
            this.mpRXToolStripMenuItem.Name = "mpRXToolStripMenuItem";
            this.mpRXToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpRXToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mpRYToolStripMenuItem
            // 
            this.mpRYToolStripMenuItem.AccessibleDescription = null;
            this.mpRYToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpRYToolStripMenuItem, "mpRYToolStripMenuItem");
            this.mpRYToolStripMenuItem.BackgroundImage = null;
            this.mpRYToolStripMenuItem.CheckOnClick = true;
            this.mpRYToolStripMenuItem.Name = "mpRYToolStripMenuItem";
            this.mpRYToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpRYToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mpRZToolStripMenuItem
            // 
            this.mpRZToolStripMenuItem.AccessibleDescription = null;
            this.mpRZToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpRZToolStripMenuItem, "mpRZToolStripMenuItem");
            this.mpRZToolStripMenuItem.BackgroundImage = null;
            this.mpRZToolStripMenuItem.CheckOnClick = true;
            this.mpRZToolStripMenuItem.Name = "mpRZToolStripMenuItem";
            this.mpRZToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpRZToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
            // 
            // mpGraphViewToolStripMenuItem
            // 
            this.mpGraphViewToolStripMenuItem.AccessibleDescription = null;
            this.mpGraphViewToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpGraphViewToolStripMenuItem, "mpGraphViewToolStripMenuItem");
            this.mpGraphViewToolStripMenuItem.BackgroundImage = null;
            this.mpGraphViewToolStripMenuItem.Checked = true;
            this.mpGraphViewToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.mpGraphViewToolStripMenuItem.Name = "mpGraphViewToolStripMenuItem";
            this.mpGraphViewToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // mpTableViewToolStripMenuItem
            // 
            this.mpTableViewToolStripMenuItem.AccessibleDescription = null;
            this.mpTableViewToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpTableViewToolStripMenuItem, "mpTableViewToolStripMenuItem");
            this.mpTableViewToolStripMenuItem.BackgroundImage = null;
            this.mpTableViewToolStripMenuItem.Name = "mpTableViewToolStripMenuItem";
            this.mpTableViewToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpTableViewToolStripMenuItem.Click += new System.EventHandler(this.mpTableViewToolStripMenuItem_Click);
            // 
            // mpProjectionViewToolStripMenuItem
            // 
            this.mpProjectionViewToolStripMenuItem.AccessibleDescription = null;
            this.mpProjectionViewToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.mpProjectionViewToolStripMenuItem, "mpProjectionViewToolStripMenuItem");
            this.mpProjectionViewToolStripMenuItem.BackgroundImage = null;
            this.mpProjectionViewToolStripMenuItem.Name = "mpProjectionViewToolStripMenuItem";
            this.mpProjectionViewToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.mpProjectionViewToolStripMenuItem.Click += new System.EventHandler(this.mpProjectionViewToolStripMenuItem_Click);
            // 
            // mpTitleLabel
            // 
            this.mpTitleLabel.AccessibleDescription = null;
            this.mpTitleLabel.AccessibleName = null;
            resources.ApplyResources(this.mpTitleLabel, "mpTitleLabel");
            this.mpTitleLabel.Font = null;
            this.mpTitleLabel.Name = "mpTitleLabel";
            this.mpTitleLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TrackingObjectPane_MouseClick);
            // 
            // mpGraphPanel
            // 
            this.mpGraphPanel.AccessibleDescription = null;
            this.mpGraphPanel.AccessibleName = null;
            resources.ApplyResources(this.mpGraphPanel, "mpGraphPanel");
            this.mpGraphPanel.BackgroundImage = null;
            this.mpGraphPanel.Font = null;
            this.mpGraphPanel.Name = "mpGraphPanel";
            // 
            // mpToolStripSeparator1
            // 
            this.mpToolStripSeparator1.AccessibleDescription = null;
            this.mpToolStripSeparator1.AccessibleName = null;
            resources.ApplyResources(this.mpToolStripSeparator1, "mpToolStripSeparator1");
            this.mpToolStripSeparator1.Name = "mpToolStripSeparator1";
            // 
            // TrackingObjectPane
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.mpGraphPanel);
            this.Controls.Add(this.mpTitleLabel);
            this.Font = null;
            this.Name = "TrackingObjectPane";
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TrackingObjectPane_MouseClick);
            this.mpContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
