/*
 * Wraps a TrackBar, two labels and a GroupBox into one control. Its properties write straight
 * through to those children and keep no state of their own. The numeric properties are the
 * TrackBar's own, so its range rules apply unchanged. Each ValueChanged of the inner TrackBar,
 * whether from the user or from code setting the value, is raised again as the parameterless
 * VxTrackBarControl_ValueChanged event. Subscribers must therefore read VxTrackBarControlValue to
 * learn the new position. InitializeComponent builds the children, loads layout and texts from
 * resources, and starts the bar at a maximum of 100 with tick spacing and large steps of 10.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace UtilitiesGui
{
	/// <summary>
	/// Summary description for VxTrackBarControl.
	/// </summary>
	public class VxTrackBarControl : System.Windows.Forms.UserControl
	{
		//+ ======================================================================================= 
		#region VxTrackBarControl variable declared by designer, send to the container

		private System.Windows.Forms.Label	mpMinLabel;
		private System.Windows.Forms.Label	mpMaxLabel;
		/// <summary>
		/// The only store for every numeric property below; nothing is cached in this class.
		/// </summary>
		private System.Windows.Forms.TrackBar mpTrackBar;
		private System.Windows.Forms.GroupBox mpGroupBox;
		private System.ComponentModel.Container components = null;

		#endregion VxTrackBarControl variable declared by designer, send to the container
		//+ ======================================================================================= 
		#region VxTrackBarControl Properties and events

		// Event's
        
        // Declares a new delegate type.
		public delegate void VxTrackBarControl_ValueChangedDelegate(  );

		/// <summary> Event ValueChanged </summary>
		public event VxTrackBarControl_ValueChangedDelegate VxTrackBarControl_ValueChanged;

		/// <summary>
		/// The delegate is copied to a local first, so a handler removed between the null check and
		/// the call cannot leave a null to invoke.
		/// </summary>
		private void InvokeVxTrackBarControl_ValueChanged( )
		{
			VxTrackBarControl_ValueChangedDelegate lVxTrackBarControl_ValueChanged = VxTrackBarControl_ValueChanged;
			// With no subscribers, the change is dropped silently.
			if (lVxTrackBarControl_ValueChanged != null)
			{
				// Invokes the delegates.
				lVxTrackBarControl_ValueChanged();
			}
		}	// InvokeVxTrackBarControl_ValueChanged

        // Titles
		[System.ComponentModel.Category("VxTrackBarControl"),
		System.ComponentModel.Localizable(true),
		System.ComponentModel.Description("VxTrackBarControl Title text ?")]
		public string VxTrackBarControlTitle
		{ 
			get { return mpGroupBox.Text;	}
			// The group box caption is the visible title.
			set { mpGroupBox.Text = value;	} 
		}

		[System.ComponentModel.Category("VxTrackBarControl"),
		System.ComponentModel.Localizable(true),
		System.ComponentModel.Description("VxTrackBarControl minimum text ?")]
		public string VxTrackBarMinimumText
		{ 
			get { return mpMinLabel.Text;	}
			// Label text only; it is not tied to the numeric minimum, so the two can disagree.
			set { mpMinLabel.Text = value; }
		}


		[System.ComponentModel.Category("VxTrackBarControl"),
		System.ComponentModel.Localizable(true),
		System.ComponentModel.Description("VxTrackBarControl maximum text ?")]
		public string VxTrackBarMaximumText
		{ 
			get { return mpMaxLabel.Text;	}
			// Label text only; it is not tied to the numeric maximum, so the two can disagree.
			set { mpMaxLabel.Text = value;	} 
		}

        // Track values
		[System.ComponentModel.Category("VxTrackBarControl"),
		System.ComponentModel.Description("VxTrackBarControl Minimum value ?")]
		public int VxTrackBarControlMinimum
		{ 
			get { return mpTrackBar.Minimum;	}
			// No checks here; the TrackBar's own range rules decide what is accepted.
			set { mpTrackBar.Minimum = value;	} 
		}

		[System.ComponentModel.Category("VxTrackBarControl"),
		System.ComponentModel.Description("VxTrackBarControl Maximum value ?")]
		public int VxTrackBarControlMaximum
		{ 
			get { return mpTrackBar.Maximum;	}
			set { mpTrackBar.Maximum = value;	} 
		}

		[System.ComponentModel.Category("VxTrackBarControl"),
		System.ComponentModel.Description("VxTrackBarControl Value ?")]
		public int VxTrackBarControlValue
		{ 
			get { return mpTrackBar.Value;	}
			// The TrackBar rejects a value outside Minimum..Maximum with
			// ArgumentOutOfRangeException. An accepted change raises
			// VxTrackBarControl_ValueChanged through mpTrackBar_ValueChanged.
			set { mpTrackBar.Value = value;	} 
		}

		[System.ComponentModel.Category("VxTrackBarControl"),
		System.ComponentModel.Description("VxTrackBarControl TickFrequency ?")]
		public int VxTrackBarControlTickFrequency
		{ 
			get { return mpTrackBar.TickFrequency;	}
			// Spacing of tick marks in value units; with the designer's 10, a mark is drawn every
			// 10 units on both sides of the bar.
			set { mpTrackBar.TickFrequency = value;	} 
		}

		[System.ComponentModel.Category("VxTrackBarControl"),
		System.ComponentModel.Description("VxTrackBarControl Large Change ?")]
		public int VxTrackBarControlLargeChange
		{ 
			get { return mpTrackBar.LargeChange;	}
			// Step used for Page Up, Page Down and clicks on the track beside the thumb.
			set { mpTrackBar.LargeChange = value;	} 
		}

		[System.ComponentModel.Category("VxTrackBarControl"),
		System.ComponentModel.Description("VxTrackBarControl Small Change ?")]
		public int VxTrackBarControlSmallChange
		{ 
			get { return mpTrackBar.SmallChange;	}
			// Step used for the arrow keys.
			set { mpTrackBar.SmallChange = value;	} 
		}

		//+ ======================================================================================= 
		//! <summary>dispose method</summary>
		//+ ======================================================================================= 
		protected override void Dispose( bool disposing )
		{
			try
			{
				if( disposing )
				{
					if (components != null)
					{
						components.Dispose();
					}
				} 
			}
			finally
			{
				// Base disposal runs even if disposing the container throws, and it also releases
				// the child controls held in Controls.
				base.Dispose( disposing );
			}

		}	// Dispose

		//+ ======================================================================================= 
		//! <summary>
		//! mpTrackBar_ValueChanged
		//! </summary>	
		//+ ======================================================================================= 
		private void mpTrackBar_ValueChanged(object sender, System.EventArgs e)
		{
			// Send info to the containers...
			InvokeVxTrackBarControl_ValueChanged();
		} //! </VxTrackBarControl::mpTrackBar_ValueChanged>

		#endregion VxTrackBarControl Properties and events
		//+ ======================================================================================= 
		#region VxTrackBarControl Declaration of autogenerated methods and related variables

		///! <summary> Constructor </summary>
		public VxTrackBarControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		} //! </VxTrackBarControl::VxTrackBarControl>

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VxTrackBarControl));
			this.mpTrackBar = new System.Windows.Forms.TrackBar();
			this.mpGroupBox = new System.Windows.Forms.GroupBox();
			this.mpMaxLabel = new System.Windows.Forms.Label();
			this.mpMinLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.mpTrackBar)).BeginInit();
			this.mpGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpTrackBar
			// 
			resources.ApplyResources(this.mpTrackBar, "mpTrackBar");
			this.mpTrackBar.LargeChange = 10;
			this.mpTrackBar.Maximum = 100;
			this.mpTrackBar.Name = "mpTrackBar";
			this.mpTrackBar.TickFrequency = 10;
			this.mpTrackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
			this.mpTrackBar.ValueChanged += new System.EventHandler(this.mpTrackBar_ValueChanged);
			// 
			// mpGroupBox
			// 
			this.mpGroupBox.Controls.Add(this.mpMaxLabel);
			this.mpGroupBox.Controls.Add(this.mpMinLabel);
			this.mpGroupBox.Controls.Add(this.mpTrackBar);
			resources.ApplyResources(this.mpGroupBox, "mpGroupBox");
			this.mpGroupBox.Name = "mpGroupBox";
			this.mpGroupBox.TabStop = false;
			// 
			// mpMaxLabel
			// 
			resources.ApplyResources(this.mpMaxLabel, "mpMaxLabel");
			this.mpMaxLabel.Name = "mpMaxLabel";
			// 
			// mpMinLabel
			// 
			resources.ApplyResources(this.mpMinLabel, "mpMinLabel");
			this.mpMinLabel.Name = "mpMinLabel";
			// 
			// VxTrackBarControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mpGroupBox);
			this.Name = "VxTrackBarControl";
			((System.ComponentModel.ISupportInitialize)(this.mpTrackBar)).EndInit();
			this.mpGroupBox.ResumeLayout(false);
			this.mpGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}	// InitializeComponent
		#endregion VxTrackBarControl Declaration of autogenerated methods and related variables
	}
} // namespace UtilitiesGui
