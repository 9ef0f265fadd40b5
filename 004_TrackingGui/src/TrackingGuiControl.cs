/*
 * Hosts a vertical stack of TrackingObjectPane graphs above a bottom strip that holds a horizontal
 * value axis pane and an HZoomScrollBar. Callers add or remove panes by name along with a
 * TrackingSequence pointer. Each change rebuilds the zoom bar range, lays out the panes again to
 * share the panel height, and refreshes the graphs through CallRefresh. The zoom bar's index range
 * is mapped linearly onto the stored time minimum and maximum, which gives the visible horizontal
 * range pushed to every pane. Events raised by the panes and by the zoom bar are relayed outward
 * through this control's own events.
 */
#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace TrackingGui
{
	/// <summary>
	/// Control displaying the tracking graphs of the tracked objects.
	/// </summary>
	public class TrackingGuiControl : UserControl
	{
		public event MouseClickOnGraphDelegate MouseClickOnGraph;
		/// <summary>
		/// Each raise_ helper checks for subscribers first, so raising an event with nobody
		/// attached does nothing.
		/// </summary>
		protected void raise_MouseClickOnGraph(float value0, float value1, int value2)
		{
			if(MouseClickOnGraph != null)
				MouseClickOnGraph( value0,  value1,  value2);
		}
		public delegate void MouseClickOnGraphDelegate(float pHorizontalValue, float pVerticalValue, int pHorizontalIndex);
		
		public event SwitchToTableViewDelegate SwitchToTableView;
		protected void raise_SwitchToTableView()
		{
			if(SwitchToTableView != null)
				SwitchToTableView();
		}
		public delegate void SwitchToTableViewDelegate();
		
		public event SwitchToProjectionViewDelegate SwitchToProjectionView;
		protected void raise_SwitchToProjectionView()
		{
			if(SwitchToProjectionView != null)
				SwitchToProjectionView();
		}
		public delegate void SwitchToProjectionViewDelegate();
		
		public event SelectNextTimeDelegate SelectNextTime;
		protected void raise_SelectNextTime()
		{
			if(SelectNextTime != null)
				SelectNextTime();
		}
		public delegate void SelectNextTimeDelegate();
		
		public event SelectPreviousTimeDelegate SelectPreviousTime;
		protected void raise_SelectPreviousTime()
		{
			if(SelectPreviousTime != null)
				SelectPreviousTime();
		}
		public delegate void SelectPreviousTimeDelegate();
		
		// Model variable pointing to the TrackingSequence
		unsafe private TrackingSequence* mpSequence;

		#region Variables
		// Number of models
		private int mOldModelCount = -1;
		#region FormLoad
		// Is this form initialised
		private bool mInitialized = false;
		#endregion
		#region Misc
		// Minimum graph pixel height in case we can't scale all graphs
		private int mMinimumGraphHeight = 65;
	
		// Horizontal minimum graphic value width
		private float mMinimumGraphValueWidth = 5.0f;
		#endregion
		
		#region Zoom Horizontal Scroller
		// Range minimum value of the zoom scrollbar index
		private int mMinimumVisibleRangeIndex = 0;

		// Range maximum value of the zoom scrollbar index
		private int mMaximumVisibleRangeIndex = 50;

		#endregion		

		#region GraphTab
		/// <summary>
		/// Set to true by every add or remove and cleared by UpdateGraphicsLayout.
		/// </summary>
		private bool mNeedUpdateGraph = false;
		#endregion
		
		#region Update Graphics Control
		/// <summary>
		/// True while a marshalled RefreshAndUpdateGraph call is queued on the UI thread, so
		/// repeated calls from other threads queue only one.
		/// </summary>
		private bool mUpdateRequested = false;
		#endregion
		
		#region GuiState Information
		private uint mTimeMinimum;	// Stored current time minimum from the model
		private uint mTimeMaximum;	// Stored current time maximum from the model
		#endregion
		
		/// <summary>
		/// Ordered list of TrackingObjectPane; this order is the top-to-bottom layout order and the
		/// order used for lookups by name.
		/// </summary>
		private System.Collections.ArrayList mpObjectsPane;
		private System.Windows.Forms.Panel mpGraphPanel;
		private System.Windows.Forms.Panel mpBottomPanel;
		private TrackingPane mpHValueTrackingPane;
		private HZoomScrollBar mpZoomScrollBar;
		private System.ComponentModel.IContainer components = null;

		// Constructor
		public TrackingGuiControl()
		{
			// Stays false if any step below throws, so the finally block disposes the partly built
			// control instead of leaving it alive.
			bool handleCreated = false;

			try
			{
				InitializeComponent();
		
				mpObjectsPane = new ArrayList();

				#region Form events links

				// The zoom bar's next and previous time requests share the same handlers as the
				// panes' requests, so both reach the outer SelectNextTime and SelectPreviousTime
				// events.
				mpZoomScrollBar.ValueRangeChanged += new HZoomScrollBar.ValueRangeChangedDelegate(mpZoomScrollBar_ValueRangeChanged);
				mpZoomScrollBar.SelectNextTime += new HZoomScrollBar.SelectNextTimeDelegate(mpObjectsPane_SelectNextTime);
				mpZoomScrollBar.SelectPreviousTime += new HZoomScrollBar.SelectPreviousTimeDelegate(mpObjectsPane_SelectPreviousTime);
				#endregion

				// UpdateGraphicsLayout does nothing until this is set; InitializeComponent assigns
				// Size, which raises OnSizeChanged while mpObjectsPane is still null.
				mInitialized = true;
				handleCreated = true;
			}
			finally
			{
				if (!handleCreated)
				{
					base.Dispose(true);
				}
			}
		}
		
		#endregion	Variables
		
		unsafe public void AddNewObject(string ppObjectName, TrackingSequence * ppTrackingSequence, int pModelIndex, int pFeatureIndex, bool pIsCoded, bool pUpdateGraphics, bool pCanUseRotation, int pIndex)
		{
			TrackingObjectPane tmpTrackingObjectPane;
			
			// A negative pIndex appends the pane, and any other value inserts it at that position;
			// ArrayList.Insert throws if the index is greater than Count.
			tmpTrackingObjectPane =  new TrackingObjectPane(ppTrackingSequence, pModelIndex, pFeatureIndex, pIsCoded, ppObjectName, pCanUseRotation);
			if(pIndex<0)
				mpObjectsPane.Add(tmpTrackingObjectPane);
			else
				mpObjectsPane.Insert(pIndex, tmpTrackingObjectPane);

			tmpTrackingObjectPane.Dock = DockStyle.Top;
			
			#region Create events for tracking object.
			// The control subscribes to all six pane events, and ReleaseResources removes the same
			// six handlers when the control is disposed.
			tmpTrackingObjectPane.GraphCountChanged += new TrackingObjectPane.GraphCountChangedDelegate(mpObjectsPane_GraphCountChanged);
			tmpTrackingObjectPane.MouseClickOnGraph += new TrackingObjectPane.MouseClickOnGraphDelegate(mpObjectsPane_MouseClickOnGraph);
			tmpTrackingObjectPane.SwitchToTableView += new TrackingObjectPane.SwitchToTableViewDelegate(mpObjectsPane_SwitchToTableView);
			tmpTrackingObjectPane.SwitchToProjectionView += new TrackingObjectPane.SwitchToProjectionViewDelegate(mpObjectsPane_SwitchToProjectionView);
			tmpTrackingObjectPane.SelectNextTime += new TrackingObjectPane.SelectNextTimeDelegate(mpObjectsPane_SelectNextTime);
			tmpTrackingObjectPane.SelectPreviousTime += new TrackingObjectPane.SelectPreviousTimeDelegate(mpObjectsPane_SelectPreviousTime);
			#endregion
			
			// The zoom bar is rebuilt from the sequence before the layout pass, so the refresh
			// works with the new visible index range.
			UpdateZoomScrollBar(ppTrackingSequence);
			
			mNeedUpdateGraph = true;
			if(pUpdateGraphics)
				CallRefresh(false, ppTrackingSequence);
		}
		unsafe public void AddNewObject(string ppObjectName, TrackingSequence * ppTrackingSequence, int pModelIndex, int pFeatureIndex, bool pIsCoded, bool pUpdateGraphics, bool pCanUseRotation)
		{
			// Passes -1 so the pane is appended at the end.
			AddNewObject(ppObjectName, ppTrackingSequence, pModelIndex, pFeatureIndex, pIsCoded, pUpdateGraphics, pCanUseRotation, -1);
		}
		unsafe public void AddNewObject(string ppObjectName, TrackingSequence * ppTrackingSequence, int pModelIndex, bool pUpdateGraphics, bool pCanUseRotation, int pIndex)
		{
			// Feature index -1 and pIsCoded false are the values this overload supplies for the
			// full constructor.
			AddNewObject(ppObjectName, ppTrackingSequence, pModelIndex, -1, false, pUpdateGraphics, pCanUseRotation, pIndex);
		}
		unsafe public void AddNewObject(string ppObjectName, TrackingSequence * ppTrackingSequence, int pModelIndex, bool pUpdateGraphics, bool pCanUseRotation)
		{
			AddNewObject(ppObjectName, ppTrackingSequence, pModelIndex, pUpdateGraphics, pCanUseRotation, -1);
		}

		/// <summary>
		/// Query if object already get a TrackingObjectPane.
		/// </summary>
		/// <param name="ppObjectName">The given object name.</param>
		/// <returns>True if the object is find, false otherwise.</returns>
		public bool ContainObject(string ppObjectName)
		{
			foreach (TrackingObjectPane tmpTrackingObjectPane in mpObjectsPane)
			{
				// Uses string.Equals, so the match is case-sensitive and exact.
				if (tmpTrackingObjectPane.ObjectName.Equals(ppObjectName))
					return true;
			}
			return false;
		}
		
		unsafe public void RemoveObject(string ppObjectName, bool pUpdateGraphics, TrackingSequence * ppSequence)
		{
			foreach (TrackingObjectPane tmpTrackingObjectPane in mpObjectsPane)
			{
				if (tmpTrackingObjectPane.ObjectName.Equals(ppObjectName))
				{
					// Only the first pane with a matching name is removed; the break is required
					// because continuing an ArrayList enumeration after Remove throws.
					mpObjectsPane.Remove(tmpTrackingObjectPane);
					break;
				}
			}
			
			// Runs even when no pane matched, so the zoom bar and layout are still rebuilt.
			UpdateZoomScrollBar(ppSequence);
			mNeedUpdateGraph = true;
			
			if(pUpdateGraphics)
				CallRefresh(false, ppSequence);
		}
	
		unsafe public void RemoveAllObject()
		{
			mpObjectsPane.Clear();
			
			// Resets the visible indices to 0..50 and the axis to 0..5, since
			// mMinimumGraphValueWidth is 5; the list is already empty, so only
			// mpHValueTrackingPane gets the default range.
			mMinimumVisibleRangeIndex = 0;
			mMaximumVisibleRangeIndex = 50;
			SetGraphicDefaultHVisibleRange(0.0f);
			// A null sequence disables the zoom bar and pushes the 0..50 indices set just above.
			UpdateZoomScrollBar(null);
			
			mNeedUpdateGraph = true;
			
			CallRefresh(false, null);
		}

		unsafe public void UpdateObjectData(TrackingSequence * ppSequence)
		{
			// With a null sequence nothing happens, not even a redraw.
			if(ppSequence != null)
			{
				foreach(TrackingObjectPane tmpTrackingObjectPane in mpObjectsPane)
				{
					tmpTrackingObjectPane.UpdateDataArray();
				}
				// The stored bounds are the source range for ZoomScrollToGraphicValue; if the
				// maximum is not above the minimum, that method falls back to the axis pane's
				// current range.
				mTimeMinimum = Module1.ib(ppSequence);
				mTimeMaximum = Module1.ia(ppSequence);

				SelectedTime = Module1.hn(ppSequence);
				
				// The refresh-only path skips the layout pass because pane heights do not change
				// when only the data changes.
				CallRefresh(true, ppSequence);
			}
		}
		
		unsafe public void UpdateGraphics(TrackingSequence * ppSequence)
		{
			CallRefresh(false, ppSequence);
		}
		public void UpdateZoomToShowAll()
		{
			mpZoomScrollBar.Enabled = true;
			// Only the bar and the stored indices change here; the graphs take the full range at
			// the next refresh.
			mpZoomScrollBar.ValueRange = new int[]{mpZoomScrollBar.Minimum, mpZoomScrollBar.Maximum};
			mMinimumVisibleRangeIndex = mpZoomScrollBar.Minimum;
			mMaximumVisibleRangeIndex = mpZoomScrollBar.Maximum;
		}


		#region Properties

		/// <summary>
		/// Get of Set the selected time
		/// </summary>
		[DefaultValue(0)]
		[Description("Get of Set the selected time")]
		[Category("Graph")]
		public uint SelectedTime
		{
			get
			{
				// Reads the first pane, so at least one pane must exist; the setter keeps all
				// panes at the same time.
				return ((TrackingObjectPane)mpObjectsPane[0]).SelectedTime;
			}
			set
			{
				foreach(TrackingObjectPane tmpTrackingObjectPane in mpObjectsPane)
				{
					tmpTrackingObjectPane.SelectedTime = value;
				}
			}
		}

		#endregion

		#region Dispose
		/// <summary>
		///	Release the components and unhook the tracking object events.
		/// </summary>
		private void ReleaseResources()
		{
			if (components != null)
				components.Dispose();

			// Each `new` delegate matches the handler added in AddNewObject by target and method,
			// so -= removes that subscription.
			foreach (TrackingObjectPane tmpTrackingObjectPane in mpObjectsPane)
			{
				tmpTrackingObjectPane.GraphCountChanged -= new TrackingObjectPane.GraphCountChangedDelegate(mpObjectsPane_GraphCountChanged);
				tmpTrackingObjectPane.MouseClickOnGraph -= new TrackingObjectPane.MouseClickOnGraphDelegate(mpObjectsPane_MouseClickOnGraph);
				tmpTrackingObjectPane.SwitchToTableView -= new TrackingObjectPane.SwitchToTableViewDelegate(mpObjectsPane_SwitchToTableView);
				tmpTrackingObjectPane.SwitchToProjectionView -= new TrackingObjectPane.SwitchToProjectionViewDelegate(mpObjectsPane_SwitchToProjectionView);
				tmpTrackingObjectPane.SelectNextTime -= new TrackingObjectPane.SelectNextTimeDelegate(mpObjectsPane_SelectNextTime);
				tmpTrackingObjectPane.SelectPreviousTime -= new TrackingObjectPane.SelectPreviousTimeDelegate(mpObjectsPane_SelectPreviousTime);
			}
		}

		/// <summary>
		///	Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block makes sure base.Dispose runs even if releasing the components
				// or unhooking a pane throws.
				try
				{
					ReleaseResources();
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
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mpGraphPanel = new System.Windows.Forms.Panel();
			this.mpBottomPanel = new System.Windows.Forms.Panel();
			this.mpHValueTrackingPane = new TrackingPane();
			this.mpZoomScrollBar = new HZoomScrollBar();
			this.mpBottomPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// mpGraphPanel
			// 
			this.mpGraphPanel.AutoScroll = true;
			this.mpGraphPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mpGraphPanel.Location = new System.Drawing.Point(0, 0);
			this.mpGraphPanel.Name = "mpGraphPanel";
			this.mpGraphPanel.Size = new System.Drawing.Size(726, 229);
			this.mpGraphPanel.TabIndex = 1;
			// 
			// mpBottomPanel
			// 
			this.mpBottomPanel.Controls.Add(this.mpHValueTrackingPane);
			this.mpBottomPanel.Controls.Add(this.mpZoomScrollBar);
			this.mpBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mpBottomPanel.Location = new System.Drawing.Point(0, 229);
			this.mpBottomPanel.MaximumSize = new System.Drawing.Size(0, 37);
			this.mpBottomPanel.MinimumSize = new System.Drawing.Size(0, 37);
			this.mpBottomPanel.Name = "mpBottomPanel";
			this.mpBottomPanel.Size = new System.Drawing.Size(726, 37);
			this.mpBottomPanel.TabIndex = 2;
			// 
			// mpHValueTrackingPane
			// 
			this.mpHValueTrackingPane.GraphicDisplayMode = ModelInformation.AxisType.Type.AxisFrame;
			this.mpHValueTrackingPane.HVisibleRange = new float[] {
	0F, 5F};
			this.mpHValueTrackingPane.Location = new System.Drawing.Point(0, 1);
			this.mpHValueTrackingPane.MinimumSize = new System.Drawing.Size(150, 15);
			this.mpHValueTrackingPane.Name = "mpHValueTrackingPane";
			this.mpHValueTrackingPane.ShowHorizontalValueOnly = true;
			this.mpHValueTrackingPane.Size = new System.Drawing.Size(726, 15);
			this.mpHValueTrackingPane.TabIndex = 1;
			// 
			// mpZoomScrollBar
			// 
			this.mpZoomScrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.mpZoomScrollBar.Enabled = false;
			this.mpZoomScrollBar.Location = new System.Drawing.Point(0, 16);
			this.mpZoomScrollBar.MinimumSize = new System.Drawing.Size(40, 21);
			this.mpZoomScrollBar.Name = "mpZoomScrollBar";
			this.mpZoomScrollBar.Size = new System.Drawing.Size(726, 21);
			this.mpZoomScrollBar.TabIndex = 0;
			this.mpZoomScrollBar.ValueRange = new int[] {
	0, 5};
			// 
			// TrackingGuiControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mpGraphPanel);
			this.Controls.Add(this.mpBottomPanel);
			this.Name = "TrackingGuiControl";
			this.Size = new System.Drawing.Size(726, 266);
			this.mpBottomPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
		/// <summary>
		/// Function called to update the layout and manage the 
		/// Graph tab graph controls in the GraphMainPanel.
		/// </summary>
		private void UpdateGraphicsLayout()
		{
			if (mInitialized)
			{
				mNeedUpdateGraph = false;
				
				mpGraphPanel.SuspendLayout();
				// Panes are removed and added again on every pass, so the panel's children always
				// match mpObjectsPane.
				mpGraphPanel.Controls.Clear();

				// Reset the scrollbar position
				mpGraphPanel.VerticalScroll.Value = 0;
				int tmpTotalGraphCount=0;
				
				TrackingObjectPane tmpTrackingObjectPane;
				
				#region Compute the minimum tracking pane height
				int tmpTotalTitleHeight = 0;
				
				foreach (TrackingObjectPane tmpTrackingObjectPane2 in mpObjectsPane)
				{
					tmpTrackingObjectPane = (TrackingObjectPane)tmpTrackingObjectPane2;
					mpGraphPanel.Controls.Add(tmpTrackingObjectPane);
					// Bringing each pane to the front in list order makes the Top docking stack
					// follow the list, with the first pane at the top.
					tmpTrackingObjectPane.BringToFront();
					tmpTotalGraphCount += tmpTrackingObjectPane.GraphCount;
					tmpTotalTitleHeight += tmpTrackingObjectPane.TitleHeight;
				}
				
				int tmpMinimumGraphHeight = mMinimumGraphHeight;
				
				// Example: panel height 400 and titles totalling 40 give (400-40)/65 = 5 graphs
				// that fit at the minimum height.
				int tmpPossibleGraphOutputCount = (mpGraphPanel.Height-tmpTotalTitleHeight) / mMinimumGraphHeight;
				// If the graphs fit, they share the space: 4 graphs give 360/4-1 = 89 pixels each.
				// If more graphs exist than fit, or there are none, each keeps 65 and the
				// AutoScroll panel scrolls.
				if (tmpTotalGraphCount <= tmpPossibleGraphOutputCount && tmpTotalGraphCount>0)
				{
					tmpMinimumGraphHeight = (mpGraphPanel.Height-tmpTotalTitleHeight) / tmpTotalGraphCount - 1;
				}
				#endregion
					
				#region Compute the real height for each tracking panes
				foreach (TrackingObjectPane tmpTrackingObjectPane2 in mpObjectsPane)
				{
					tmpTrackingObjectPane = (TrackingObjectPane)tmpTrackingObjectPane2;
						
					// A pane's height is its title plus one graph slot per graph it reports.
					int tmpTrackingObjectHeight = tmpTrackingObjectPane.GraphCount * tmpMinimumGraphHeight;
					tmpTrackingObjectPane.Height = tmpTrackingObjectPane.TitleHeight + tmpTrackingObjectHeight;
					tmpTrackingObjectPane.UpdateGraphicsLayout();
				}
				#endregion
				
				#region Position the hvalue tracking pane
				mpHValueTrackingPane.Top = 1;
				mpHValueTrackingPane.Left = 0;

				mpHValueTrackingPane.Height = 15;
				mpHValueTrackingPane.Width = mpGraphPanel.Width;
				#endregion

				mpGraphPanel.ResumeLayout(true);
				mpGraphPanel.PerformLayout();
			}
		}

		/// <summary>
		/// pRefreshOnly only decides whether the layout pass runs; the graph refresh below always
		/// calls RefreshGraphics(false).
		/// </summary>
		unsafe private void CallRefresh(bool pRefreshOnly, TrackingSequence * ppSequence)
		{
			if(!pRefreshOnly)
				UpdateGraphicsLayout();
			
			// A null sequence leaves the selected time unchanged, which is what the zoom bar and
			// removal paths rely on.
			if(ppSequence != null)
				SelectedTime = Module1.hn(ppSequence);

			RefreshAndUpdateGraph();
		}
		#region Update Data Functions
		private void RefreshGraphics(bool pRefreshOnly)
		{
			// Both ends of the zoom index range are converted once and then passed to every pane
			// and to the axis pane, so they all show the same horizontal window.
			float tmpRefrVisibleMinimum = ZoomScrollToGraphicValue(mMinimumVisibleRangeIndex);
			float tmpRefrVisibleMaximum = ZoomScrollToGraphicValue(mMaximumVisibleRangeIndex);
			
			foreach(TrackingObjectPane tmpTrackingObjectPane2 in mpObjectsPane)
			{
				tmpTrackingObjectPane2.RefreshGraphics(pRefreshOnly, tmpRefrVisibleMinimum, tmpRefrVisibleMaximum);
			}

			mpHValueTrackingPane.HVisibleRange = new float[]{tmpRefrVisibleMinimum, tmpRefrVisibleMaximum};
		}

		private void RefreshAndUpdateGraph()
		{
			// When called from a non-UI thread, the method posts itself back through BeginInvoke,
			// and the flag stops further posts until the queued call runs and clears it.
			if (InvokeRequired)
			{
				if (mUpdateRequested==false)
				{
					mUpdateRequested = true;
					BeginInvoke(new MethodInvoker(RefreshAndUpdateGraph));
				}
			}
			else
			{
				mUpdateRequested = false;
				RefreshGraphics(false);
			}
		}
		#endregion
		
		#region Zoom Horizontal Scroll
		unsafe private void UpdateZoomScrollBar(TrackingSequence* ppSequence)
		{
			HZoomScrollBar tmpHZoomScrollBar;

			// A null sequence disables the bar and shows the stored indices unchanged.
			if(ppSequence==null)
			{
				mpZoomScrollBar.Enabled = false;
				
				mpZoomScrollBar.ValueRange = new int[]{mMinimumVisibleRangeIndex, mMaximumVisibleRangeIndex};
			}
			else
			{
				uint tmpValue = Module1.hz(ppSequence);

				// If Module1.hz returns 0, the bar is disabled and the visible indices are set to
				// the bar's full range.
				if(tmpValue<1)
				{
					mpZoomScrollBar.Enabled = false;
					mpZoomScrollBar.ValueRange = new int[]{mpZoomScrollBar.Minimum, mpZoomScrollBar.Maximum};
					
					tmpHZoomScrollBar = (HZoomScrollBar)mpZoomScrollBar;
					mMinimumVisibleRangeIndex = tmpHZoomScrollBar.Minimum;
					mMaximumVisibleRangeIndex = tmpHZoomScrollBar.Maximum;
				}
				else
				{
					mpZoomScrollBar.Enabled = true;
					mpZoomScrollBar.Minimum = 0;
					
					// The bar's resolution depends on the returned value: up to 100 gives 0..100,
					// up to 1000 gives 0..500, and larger values give 0..1000.
					if(tmpValue<=100)
					{
						mpZoomScrollBar.Maximum = 100;
						mpZoomScrollBar.SmallChange = 1;
						mpZoomScrollBar.LargeChange = 10;
						mpZoomScrollBar.ValueRange = new int[]{0, 100};
					}
					else if(tmpValue<=1000)
					{
						mpZoomScrollBar.Maximum = 500;
						// The division is done on uint before the cast, so it truncates: 550 gives
						// SmallChange 5 and LargeChange 55.
						mpZoomScrollBar.SmallChange = (int)Math.Round((double)(tmpValue/100));
						mpZoomScrollBar.LargeChange = (int)Math.Round((double)(tmpValue/10));
						mpZoomScrollBar.ValueRange = new int[]{0, 500};
					}
					else
					{
						mpZoomScrollBar.Maximum = 1000;
						mpZoomScrollBar.SmallChange = (int)Math.Round((double)(tmpValue/1000));
						mpZoomScrollBar.LargeChange = (int)Math.Round((double)(tmpValue/100));
						mpZoomScrollBar.ValueRange = new int[]{0, 1000};
					}
					
					tmpHZoomScrollBar = (HZoomScrollBar)mpZoomScrollBar;
					// The range is read back from the bar and kept within Maximum. If the bar
					// returns the {0,500} just assigned, the width is 500, 0+500 is not below 500,
					// and the else branch gives 0..500.
					int[] tmpValueRange = tmpHZoomScrollBar.ValueRange;
					int tmpRefrMin = tmpValueRange[0];
					int tmpRefrValue = tmpValueRange[1]-tmpRefrMin;
					
					if((tmpRefrMin+tmpRefrValue)<tmpHZoomScrollBar.Maximum)
					{
						mMinimumVisibleRangeIndex = tmpRefrMin;
						mMaximumVisibleRangeIndex = tmpValueRange[0]+tmpRefrValue;
					}
					else
					{
						mMinimumVisibleRangeIndex = tmpHZoomScrollBar.Maximum-tmpRefrValue;
						mMaximumVisibleRangeIndex = tmpHZoomScrollBar.Maximum;
					}
					// The result is written back so the bar and the stored indices agree.
					mpZoomScrollBar.ValueRange = new int[]{mMinimumVisibleRangeIndex, mMaximumVisibleRangeIndex};
				}
			}
		}
		/// <summary>
		/// Function that convert the scrollbar zoom index into the 
		/// corresponding graphic value.
		/// </summary>
		/// <param name="pZoomScrollValue">Index to convert.</param>
		/// <returns>The correspongin graphic value.</returns>
		private float ZoomScrollToGraphicValue(int pZoomScrollValue)
		{
			HZoomScrollBar tmpZoomScrollBar;
	
			float tmpMinimum;
			float tmpMaximum;
			
			uint tmpTimeMaximum = mTimeMaximum;
			uint tmpTimeMinimum = mTimeMinimum;

			// Don't found time values
			if(tmpTimeMaximum<=tmpTimeMinimum)
			{
				// ## the demand is the visible minimum or maximum
				if(pZoomScrollValue == mMinimumVisibleRangeIndex)
					return mpHValueTrackingPane.HVisibleRange[0];
				else
					return mpHValueTrackingPane.HVisibleRange[1];
			}
			
			tmpMinimum = (float)tmpTimeMinimum;
			tmpMaximum = (float)tmpTimeMaximum;
			tmpZoomScrollBar = mpZoomScrollBar;
			
			// Indices at or beyond the bar's ends clamp to the time bounds.
			if(pZoomScrollValue <= tmpZoomScrollBar.Minimum)
			{
				// ## the demand is the graphic minimum
				return tmpMinimum;
			}
			else if(pZoomScrollValue >= tmpZoomScrollBar.Maximum)
			{
				// ## the demand is the graphic maximum
				return tmpMaximum;
			}
			else
			{
				// || Convert the scrollbar index into the corresponding graphic value
				return (float)(((float)(pZoomScrollValue-tmpZoomScrollBar.Minimum)/(float)(tmpZoomScrollBar.Maximum-tmpZoomScrollBar.Minimum)) * (tmpMaximum-tmpMinimum) + tmpMinimum);
			}
		}
		private void SetGraphicDefaultHVisibleRange(float mMinimumValue)
		{
			// The default window is always mMinimumGraphValueWidth wide, starting at the given
			// value.
			float tmpValueMaximum = mMinimumGraphValueWidth + mMinimumValue;
	
			// Update the visible horizontal axis for the GraphPanel control
			mpHValueTrackingPane.HVisibleRange = new float[]{mMinimumValue, tmpValueMaximum};
			
			// Update the visible horizontal axis for each PlotControl
			foreach(TrackingObjectPane tmpTrackingObjectPane in mpObjectsPane)
			{
				tmpTrackingObjectPane.SetGraphicDefaultHVisibleRange(mMinimumValue, tmpValueMaximum);
			}
		}
		#endregion

		private void mpObjectsPane_GraphCountChanged()
		{
			// A pane that changes its graph count triggers a full relayout, so the heights are
			// recalculated.
			UpdateGraphicsLayout();
		}

		private void mpObjectsPane_MouseClickOnGraph(float pHorizontalValue, float pVerticalValue, int pHorizontalIndex)
		{
			raise_MouseClickOnGraph(pHorizontalValue, pVerticalValue, pHorizontalIndex);
		}
		private void mpObjectsPane_SwitchToTableView()
		{
			raise_SwitchToTableView();
		}
		private void mpObjectsPane_SwitchToProjectionView()
		{
			raise_SwitchToProjectionView();
		}

		private void mpObjectsPane_SelectNextTime()
		{
			raise_SelectNextTime();
		}

		private void mpObjectsPane_SelectPreviousTime()
		{
			raise_SelectPreviousTime();
		}


		unsafe private void mpZoomScrollBar_ValueRangeChanged(int[] ppValueRange)
		{
			// The indices are stored even while the bar is disabled, but a redraw happens only
			// when it is enabled; the null sequence leaves the selected time as it is.
			mMinimumVisibleRangeIndex = ppValueRange[0];
			mMaximumVisibleRangeIndex = ppValueRange[1];

			if(mpZoomScrollBar.Enabled)
				CallRefresh(true, null);
		}

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged (e);
			// Heights depend on mpGraphPanel.Height, so every resize spreads the graphs over the
			// space again.
			UpdateGraphicsLayout();
		}
	}
}
