/*
 * A WinForms control that serves as the base for step-by-step entity creation panels working on a
 * native scan section, which it holds only as a raw pointer. It tracks a wizard state that moves
 * Initialization, Selection, ParametersAndResult, Finished. Derived panels override the virtual
 * dispatchers for selection, state moves, viewer commands and restore data. This base decides
 * whether back and next are allowed, cancels creation, and reads validity, colour-map need and
 * messages from the entity at mCurrentEntityIndex. Each of those entity reads first requires state
 * ParametersAndResult and mEntityCreated. The histogram and colour map controls feed each other,
 * and mInUpdate keeps a histogram-driven change from being written back into the entity.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using Viewer3d;
using UtilitiesGui;
using ProcessGui;
using Vx.clEntity2; // the engine's EntityBase

namespace BuildEntityGui
{
	public unsafe partial class AddEntityMethodBase : System.Windows.Forms.UserControl
	{
		//-----------------------------------------------------------------------
		//
		// ControlState:
		// - Evolution of AddEntityPanelBase (used when pressing back/next button)
		//
		//-----------------------------------------------------------------------
		public enum ControlState
		{
			/// <summary>
			/// Initialization is 0, which is also the default value of mCurrentState; neither
			/// constructor assigns that field, so every panel starts in this state.
			/// </summary>
			Initialization = 0,
			Selection,
			ParametersAndResult,
			Finished
		}

		//-----------------------------------------------------------------------
		//
		// Constructor
		//
		//-----------------------------------------------------------------------
		public AddEntityMethodBase(void* ppPrimarySection)
		{
			// mCurrentEntityIndex is -1 until a derived panel stores a real index; the entity
			// calls below cast it to uint, where -1 would become 4294967295.
			mCurrentEntityIndex = -1;
			mEntityCreated = false;
			mpPrimarySection = ppPrimarySection;
			mIsCurveMethod = false;
			mpLastEntityName = null;
			mInUpdate = false;
			mShowConfirmation = false;
			mOldRotationAngle = 0.0F;

			// If InitializeComponent, the ResourceManager or SetHeight throws, the finally block
			// calls base.Dispose(true) to release controls already created, and the exception
			// still propagates. Calling base rather than this.Dispose skips
			// ReleaseManagedResources.
			bool lConstructed = false;
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// Resource Manager for the localisation
				mpResourceManager = new ResourceManager("BuildEntityGui.StringTable", 
					                                         Assembly.GetExecutingAssembly());

				//
				// Initialization
				// 
				double lZero = 0.0;
				// The rotation box starts at 0 to match mOldRotationAngle; "0.0" uses the current
				// culture's decimal separator.
				mpRotationTextBox.Text = lZero.ToString("0.0");

				// ColorMapControl here names the type, so this subscribes to a static event and
				// not to mpEntityPropertyColorMapControl alone. The static event keeps this
				// control reachable until the handler is removed in ReleaseManagedResources.
				ColorMapControl.ValueChanged += new ColorMapControl.ValueChangedDelegate(
                                             ColorMapControl_ValueChanged); 
                mpHistogramControl.IntegralChanged += new 
                                            HistogramControl.IntegralChangedDelegate(
                                            mpHistogramControl_IntegralChanged);        


				// ReSize the control
				SetHeight();

				lConstructed = true;
			}
			finally
			{
				if (!lConstructed)
				{
					base.Dispose(true);
				}
			}
		}

		//---------------------------------------------------------------------------
		//
		//	Constructor designed to run only the design interface
		//	WARNING: cannot be used in any other way. All algorithm functions 
		//  can / will trigger exceptions since they will rely on data not present.
		//
		//---------------------------------------------------------------------------
		public AddEntityMethodBase()
		{
			// Designer-only path: mpPrimarySection stays null, no ResourceManager is made and
			// neither event is subscribed, so any method that casts mpPrimarySection for a native
			// call cannot work here.
			mCurrentEntityIndex = -1;
			mEntityCreated = false;
			mpPrimarySection = null;
			mIsCurveMethod = false;
			mpLastEntityName = null;
			mInUpdate = false;
			mShowConfirmation = false;
			mOldRotationAngle = 0.0F;
			
			bool lConstructed = false;
			try
			{
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				// ReSize the control
				SetHeight();

				lConstructed = true;
			}
			finally
			{
				if (!lConstructed)
				{
					base.Dispose(true);
				}
			}
		}

		#region " Component Designer generated code "
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		//-----------------------------------------------------------------------
		//
		// ReleaseManagedResources
		//
		//-----------------------------------------------------------------------
		private void ReleaseManagedResources()
		{
			if (components != null) 
			{
				components.Dispose();
			}

			// A new delegate for the same method and target compares equal to the one added in the
			// constructor, so -= removes it. Without this, the static event would keep a disposed
			// panel alive and keep calling it.
			ColorMapControl.ValueChanged -= new ColorMapControl.ValueChangedDelegate(
                   ColorMapControl_ValueChanged); 
            mpHistogramControl.IntegralChanged -= new HistogramControl.IntegralChangedDelegate(
                                        mpHistogramControl_IntegralChanged); 
		}

		//-----------------------------------------------------------------------
		//
		// Dispose
		//
		//-----------------------------------------------------------------------
		protected override void Dispose(bool disposing)
		{
			// With disposing true, managed cleanup runs first and base disposal happens in
			// finally, so it still runs if the cleanup throws. On the finalizer path (false), only
			// the base is disposed, because other managed objects may already be finalized.
			if (disposing)
			{
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddEntityMethodBase));
			this.mpConfirmationMakeOriginCheckBox = new System.Windows.Forms.CheckBox();
			this.mpEntityPropertyGroupBox = new System.Windows.Forms.GroupBox();
			this.mpRotationTextBox = new System.Windows.Forms.TextBox();
			this.mpRotationTrackBar = new System.Windows.Forms.TrackBar();
			this.mpRotationMaxLabel = new System.Windows.Forms.Label();
			this.mpRotationMinLabel = new System.Windows.Forms.Label();
			this.mpRotationLabel = new System.Windows.Forms.Label();
			this.mpWidthTextBox = new System.Windows.Forms.TextBox();
			this.mpWidthLabel = new System.Windows.Forms.Label();
			this.mpHeightTextBox = new System.Windows.Forms.TextBox();
			this.mpHeightLabel = new System.Windows.Forms.Label();
			this.mpLengthTextBox = new System.Windows.Forms.TextBox();
			this.mpLengthLabel = new System.Windows.Forms.Label();
			this.mpFlipButton = new System.Windows.Forms.Button();
			this.mpNameTextBox = new System.Windows.Forms.TextBox();
			this.mpNameLabel = new System.Windows.Forms.Label();
			this.mpEntityPropertyColorMapControl = new ProcessGui.ColorMapControl();
			this.mpColorMapGroupBox = new System.Windows.Forms.GroupBox();
			this.mpHistogramControl = new ProcessGui.HistogramControl();
			this.mpHistogramGroupBox = new System.Windows.Forms.GroupBox();
			this.mpEntityPropertyGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpRotationTrackBar)).BeginInit();
			this.mpColorMapGroupBox.SuspendLayout();
			this.mpHistogramGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpConfirmationMakeOriginCheckBox
			// 
			resources.ApplyResources(this.mpConfirmationMakeOriginCheckBox, "mpConfirmationMakeOriginCheckBox");
			this.mpConfirmationMakeOriginCheckBox.Name = "mpConfirmationMakeOriginCheckBox";
			// 
			// mpEntityPropertyGroupBox
			// 
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpRotationTextBox);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpRotationTrackBar);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpRotationMaxLabel);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpRotationMinLabel);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpRotationLabel);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpWidthTextBox);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpWidthLabel);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpHeightTextBox);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpHeightLabel);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpLengthTextBox);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpLengthLabel);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpFlipButton);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpNameTextBox);
			this.mpEntityPropertyGroupBox.Controls.Add(this.mpNameLabel);
			resources.ApplyResources(this.mpEntityPropertyGroupBox, "mpEntityPropertyGroupBox");
			this.mpEntityPropertyGroupBox.Name = "mpEntityPropertyGroupBox";
			this.mpEntityPropertyGroupBox.TabStop = false;
			// 
			// mpRotationTextBox
			// 
			resources.ApplyResources(this.mpRotationTextBox, "mpRotationTextBox");
			this.mpRotationTextBox.Name = "mpRotationTextBox";
			this.mpRotationTextBox.TextChanged += new System.EventHandler(this.mpRotationTextBox_TextChanged);
			// 
			// mpRotationTrackBar
			// 
			resources.ApplyResources(this.mpRotationTrackBar, "mpRotationTrackBar");
			this.mpRotationTrackBar.LargeChange = 10;
			this.mpRotationTrackBar.Maximum = 90;
			this.mpRotationTrackBar.Minimum = -90;
			this.mpRotationTrackBar.Name = "mpRotationTrackBar";
			this.mpRotationTrackBar.TickFrequency = 30;
			this.mpRotationTrackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.mpRotationTrackBar.Scroll += new System.EventHandler(this.mpRotationTrackBar_Scroll);
			// 
			// mpRotationMaxLabel
			// 
			resources.ApplyResources(this.mpRotationMaxLabel, "mpRotationMaxLabel");
			this.mpRotationMaxLabel.Name = "mpRotationMaxLabel";
			// 
			// mpRotationMinLabel
			// 
			resources.ApplyResources(this.mpRotationMinLabel, "mpRotationMinLabel");
			this.mpRotationMinLabel.Name = "mpRotationMinLabel";
			// 
			// mpRotationLabel
			// 
			resources.ApplyResources(this.mpRotationLabel, "mpRotationLabel");
			this.mpRotationLabel.Name = "mpRotationLabel";
			// 
			// mpWidthTextBox
			// 
			resources.ApplyResources(this.mpWidthTextBox, "mpWidthTextBox");
			this.mpWidthTextBox.Name = "mpWidthTextBox";
			this.mpWidthTextBox.TextChanged += new System.EventHandler(this.mpWidthTextBox_TextChanged);
			this.mpWidthTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpWidthLabel
			// 
			resources.ApplyResources(this.mpWidthLabel, "mpWidthLabel");
			this.mpWidthLabel.Name = "mpWidthLabel";
			// 
			// mpHeightTextBox
			// 
			resources.ApplyResources(this.mpHeightTextBox, "mpHeightTextBox");
			this.mpHeightTextBox.Name = "mpHeightTextBox";
			this.mpHeightTextBox.TextChanged += new System.EventHandler(this.mpHeightTextBox_TextChanged);
			this.mpHeightTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpHeightLabel
			// 
			resources.ApplyResources(this.mpHeightLabel, "mpHeightLabel");
			this.mpHeightLabel.Name = "mpHeightLabel";
			// 
			// mpLengthTextBox
			// 
			resources.ApplyResources(this.mpLengthTextBox, "mpLengthTextBox");
			this.mpLengthTextBox.Name = "mpLengthTextBox";
			this.mpLengthTextBox.TextChanged += new System.EventHandler(this.mpLengthTextBox_TextChanged);
			this.mpLengthTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NumericalTextBox_KeyPress);
			// 
			// mpLengthLabel
			// 
			resources.ApplyResources(this.mpLengthLabel, "mpLengthLabel");
			this.mpLengthLabel.Name = "mpLengthLabel";
			// 
			// mpFlipButton
			// 
			resources.ApplyResources(this.mpFlipButton, "mpFlipButton");
			this.mpFlipButton.Name = "mpFlipButton";
			this.mpFlipButton.UseVisualStyleBackColor = true;
			this.mpFlipButton.Click += new System.EventHandler(this.mpFlipButton_Click);
			// 
			// mpNameTextBox
			// 
			resources.ApplyResources(this.mpNameTextBox, "mpNameTextBox");
			this.mpNameTextBox.Name = "mpNameTextBox";
			this.mpNameTextBox.TextChanged += new System.EventHandler(this.mpNameTextBox_TextChanged);
			// 
			// mpNameLabel
			// 
			resources.ApplyResources(this.mpNameLabel, "mpNameLabel");
			this.mpNameLabel.Name = "mpNameLabel";
			// 
			// mpEntityPropertyColorMapControl
			// 
			resources.ApplyResources(this.mpEntityPropertyColorMapControl, "mpEntityPropertyColorMapControl");
			this.mpEntityPropertyColorMapControl.Name = "mpEntityPropertyColorMapControl";
			// 
			// mpColorMapGroupBox
			// 
			this.mpColorMapGroupBox.Controls.Add(this.mpEntityPropertyColorMapControl);
			resources.ApplyResources(this.mpColorMapGroupBox, "mpColorMapGroupBox");
			this.mpColorMapGroupBox.Name = "mpColorMapGroupBox";
			this.mpColorMapGroupBox.TabStop = false;
			// 
			// mpHistogramControl
			// 
			resources.ApplyResources(this.mpHistogramControl, "mpHistogramControl");
			this.mpHistogramControl.Name = "mpHistogramControl";
			// 
			// mpHistogramGroupBox
			// 
			this.mpHistogramGroupBox.Controls.Add(this.mpHistogramControl);
			resources.ApplyResources(this.mpHistogramGroupBox, "mpHistogramGroupBox");
			this.mpHistogramGroupBox.Name = "mpHistogramGroupBox";
			this.mpHistogramGroupBox.TabStop = false;
			// 
			// AddEntityMethodBase
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mpHistogramGroupBox);
			this.Controls.Add(this.mpColorMapGroupBox);
			this.Controls.Add(this.mpEntityPropertyGroupBox);
			this.Controls.Add(this.mpConfirmationMakeOriginCheckBox);
			this.Name = "AddEntityMethodBase";
			this.mpEntityPropertyGroupBox.ResumeLayout(false);
			this.mpEntityPropertyGroupBox.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mpRotationTrackBar)).EndInit();
			this.mpColorMapGroupBox.ResumeLayout(false);
			this.mpHistogramGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		#region "AddEntity methods DISPATCHERS"
		//-----------------------------------------------------------------------
		//
		// Return the viewer's command
		//
		//-----------------------------------------------------------------------
		public virtual Viewer3dCommandBase GetBuildEntityFeaturesViewer3dCommand()
		{
			// Base panels offer no viewer command; derived panels override this and
			// GetBuildEntityViewer3dCommand.
			return null;
		}

		//-----------------------------------------------------------------------
		//
		// Return the viewer's command
		//
		//-----------------------------------------------------------------------
		public virtual Viewer3dCommandBase GetBuildEntityViewer3dCommand()
		{
			return null;
		}

		//---------------------------------------------------------------------------
		//
		//	Vertex selected: image coordinates 
		//
		//---------------------------------------------------------------------------
		public virtual void VertexSelected(Viewer3dControl ppViewer3d, int pX, int pY)
		{
		}

		//---------------------------------------------------------------------------
		//
		//	Image coordinate selected: image coordinates 
		//
		//---------------------------------------------------------------------------
		public virtual void VertexSelected(int pMouseX, int pMouseY, 
											int* ppViewport, 
											double *ppModelViewMatrix, double* ppProjectionMatrix)
		{
		}

		//---------------------------------------------------------------------------
		//
		//	Selection is completed
		//
		//---------------------------------------------------------------------------
		public virtual void SelectionCompleted()
		{
		}

		/// <summary>
		/// The defaults return Initialization without changing mCurrentState; the actual transition
		/// belongs to the overrides.
		/// </summary>
		public virtual ControlState GoToPreviousState()
		{
			return ControlState.Initialization;
		}

		//-----------------------------------------------------------------------
		//
		//	Default does nothing
		//
		//-----------------------------------------------------------------------
		public virtual ControlState GoToNextState()
		{
			return ControlState.Initialization;
		}
		#endregion


		//-----------------------------------------------------------------------
		//
		//	Returns the current state
		//
		//-----------------------------------------------------------------------
		public ControlState GetCurrentControlState()
		{
			return mCurrentState;
		}

		public virtual void Cancel()
		{
			// The entity is removed only if this panel created it, and the flag is cleared so a
			// second Cancel does not remove again. The selection reset always runs.
			// InvalidateViewer does nothing in this base.
			if (mEntityCreated)
			{
				NativeMethods.ScanSection_RemoveCreatedEntity((ScanSection*)mpPrimarySection);
				mEntityCreated = false;
			}

			NativeMethods.ScanSection_ResetSelection((ScanSection*)mpPrimarySection);

			InvalidateViewer();
		}

		public virtual bool CanGoBack()
		{
			// Back is allowed only from ParametersAndResult; every other state, Finished included,
			// returns false.
			return (mCurrentState == ControlState.ParametersAndResult);
		}

		public virtual bool CanGoNext()
		{
			// Next needs ParametersAndResult and a valid entity. IsEntityValid repeats the state
			// check and also requires mEntityCreated, so before creation this returns false.
			if (mCurrentState != ControlState.ParametersAndResult)
			{
				return false; 
			}
			else if (IsEntityValid())
			{
				return true;
			}

			return false;
		}

		public virtual void Tick()
		{
		}

		public bool GetEntityNeedColorMap()
		{
			// Only while an entity exists is mCurrentEntityIndex a real index; the mEntityCreated
			// guard keeps the initial -1 from being cast and passed to the section.
			if (mCurrentState == ControlState.ParametersAndResult && mEntityCreated)
			{
				return NativeMethods.EntityBase_NeedColorMap(NativeMethods.ScanSection_GetEntity((ScanSection*)mpPrimarySection, (uint)mCurrentEntityIndex));
			}

			return false;
		}

		public bool IsEntityValid()
		{
			if (mCurrentState == ControlState.ParametersAndResult && mEntityCreated)
			{
				return NativeMethods.EntityBase_IsValid(NativeMethods.ScanSection_GetEntity((ScanSection*)mpPrimarySection, (uint)mCurrentEntityIndex));
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The base has no state to save or restore. Overrides build a RestoreStateData and read
		/// one back in RestoreState.
		/// </summary>
		public virtual RestoreStateData GetRestoreStateData()
		{
			return null;
		}

		public virtual void RestoreState(RestoreStateData ppRestoreStateData)
		{
		}

		//-----------------------------------------------------------------------
		//
		//	OnPaint: hides the panels in design mode
		//
		//-----------------------------------------------------------------------
		protected override void OnPaint(PaintEventArgs e)
		{
			// In the designer the group boxes and checkbox are hidden on every paint, so the
			// designed surface shows none of them.
			if (DesignMode)
			{
				mpEntityPropertyGroupBox.Visible = false;
				mpHistogramGroupBox.Visible      = false;
				mpColorMapGroupBox.Visible       = false;
				mpConfirmationMakeOriginCheckBox.Visible = false;
			}

			base.OnPaint (e);
		}

		protected virtual void SetCurrentState(ControlState pNewState)
		{
			// Every state change recomputes the control height right after the state is stored.
			mCurrentState = pNewState;
			SetHeight();
		}

		//-----------------------------------------------------------------------
		//
		//	Utility functions for inherited classed
		//
		//-----------------------------------------------------------------------
		protected virtual void InvalidateViewer()
		{
		}

		//-----------------------------------------------------------------------
		//
		//	GetMakeAsOrigin
		//
		//-----------------------------------------------------------------------
		protected bool GetMakeAsOriginChecked()
		{
			// The checkbox counts only while the confirmation area is shown; a box left checked
			// while hidden gives false.
			if (mShowConfirmation && mpConfirmationMakeOriginCheckBox.Checked)
			{
				return true;
			}

			return false;
		}

		//-----------------------------------------------------------------------
		//
		//	CheckForMessage
		//
		//-----------------------------------------------------------------------
		protected string CheckForMessage()
		{
			// Without an entity there is nothing to ask, so this returns an empty string, as it
			// also does for zero messages.
			if (!mEntityCreated)
			{
				return "";
			}

			EntityBase* lpEntity = NativeMethods.ScanSection_GetEntity((ScanSection*)mpPrimarySection, 
				                                        (uint)mCurrentEntityIndex);

			uint llNbMessageToDisplay = NativeMethods.EntityBase_GetMessageCount(lpEntity);
			if (llNbMessageToDisplay == 0)
			{
				return "";
			}

			// Acquire localized resources for messages
			string lMessage = "";
			// Each message code is turned into localized text. Empty texts are skipped, and the
			// others are joined with "\n", with no separator before the first. For example, texts
			// "A", "", "B" give "A\nB". Insert at Length appends.
			for (uint llID = 0; llID < llNbMessageToDisplay; llID++)
			{
				string lTemp = EntityUtilities.MessageToString((int)NativeMethods.EntityBase_GetMessage(lpEntity, llID));
				if (!lTemp.Equals(""))
				{
					if (!lMessage.Equals(""))
					{
						lMessage = lMessage.Insert(lMessage.Length, "\n");
					}
					lMessage = lMessage.Insert(lMessage.Length, lTemp);
				}
			}

			if (lMessage.Equals(""))
			{
				return "";
			}
			else
			{
				return lMessage;
			}
		}

		//---------------------------------------------------------------------------
		//
		//	ColorMapControl_ValueChanged so that adjusted breakpoints trigger a modification
		//	in the associated methods
		//
		//---------------------------------------------------------------------------
		protected virtual void ColorMapControl_ValueChanged(void* ppBoundaries)
		{
			// While mInUpdate is set, the change came from the histogram through SetNominal, so it
			// is ignored. Otherwise the histogram integral is reset to nominal. If an entity
			// exists, the boundaries, read as an ErrorBoundaries pointer, are written into its
			// colour map data.
			if (!mInUpdate)
			{	
				mpHistogramControl.SetIntegralToNominal ();

				if (mCurrentState == ControlState.ParametersAndResult && mEntityCreated)
				{
					NativeMethods.ColorMapData_SetBoundaries(NativeMethods.EntityBase_GetColorMapData(
						NativeMethods.ScanSection_GetEntity((ScanSection*)mpPrimarySection, (uint)mCurrentEntityIndex)), 
                        (ErrorBoundaries*)ppBoundaries);
				}
			}
		}

		private void mpHistogramControl_IntegralChanged(float pUpperValue, float pLowerValue)
		{
			// mInUpdate brackets SetNominal so that any ValueChanged it raises is ignored by
			// ColorMapControl_ValueChanged.
			mInUpdate = true;

			mpEntityPropertyColorMapControl.SetNominal (pUpperValue, pLowerValue);

			mInUpdate = false;
		}

		private void mpNameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			// Renaming happens only once an entity exists. The name is then read back from the
			// section, so mpLastEntityName holds what the entity stored rather than the raw typed
			// text.
			if (mCurrentState == ControlState.ParametersAndResult && mEntityCreated)
			{
                EntityUtilities.RenameEntity((uint)mCurrentEntityIndex,
                                             mpNameTextBox.Text, mpPrimarySection);
                mpLastEntityName = EntityUtilities.GetEntityName((uint)mCurrentEntityIndex, mpPrimarySection);
			}
		}

		/// <summary>
		/// Shared KeyPress filter for the width, height and length boxes.
		/// </summary>
		private void NumericalTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			UtilitiesGui.Utilities.NumericOnly(e);
		}

		//-----------------------------------------------------------------------
		//
		//	SetShowConfirmation
		//
		//-----------------------------------------------------------------------
		[Category("Entity Type"), 
			Description("Show Confirmation GroupBox"),
			DefaultValue(false)]
		public bool ShowConfirmation
		{
			// Designer-visible property. The setter goes through SetShowConfirmation, so the
			// height follows the checkbox's visibility.
			get
			{
				return mShowConfirmation;
			}
			set
			{
				SetShowConfirmation(value);
			}
		}

		public void SetShowConfirmation(bool pShow)
		{
			mShowConfirmation = pShow;
			SetHeight();
		}

		//-----------------------------------------------------------------------
		//
		//	Events
		//
		//-----------------------------------------------------------------------
        public delegate void PopMessageBoxOkDelegate(String pMessage, String pTitle);
        public event PopMessageBoxOkDelegate PopMessageBoxOk;

        public delegate void EnableFacetsSelectTriangleOnlyDelegate(bool pEnable);
        public event EnableFacetsSelectTriangleOnlyDelegate EnableFacetsSelectTriangleOnly;

        public delegate void EnableNextButtonDelegate(bool pEnable, bool pCanUseAutoNext);
        public event EnableNextButtonDelegate EnableNextButton;

		public delegate void ForceGoToNextStateDelegate();
        public event ForceGoToNextStateDelegate ForceGoToNextState;

		public delegate void ForceGoToBackStateDelegate();
        public event ForceGoToBackStateDelegate ForceGoToBackState;

        public event NeedViewerRefreshDelegate NeedViewerRefresh;
		public delegate void NeedViewerRefreshDelegate();

		//-----------------------------------------------------------------------
		//
		//	Data Members
		//
		//-----------------------------------------------------------------------
		internal ControlState	mCurrentState;
		/// <summary>
		/// Index of the created entity within the primary section, passed as uint to each
		/// ScanSection_GetEntity call.
		/// </summary>
		internal int			mCurrentEntityIndex;
		internal bool			mEntityCreated;	// has an entity been created for this instance of this panel

		/// <summary>
		/// Opaque handle cast to ScanSection* on each native call; null when built by the designer
		/// constructor.
		/// </summary>
		protected void*			mpPrimarySection;
		protected bool			mIsCurveMethod;

		private   string		mpLastEntityName;
		/// <summary>
		/// True only during mpHistogramControl_IntegralChanged.
		/// </summary>
		private   bool			mInUpdate;

		//
		// Control for confirmation groupbox
		//
		private	bool		mShowConfirmation;
        internal System.Windows.Forms.GroupBox mpEntityPropertyGroupBox;
        internal System.Windows.Forms.Label mpNameLabel;
        internal System.Windows.Forms.TextBox mpNameTextBox;
        internal System.Windows.Forms.Label mpLengthLabel;
        internal System.Windows.Forms.TextBox mpLengthTextBox;
        internal System.Windows.Forms.Label mpHeightLabel;
        internal System.Windows.Forms.TextBox mpHeightTextBox;
        internal System.Windows.Forms.Label mpWidthLabel;
        internal System.Windows.Forms.TextBox mpWidthTextBox;
        internal System.Windows.Forms.Button mpFlipButton;
        internal System.Windows.Forms.Label mpRotationLabel;
        internal System.Windows.Forms.TextBox mpRotationTextBox;
        internal System.Windows.Forms.Label mpRotationMinLabel;
        /// <summary>
        /// Configured in InitializeComponent to range from -90 to 90, with ticks every 30 and a
        /// large change of 10.
        /// </summary>
        internal System.Windows.Forms.TrackBar mpRotationTrackBar;
        internal System.Windows.Forms.Label mpRotationMaxLabel;
        internal System.Windows.Forms.GroupBox mpHistogramGroupBox;
        internal HistogramControl mpHistogramControl;
        internal System.Windows.Forms.GroupBox mpColorMapGroupBox;
        internal ColorMapControl mpEntityPropertyColorMapControl;
		internal CheckBox mpConfirmationMakeOriginCheckBox;

		//
		// Resource manager for localized strings
		//
		private ResourceManager mpResourceManager;

		//
		// Old angle value to reset to in case an invalid value is entered
		//
		float mOldRotationAngle;
    }
}
