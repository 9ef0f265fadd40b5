/*
 * Drives the form's status bar: a state text, frame count and rate, acquisition readouts, viewer
 * action texts and an owner-drawn memory gauge. AttachVxScanForm must come first, since it stores
 * the form and configuration GUI that the other methods read and hooks DrawMemoryPanel to the
 * status bar's DrawItem event; Dispose unhooks it. Update picks the state text from the
 * configuration GUI's state, resets or keeps the frame counters through UpdateDetails, and then
 * rebuilds the panel layout through UpdateInfoPanel. IncrementFrameCount advances the counters
 * that UpdateDetails(false) displays, and UpdateMemoryInfo refreshes the memory panel text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using ConfigurationGui;

namespace IxviMex
{

	/// <summary>
	/// Class VxScanStatusBar.
	/// </summary>
	public partial class VxScanStatusBar : IDisposable
	{

		/// <summary>
		/// Set by AttachVxScanForm and null until then; UpdateMemoryInfo is the only method here
		/// that checks it for null.
		/// </summary>
		private VxScanForm mpVxScanForm = null;
		/// <summary>
		/// Starts false; while true, Update, UpdateDetails and IncrementFrameCount return without
		/// doing any work.
		/// </summary>
		private bool mTerminated;
		/// <summary>
		/// Frames counted since the last UpdateDetails(true).
		/// </summary>
		private int mIterations;
		/// <summary>
		/// Times in milliseconds of the day, taken from DateTime.Now.TimeOfDay.
		/// </summary>
		private double mTimeStart;
		private double mTimeEnd;
		/// <summary>
		/// Time of the last frame-rate sample; each block of ten frames is measured from here.
		/// </summary>
		private double mTimeIntermediate;
		/// <summary>
		/// Frames per second from the latest ten-frame block, or 0 right after a reset.
		/// </summary>
		private double mFrameRate;

		private System.Resources.ResourceManager mpResourceManager = null;

		/// <summary>
		/// Source of the GUI state; Update does nothing while this is null, that is, before
		/// AttachVxScanForm.
		/// </summary>
		private ConfigurationGui.ConfigurationGuiForm mpConfigurationGuiForm = null;

		/// <summary>
		/// Cached gauge gradient, sized to the last drawn panel bounds and rebuilt when they
		/// change.
		/// </summary>
		private System.Drawing.Bitmap mpBitmap = null;
	
		/// <summary>
		/// Constructor.
		/// </summary>
		public VxScanStatusBar()
		{
			mTerminated = false;
			mIterations = 0;

			mFrameRate = 0.0;

			// Localized status texts are looked up in the IxviMex.StringTable resource of this
			// assembly.
			mpResourceManager = new System.Resources.ResourceManager("IxviMex.StringTable", Assembly.GetExecutingAssembly() );
		}

		/// <summary>
		/// Detach the memory panel drawing.
		/// </summary>
		private void DetachDrawMemoryPanel()
		{
			// Removing a newly created delegate works because delegates compare equal by target
			// and method, so this removes the handler added in AttachVxScanForm.
			mpVxScanForm.mpStatusBar.DrawItem -= new StatusBarDrawItemEventHandler(this.DrawMemoryPanel);
		}

		/// <summary>
		/// Dispose the panel
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Reaches the status bar through the form, so it needs the form set by
				// AttachVxScanForm.
				mpVxScanForm.mpStatusBar.DrawItem -= new StatusBarDrawItemEventHandler(this.DrawMemoryPanel);
            }
		}


		/// <summary>
		/// Attach VxScanForm.
		/// </summary>
		/// <param name="ppVxScanForm"></param>
		public void AttachVxScanForm(VxScanForm ppVxScanForm)
		{
			mpVxScanForm = ppVxScanForm;
			mpConfigurationGuiForm = ppVxScanForm.GetConfigurationGuiForm();

			// Shows the Ready text until the first Update picks one from the GUI state.
			mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateReady");

			mpVxScanForm.mpStatusBar.DrawItem += new StatusBarDrawItemEventHandler(this.DrawMemoryPanel);

			// Starts the frame counters from now and clears the rate panel.
			this.UpdateDetails(true);
		}

		/// <summary>
		/// Update.
		/// </summary>
		public void Update()
		{
			if (!mTerminated)
			{
				if (mpConfigurationGuiForm != null)
				{
					// A hidden status bar skips both the state text and the panel layout.
					if (mpVxScanForm.mpStatusBar.Visible == true)
					{

						// Every state except Running and EntityCreation calls UpdateDetails(true),
						// so the frame count and rate keep accumulating only while the state stays
						// Running.
						switch(mpConfigurationGuiForm.GetGuiState())
						{
							case ConfigurationGuiForm.GuiState.AllEnabled:
								mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateReady");
								this.UpdateDetails(true);
								break;
							case ConfigurationGuiForm.GuiState.AllDisabled:
								// With everything disabled, the text names the first matching
								// activity in this order: quitting, resetting, aborting, stopping.
								// Entity creation still reads Ready, and anything else reads
								// Disabled.
								if (mpConfigurationGuiForm.IsQuitting())
									mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateQuitting");
								else if (mpConfigurationGuiForm.IsResetting())
									mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateResetting");
								else if (mpConfigurationGuiForm.IsAborting())
									mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateAborting");
								else if (mpConfigurationGuiForm.IsStopping())
									mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateStopping");
								else if (mpVxScanForm.GetCreatingEntity())
									mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateReady");
								else
									mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateDisabled");
								this.UpdateDetails(true);
								break;
							// Leaves the state text and the counters as they were.
							case ConfigurationGuiForm.GuiState.EntityCreation:
								break;
							case ConfigurationGuiForm.GuiState.Stopped:
								mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateReady");
								this.UpdateDetails(true);
								break;
							// No reset here, so frames counted by IncrementFrameCount carry over
							// between Update calls.
							case ConfigurationGuiForm.GuiState.Running:
								mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateRecording");
								break;
							case ConfigurationGuiForm.GuiState.Suspended:
								mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateSuspended");
								this.UpdateDetails(true);
								break;
							case ConfigurationGuiForm.GuiState.Stepping:
								mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStateStepping");
								this.UpdateDetails(true);
								break;
							case ConfigurationGuiForm.GuiState.Preview:
								mpVxScanForm.mpStateStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormStatePreview");
								this.UpdateDetails(true);
								break;
						}

						// Runs on every pass that gets this far, including the EntityCreation
						// case.
						this.UpdateInfoPanel();
					}
				}
			}
		}

		/// <summary>
		/// Reset.
		/// </summary>
		/// <param name="pReset"></param>
		public void UpdateDetails(bool pReset)
		{
			if (!mTerminated)
			{
				// A reset restarts the ten-frame sampling window at the current time and blanks
				// the rate panel; it does not touch the info panel.
				if (pReset)
				{
					mpVxScanForm.mpFramesPerSecondStatusBarPanel.Text = "";
					mIterations = 0;
					mTimeStart = System.DateTime.Now.TimeOfDay.TotalMilliseconds;
					mTimeEnd = mTimeStart;
					this.mTimeIntermediate = this.mTimeStart;
					mFrameRate = 0.0;
				}
				else
				{
					// Example: with 120 frames and a rate of 24.5, shows the frame label then 120,
					// and the rate label then 24.50 followed by the per-second label.
					mpVxScanForm.mpInfoStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormFrameLabel") + " " + mIterations.ToString("0");
					mpVxScanForm.mpFramesPerSecondStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormFrameRateLabel") +" : " + mFrameRate.ToString("0.00") + " " + mpResourceManager.GetString("VxScanFormFramePerSecondLabel");
				}
			}
		}

		/// <summary>
		/// Increment frame count.
		/// </summary>
		public void IncrementFrameCount()
		{
			if (!mTerminated)
			{
				mIterations++;
				double pTimeNow;
			pTimeNow = System.DateTime.Now.TimeOfDay.TotalMilliseconds;
			mTimeEnd = pTimeNow;

			// Every tenth frame the rate is 10 frames × 1000 ms divided by the elapsed ms, e.g.
			// ten frames in 400 ms give 25.0 per second; between samples the last rate is kept.
			if (mIterations % 10 == 0)
			{
				mFrameRate = 10000 / (pTimeNow - mTimeIntermediate);
				mTimeIntermediate = pTimeNow;
			}


			}
		}

		/// <summary>
		/// Update Memory Info.
		/// </summary>
		public void UpdateMemoryInfo()
		{
			// Combines the load percentage from sysPhysicalMemoryLoad with the
			// sysAvailPhysicalMemory figure, formatted to zero and one decimal places.
			if (mpVxScanForm != null)
				mpVxScanForm.mpMemoryStatusBarPanel.Text = sysPhysicalMemoryLoad().ToString("0") + "% " + mpResourceManager.GetString("VxScanStatusBarOf") + " " + sysAvailPhysicalMemory().ToString("0.0") + mpResourceManager.GetString("VxScanStatusBarGb");
		}

		/// <summary>
		/// UpdateInfoPanel.
		/// </summary>
		void UpdateInfoPanel()
		{
			// Stopped or entity creation shows the viewer's action texts; any other state gets a
			// fixed layout, with six panels while Running and three otherwise.
			if (mpConfigurationGuiForm.GetGuiState() != ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped
				&& mpVxScanForm.GetCreatingEntity() == false)
			{
				if(mpConfigurationGuiForm.GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Running)
				{
					// These two panels are new objects on every call, so nothing of them is kept
					// between passes.
					StatusBarPanel mpLaserPowerStatusBarPanel = new StatusBarPanel();
					StatusBarPanel mpShutterTimeStatusBarPanel = new StatusBarPanel();

					if(mpConfigurationGuiForm.GetAcquisitionGui() != null)
					{
						// GetLaserPower is scaled by 100 for display, e.g. 0.35 shows as 35 %.
						double pLaserPower = mpConfigurationGuiForm.GetAcquisitionGui().GetLaserPower() * 100;
						mpLaserPowerStatusBarPanel.Text = mpResourceManager.GetString("LaserPower") + pLaserPower.ToString("0") + " %";
						double pShutterTime = mpConfigurationGuiForm.GetAcquisitionGui().GetShutter();
						mpShutterTimeStatusBarPanel.Text = mpResourceManager.GetString("ShutterTime") + pShutterTime.ToString("0.0") + " ms";
					}
					else
					{
						mpLaserPowerStatusBarPanel.Text = " ";
						mpShutterTimeStatusBarPanel.Text = " ";
					}

					// The info panel shows a frame count of 0 here; the running count is written
					// only by UpdateDetails(false).
					mpVxScanForm.mpInfoStatusBarPanel.Text = mpResourceManager.GetString("VxScanFormFrameLabel") + " " + "0";
					mpVxScanForm.mpInfoStatusBarPanel.AutoSize = StatusBarPanelAutoSize.Contents;
					mpLaserPowerStatusBarPanel.AutoSize = StatusBarPanelAutoSize.Contents;
					// The spring panel takes the leftover width, so the frame-rate and memory
					// panels sit at the right.
					mpShutterTimeStatusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;

					// In the Running state the layout is cleared and rebuilt on every pass.
					mpVxScanForm.mpStatusBar.Panels.Clear();
					mpVxScanForm.mpStatusBar.Panels.AddRange(new StatusBarPanel[] {
																					  mpVxScanForm.mpStateStatusBarPanel, 
																					  mpVxScanForm.mpInfoStatusBarPanel,
																					  mpLaserPowerStatusBarPanel,
																					  mpShutterTimeStatusBarPanel,
																					  mpVxScanForm.mpFramesPerSecondStatusBarPanel,
																					  mpVxScanForm.mpMemoryStatusBarPanel});
				}
				else
				{
					mpVxScanForm.mpInfoStatusBarPanel.Text = " ";
					mpVxScanForm.mpInfoStatusBarPanel.AutoSize = StatusBarPanelAutoSize.Spring;

					mpVxScanForm.mpStatusBar.Panels.Clear();
					mpVxScanForm.mpStatusBar.Panels.AddRange(new StatusBarPanel[] { 
																					  mpVxScanForm.mpStateStatusBarPanel, 
																					  mpVxScanForm.mpInfoStatusBarPanel,
																					  mpVxScanForm.mpMemoryStatusBarPanel});
				}
			}
			else
			{
				String[] pstrText = mpVxScanForm.GetVxScanViewer().GetActionText();
				if (pstrText != null)
				{
					// The layout holds the state panel, one panel per action text and the memory
					// panel, n + 2 in all; it is rebuilt only when the count differs, otherwise
					// only the texts change.
					if (mpVxScanForm.mpStatusBar.Panels.Count != pstrText.GetLength(0) + 2)
					{
						mpVxScanForm.mpInfoStatusBarPanel.AutoSize = StatusBarPanelAutoSize.Contents;
						mpVxScanForm.mpInfoStatusBarPanel.Text = pstrText[0];

						// Example with three texts: state, info, a content-sized panel, a spring
						// panel, then memory, five panels in all, with the last text panel
						// stretching to fill the bar.
						StatusBarPanel[] pStopButtonStatusBarPanel = new StatusBarPanel[pstrText.GetLength(0) + 2];
						pStopButtonStatusBarPanel[0] = mpVxScanForm.mpStateStatusBarPanel;
						pStopButtonStatusBarPanel[1] = mpVxScanForm.mpInfoStatusBarPanel;
		
						for(int i = 2; i < pstrText.GetLength(0); i++)
						{
							pStopButtonStatusBarPanel[i] = new StatusBarPanel();
							pStopButtonStatusBarPanel[i].AutoSize = StatusBarPanelAutoSize.Contents;
						}
						pStopButtonStatusBarPanel[pstrText.GetLength(0)] = new StatusBarPanel();
						pStopButtonStatusBarPanel[pstrText.GetLength(0)].AutoSize = StatusBarPanelAutoSize.Spring;
						pStopButtonStatusBarPanel[pstrText.GetLength(0)+1] = mpVxScanForm.mpMemoryStatusBarPanel;

						mpVxScanForm.mpStatusBar.Panels.Clear();

						mpVxScanForm.mpStatusBar.Panels.AddRange(pStopButtonStatusBarPanel); 
					}
					
					// Update the text panels
					for(int i = 1; i < pstrText.GetLength(0) + 1; i++)
					{
						// Panel i gets text i-1, so panels 1 to n take the n texts and the state
						// and memory panels at 0 and n+1 are left alone.
						mpVxScanForm.mpStatusBar.Panels[i].Text = pstrText[i-1];
					}
				}
			}
		}

		/// <summary>
		/// Draw memory panel.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DrawMemoryPanel(object sender, StatusBarDrawItemEventArgs e)
		{
			// The gradient is built once and rebuilt only when the panel bounds change size.
			if (mpBitmap == null)
				this.CreateBitmap(e.Bounds.Width, e.Bounds.Height);
			else if (mpBitmap.Width != e.Bounds.Width || mpBitmap.Height != e.Bounds.Height)
			{
				this.CreateBitmap(e.Bounds.Width, e.Bounds.Height);
			}

			// The gauge width is the load percentage of the panel width, e.g. 40 % of 200 pixels
			// gives 80. The bitmap is drawn unscaled and clipped to that width, so the colour at
			// each x stays fixed and more of it shows as the load rises.
			Rectangle pRectangle = new Rectangle(e.Bounds.X, e.Bounds.Y, (int)(sysPhysicalMemoryLoad()*e.Bounds.Width/100), e.Bounds.Height);
			e.Graphics.DrawImageUnscaledAndClipped(mpBitmap, pRectangle);

			StringFormat drawFormat = new StringFormat();
			drawFormat.LineAlignment = StringAlignment.Center;
			drawFormat.Alignment = StringAlignment.Near;
			RectangleF pTextRectangle = new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height);
			// The panel text is drawn over the gauge, vertically centred and left-aligned.
			e.Graphics.DrawString(e.Panel.Text, e.Font, Brushes.Black, pTextRectangle, drawFormat);
		}

		/// <summary>
		/// Fills a gradient that runs from green at the left through yellow in the middle to red at
		/// the right.
		/// </summary>
		void CreateBitmap(int pWidth, int pHeight)
		{
			mpBitmap = new Bitmap(pWidth, pHeight);

			Color pColor;
			// left part
			for (int j = 0; j < pWidth / 2 ; j++)
				for (int i = 0; i < pHeight; i++)
				{
					// Red rises with x while green stays full: for width 100, column 25 gets red
					// 127.
					pColor = Color.FromArgb((int)((j / (double)pWidth) * 255 * 2), 255, 0);
					mpBitmap.SetPixel(j , i, pColor);
				}

			// right part
			for (int j = (pWidth + 1) / 2; j < pWidth; j++)
				for (int i = 0; i < pHeight; i++)
				{
					// Green falls with x while red stays full: for width 100, column 50 gets green
					// 255 and column 99 gets 5.
					pColor = Color.FromArgb(255, (int)(((pWidth - j) / (double)pWidth) * 255 * 2), 0);
					mpBitmap.SetPixel(j , i, pColor);
				}

		}

	}
}
