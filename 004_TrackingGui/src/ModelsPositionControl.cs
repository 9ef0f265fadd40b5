using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

using UtilitiesGui;
using ProcessGui;

namespace TrackingGui
{
	/// <summary>
	/// Panel that stacks one PositionControl per tracked model, top-down, and reports the stack's
	/// overall width-to-height ratio so the host can size it.
	/// </summary>
	public partial class ModelsPositionControl : VxGenericToolControl
	{
		public unsafe delegate void UpdateDelegate(TrackingSequence* ppSequence);

		private ResourceManager mpStringManager;
		private float mAspectRatio;

		private bool mAutoClear = false;

		/// <summary>
		/// Holds ModelPositionInformation entries; every walk over it is guarded by
		/// mpModelPositionMutex.
		/// </summary>
		private ArrayList mpModelPosition;
		private Mutex mpModelPositionMutex;

		private IContainer components;

		public ModelsPositionControl()
		{
			// Made first: under Mono the layout (UpdateLayout) already runs inside InitializeComponent.
			mpModelPosition = new ArrayList();
			mpModelPositionMutex = new Mutex();

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Double buffering is recommended for drawing graphics in a control
			// to avoid flicker.
			this.DoubleBuffered = true;

			// Loading language strings
			LocalizationManager.Instance().AttachRegistryLanguage();

			// Loading language strings
			mpStringManager = new ResourceManager("TrackingGui.StringTable", Assembly.GetExecutingAssembly());

			// Getting aspect ratio
			mAspectRatio = (float)Width / (float)Height;

			// The ratio computed just above comes from the designer size; it is replaced on every
			// layout pass.
			Update();
		}

		#region VTools Framework related methods

		public bool AutoClear
		{
			set
			{
				SetAutoClear(value);
			}
			get
			{
				return mAutoClear;
			}
		}

		// This method provides the icon of the GUI control
		public override Icon GetControlIcon()
		{
			Icon wpSoftwareIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
			
			if (wpSoftwareIcon != null)
			{
				return wpSoftwareIcon;
			}

			return null;
		}

		// This method provides the title of the GUI control
		public override String GetControlTitle()
		{
			return GlobalDefinitionsBase.Instance().GetSoftwareName()
				+ mpStringManager.GetString("ModelsPositionControlTitle") + " (" + UnitsManager.LengthUnitSymbol() + ", °)";
		}

		// This method provides the aspect ratio of the control (this may
		// be used for resizing)
		public override float GetAspectRatio()
		{
			return mAspectRatio;
		}

		#endregion

		private void UpdateLayout()
		{
			// Held for the whole rebuild so the list cannot change while its controls are being
			// re-added.
			mpModelPositionMutex.WaitOne();

			SuspendLayout();

			float wLayoutHeight = 0;

			// Children are removed and re-added on each pass, so the list order alone decides the
			// stacking.
			Controls.Clear();

			foreach (ModelPositionInformation wModelPosition in mpModelPosition)
			{
				PositionControl wPositionControl = wModelPosition.PositionControl;

				wPositionControl.Dock = DockStyle.Top;
				wPositionControl.AutoClear = mAutoClear;

				Controls.Add(wPositionControl);

				// With Top docking the control at the front of the z-order sits lowest, so this
				// keeps list order top to bottom.
				wPositionControl.BringToFront();

				// Each child keeps its own ratio at full width, e.g. width 300 and ratio 2.5 give
				// height 120.
				wPositionControl.Height = (int)Math.Ceiling((float)Width / wPositionControl.GetAspectRatio());
				wLayoutHeight += wPositionControl.Height;
			}

			// With an empty list wLayoutHeight stays 0 and float division yields positive infinity
			// rather than throwing.
			mAspectRatio = (float)Width / wLayoutHeight;

			ResumeLayout(true);

			// Must pair with the WaitOne above; an exception in between leaves the mutex held by
			// this thread.
			mpModelPositionMutex.ReleaseMutex();
		}

		private void SetAutoClear([MarshalAs(UnmanagedType.I1)] bool pAutoClear)
		{
			mAutoClear = pAutoClear;

			UpdateLayout();
		}

		/// <summary>
		/// Relayout on resize, since every child's height depends on the current width.
		/// </summary>
		private void ModelsPositionControl_Resize(object sender, EventArgs e)
		{
			UpdateLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new Container();
			this.SuspendLayout();
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Name = "ModelsPositionControl";
			this.Resize += new EventHandler(this.ModelsPositionControl_Resize);
			this.ResumeLayout(false);
		}
	}
}
