/*
 * Draws one or more line plots inside a picture box, with labelled X and Y axes each split into
 * five equal steps, an optional dashed grid and an optional horizontal line at y = 0. Callers set
 * the axis ranges and pass value arrays for each plot slot through Plot. Each of these calls, like
 * Reset, repaints at once unless PreventUpdates is true, so batching means setting it true, making
 * the changes and setting it false. The range setters store begin, end and step in fields that the
 * picture box's Paint handler reads to build its coordinate transform, ticks and grid, and they
 * also place the tick labels around the picture box. Resizing the panel resizes the picture box
 * and reruns both range setters so the labels follow.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using UtilitiesGui;

namespace ProcessGui
{
	/// <summary>
	/// Summary description for DiagramDisplayControl.
	/// </summary>
	/// 
	public class DiagramDisplayControl : System.Windows.Forms.UserControl
	{
		
		/// <summary>
		/// Builds the child controls, gives the plot area a white background, creates one empty
		/// plot slot and lays out both axes for the default range 0 to 10 with step 2. If any step
		/// throws, the finally block releases the partly built control through the base dispose
		/// before the exception leaves the constructor.
		/// </summary>
		public DiagramDisplayControl()
		{			
			// The panel's size handler, hooked up in InitializeComponent, reads these range
			// fields, so they already hold 0 to 10 before the child controls are created.
			mXBegin = 0;
			mXEnd = 10;
			mXStep = 2;
			mYBegin = 0;
			mYEnd = 10;
			mYStep = 2;			
			mShowXAxis = false;
			mDisplayGrid = false;
			mPreventUpdates = false;			
            System.Drawing.Color color;
			// Becomes true only after every setup step has run; the finally block uses it to tell
			// a failed construction from a good one.
			bool VSucceeded = false;
			try
			{				
				InitializeComponent();						     				
				color = Color.FromArgb(255, 255, 255);
				mpDiagramPictureBox.BackColor = color; 				
				// The slot array only ever grows, so from here on it always has at least one entry
				// for Paint and Reset; this slot's count of 0 draws nothing.
				mpPlotData = new PlotData[1];
				mpPlotData[0] = new PlotData();
				// Both field pairs are 0 and 10 here, so each axis gets the range 0 to 10, step 2,
				// and labels 0, 2, 4, 6, 8.
				SetYAxisRange(mXBegin, mXEnd);
				SetXAxisRange(mYBegin, mYEnd);				
				VSucceeded = true;
			}			
			finally
			{
				if (!VSucceeded)
				{
					base.Dispose(true);
				}
			}			
		}

		//////////////////////////////////////////////////////////////////// 
		// Private Section
		//////////////////////////////////////////////////////////////////// 
		
		// Clean up any resources being used.		
		void Dispose_Private()
		{
         // Disposes the designer container if one was created; child controls in Controls are
         // disposed by the base class.
         System.ComponentModel.IContainer container = components;
			if (container != null)
				 container.Dispose();         
		}

		//////////////////////////////////////////////////////////////////// 
		// Public Section
		//////////////////////////////////////////////////////////////////// 

		//////////////////////////////////////////////////////////////////// 
		// Property's
		//////////////////////////////////////////////////////////////////// 
		
		public string DiagramTitle
		{   get
            {
                return mpDiagramTitleLabel.Text;
            }      
			set
            {
                // Changing the text does not recentre the label; its Left is only recomputed in
                // the panel's size handler, from the label's width at that time.
                mpDiagramTitleLabel.Text = value;
            }
		}

		public string XAxisTitle
		{   get
            {
                return mpXAxisTitleLabel.Text;
            }      
			set
            {
                // The X title and unit labels are only realigned to the picture box's right edge
                // by SetXAxisRange, so a longer text set here keeps the old Left until the next
                // range change or resize.
                mpXAxisTitleLabel.Text = value;
            }
		}		

		public string XAxisUnit
		{   get
            {
                return mpXAxisUnitLabel.Text;
            }      
			set
            {
                mpXAxisUnitLabel.Text = value;
            }
		}
		
		public bool ShowXAxis
		{   get
            {
                return mShowXAxis;
            }      
			set
            {
                // Read only by the Paint handler; the setter does not repaint, so the change
                // appears at the next Refresh.
                mShowXAxis = value;
            }
		}

		public string YAxisTitle
		{   get
            {
                return mpYAxisTitleLabel.Text;
            }      
			set
            {
                mpYAxisTitleLabel.Text = value;
            }
		}

		public string YAxisUnit
		{   get
            {
                return mpYAxisUnitLabel.Text;
            }      
			set
            {
                mpYAxisUnitLabel.Text = value;
            }
		}

		public bool DisplayGrid
		{   get
            {
                return mDisplayGrid;
            }      
			set
            {
                // Like ShowXAxis, this only changes what the next paint draws and does not trigger
                // one.
                mDisplayGrid = value;
            }
		}

		/// <summary>
		/// While true, SetXAxisRange, SetYAxisRange, Plot and Reset skip their repaint; setting it
		/// back to false repaints once, so many changes cost a single redraw. Label texts and
		/// positions are still updated while it is true.
		/// </summary>
		public bool PreventUpdates
        {   get
            {
                return this.mPreventUpdates;
            }						
            set 
            {
                mPreventUpdates = value;
                if (value==false)
                {
                    mpDiagramPictureBox.Refresh();
                }
            }		    
        }
		
		//////////////////////////////////////////////////////////////////// 
		// Functions
		//////////////////////////////////////////////////////////////////// 	
		
		public void SetXAxisRange(double pBegin, double pEnd)
		{
			// An empty or reversed range (begin >= end) only writes a console message; fields,
			// labels and drawing keep the previous range.
			if(pBegin >= pEnd)
			{	
				Console.WriteLine("X Axis Range not valid. Begin must be smaller then End.");
			}
			else
			{
				float VBegin;
				VBegin = mXBegin = (float)pBegin;
				float VEnd;
				VEnd = mXEnd = (float)pEnd;
				float VStep;
				// The axis is split into five equal steps; labels go at steps 0 to 4 and the end
				// value itself gets no label. Example: 0 to 10 gives step 2 and labels 0, 2, 4, 6,
				// 8.
				VStep = mXStep = (float)(((double)VEnd - VBegin)/5);
				// Steps below 1 keep two decimals so the labels stay distinct; otherwise labels
				// are whole numbers. Example: 0 to 2 gives step 0.4 and labels 0, 0.4, 0.8, 1.2,
				// 1.6, while 0 to 7 gives step 1.4 and, after rounding, labels 0, 1, 3, 4, 6.
				if(VStep < 1)
				{				
					mpXAxisStep0Label.Text = Convert.ToString(Math.Round(((VStep * (0.0)) + (VBegin)),2));
					mpXAxisStep1Label.Text = Convert.ToString(Math.Round(((double)(mXStep) + (mXBegin)),2));
					mpXAxisStep2Label.Text = Convert.ToString(Math.Round(((mXStep*2.0) + (mXBegin)),2));					
					mpXAxisStep3Label.Text = Convert.ToString(Math.Round(((mXStep*3.0) + (mXBegin)),2));
					mpXAxisStep4Label.Text = Convert.ToString(Math.Round(((mXStep*4.0) + (mXBegin)),2));					
				}
				else
				{					
					mpXAxisStep0Label.Text = Convert.ToString(Math.Round(((VStep * (0.0)) + (VBegin)),0));
					mpXAxisStep1Label.Text = Convert.ToString(Math.Round(((double)(mXStep) + (mXBegin)),0));
					mpXAxisStep2Label.Text = Convert.ToString(Math.Round(((mXStep*2.0) + (mXBegin)),0));					
					mpXAxisStep3Label.Text = Convert.ToString(Math.Round(((mXStep*3.0) + (mXBegin)),0));
					mpXAxisStep4Label.Text = Convert.ToString(Math.Round(((mXStep*4.0) + (mXBegin)),0));					
				}

				// set the right position	
				int newLeft;
                int step3Offset;
                int step2Offset;
                int step1Offset;
                int step0Offset;
                int unitOffset;
                int titleOffset;
                // 0x26 is 38: the title's right edge sits 38 pixels past the picture box's right
                // edge, so a wider title reaches further left. The title goes 5 pixels below the
                // unit label, which itself sits 5 pixels under the picture box.
                titleOffset = 0x26 - this.mpXAxisTitleLabel.Width;
                this.mpXAxisTitleLabel.Left = 
                    this.mpDiagramPictureBox.Right + titleOffset;
                this.mpXAxisTitleLabel.Top = 
                    this.mpDiagramPictureBox.Bottom + 
                    this.mpXAxisUnitLabel.Height + 10;
                unitOffset = 0x26 - this.mpXAxisUnitLabel.Width;
                this.mpXAxisUnitLabel.Left = 
                    this.mpDiagramPictureBox.Right + unitOffset;
                this.mpXAxisUnitLabel.Top = 
                    this.mpDiagramPictureBox.Bottom + 5;
                // Each tick label is centred on its tick: label k goes at k fifths of the picture
                // width minus half the label width (the shifts halve or double). Example: width
                // 248 and a 13 pixel label put step 1 at Left + 49 - 6 = Left + 43.
                step0Offset = this.mpXAxisStep0Label.Width >> 1;
                this.mpXAxisStep0Label.Left = 
                    this.mpDiagramPictureBox.Left - step0Offset;
                step1Offset = 
                    this.mpDiagramPictureBox.Width / 5 - 
                    (this.mpXAxisStep1Label.Width >> 1);
                this.mpXAxisStep1Label.Left = 
                    this.mpDiagramPictureBox.Left + step1Offset;
                step2Offset = 
                    (this.mpDiagramPictureBox.Width << 1) / 5 - 
                    (this.mpXAxisStep2Label.Width >> 1);
                this.mpXAxisStep2Label.Left = 
                    this.mpDiagramPictureBox.Left + step2Offset;
                step3Offset = 
                    this.mpDiagramPictureBox.Width * 3 / 5 - 
                    (this.mpXAxisStep3Label.Width >> 1);
                this.mpXAxisStep3Label.Left = 
                    this.mpDiagramPictureBox.Left + step3Offset;
                newLeft = 
                    (this.mpDiagramPictureBox.Width << 2) / 5 - 
                    (this.mpXAxisStep4Label.Width >> 1);
                this.mpXAxisStep4Label.Left = 
                    this.mpDiagramPictureBox.Left + newLeft;
                this.mpXAxisStep0Label.Top = 
                    this.mpDiagramPictureBox.Bottom + 2;
                this.mpXAxisStep1Label.Top = 
                    this.mpDiagramPictureBox.Bottom + 2;
                this.mpXAxisStep2Label.Top = 
                    this.mpDiagramPictureBox.Bottom + 2;
                this.mpXAxisStep3Label.Top = 
                    this.mpDiagramPictureBox.Bottom + 2;
                this.mpXAxisStep4Label.Top = 
                    this.mpDiagramPictureBox.Bottom + 2;
				if(mPreventUpdates == false)
				{					
					this.mpDiagramPictureBox.Refresh();
				}
			}						
		}
		
		/// <summary>
		/// Mirrors SetXAxisRange for the vertical axis, but keeps three decimals when the step is
		/// below 1 and places the labels left of the picture box, stacked upward from its bottom.
		/// </summary>
		public void SetYAxisRange(double pBegin, double pEnd)
		{
			if(pBegin >= pEnd)
			{	
				Console.WriteLine("Y Axis Range not valid. Begin must be smaller then End.");
			}
			else
			{
				float VBegin;
				VBegin = mYBegin = (float)pBegin;
				float VEnd;
				VEnd = mYEnd = (float)pEnd;
				float VStep;
				VStep = mYStep = (float)(((double)VEnd - VBegin)/5);
				// Example: 0 to 0.5 gives step 0.1 and labels 0, 0.1, 0.2, 0.3, 0.4.
				if(VStep < 1)
				{				
					mpYAxisStep0Label.Text = Convert.ToString(Math.Round(((VStep * (0.0)) + (VBegin)),3));
					mpYAxisStep1Label.Text = Convert.ToString(Math.Round(((double)(mYStep) + (mYBegin)),3));
					mpYAxisStep2Label.Text = Convert.ToString(Math.Round(((mYStep*2.0) + (mYBegin)),3));					
					mpYAxisStep3Label.Text = Convert.ToString(Math.Round(((mYStep*3.0) + (mYBegin)),3));
					mpYAxisStep4Label.Text = Convert.ToString(Math.Round(((mYStep*4.0) + (mYBegin)),3));					
				}
				else
				{					
					mpYAxisStep0Label.Text = Convert.ToString(Math.Round(((VStep * (0.0)) + (VBegin)),0));
					mpYAxisStep1Label.Text = Convert.ToString(Math.Round(((double)(mYStep) + (mYBegin)),0));
					mpYAxisStep2Label.Text = Convert.ToString(Math.Round(((mYStep*2.0) + (mYBegin)),0));					
					mpYAxisStep3Label.Text = Convert.ToString(Math.Round(((mYStep*3.0) + (mYBegin)),0));
					mpYAxisStep4Label.Text = Convert.ToString(Math.Round(((mYStep*4.0) + (mYBegin)),0));					
				}

				// Set the right position				
                int step3Offset;
                int step2Offset;
                int step1Offset;
                int step0Offset;
                int step4Left;
                int step3Left;
                int step2Left;
                int step1Left;
                int step0Left;
                int titleOffset;
                // Title and unit labels start 2 pixels from the panel's left edge; the unit
                // label's top is 2 pixels above the picture box, and the title's top is a
                // unit-label height plus 7 pixels above it.
                this.mpYAxisTitleLabel.Left = 2;
                titleOffset = -7 - this.mpYAxisUnitLabel.Height;
                this.mpYAxisTitleLabel.Top = 
                    this.mpDiagramPictureBox.Top + titleOffset;
                this.mpYAxisUnitLabel.Left = 2;
                this.mpYAxisUnitLabel.Top = 
                    this.mpDiagramPictureBox.Top - 2;
                // Every Y tick label ends 2 pixels left of the picture box, so its right edge
                // lines up with the axis whatever the text width.
                step0Left = -2 - this.mpYAxisStep0Label.Width;
                this.mpYAxisStep0Label.Left = 
                    this.mpDiagramPictureBox.Left + step0Left;
                step1Left = -2 - this.mpYAxisStep1Label.Width;
                this.mpYAxisStep1Label.Left = 
                    this.mpDiagramPictureBox.Left + step1Left;
                step2Left = -2 - this.mpYAxisStep2Label.Width;
                this.mpYAxisStep2Label.Left = 
                    this.mpDiagramPictureBox.Left + step2Left;
                step3Left = -2 - this.mpYAxisStep3Label.Width;
                this.mpYAxisStep3Label.Left = 
                    this.mpDiagramPictureBox.Left + step3Left;
                step4Left = -2 - this.mpYAxisStep4Label.Width;
                this.mpYAxisStep4Label.Left = 
                    this.mpDiagramPictureBox.Left + step4Left;
                step0Offset = this.mpXAxisStep0Label.Height >> 1;
                this.mpYAxisStep0Label.Top = 
                    this.mpDiagramPictureBox.Bottom - step0Offset;
                // Screen Y grows downward, so label k moves up from the bottom by k fifths of the
                // height, then up by half its own height to centre on the tick. Example: height
                // 160 centres step 1 at 32 pixels above the bottom.
                step1Offset = 
                    -(this.mpDiagramPictureBox.Height / 5) - 
                    (this.mpYAxisStep1Label.Height >> 1);
                this.mpYAxisStep1Label.Top = 
                    this.mpDiagramPictureBox.Bottom + step1Offset;
                step2Offset = 
                    -((this.mpDiagramPictureBox.Height << 1) / 5) - 
                    (this.mpYAxisStep2Label.Height >> 1);
                this.mpYAxisStep2Label.Top = 
                    this.mpDiagramPictureBox.Bottom + step2Offset;
                step3Offset = 
                    -(this.mpDiagramPictureBox.Height * 3 / 5) - 
                    (this.mpYAxisStep3Label.Height >> 1);
                this.mpYAxisStep3Label.Top = 
                    this.mpDiagramPictureBox.Bottom + step3Offset;
                this.mpYAxisStep4Label.Top = 
                    this.mpDiagramPictureBox.Bottom + 
                    -((this.mpDiagramPictureBox.Height << 2) / 5) - 
                        (this.mpYAxisStep4Label.Height >> 1); 
				if(mPreventUpdates == false)
				{					
					this.mpDiagramPictureBox.Refresh();
				}
			}						
		}		

		/// <summary>
		/// Ranges are kept as float, so the getters may return a value slightly different from what
		/// was set; 0.1 comes back as about 0.10000000149.
		/// </summary>
		public double GetXAxisBegin()
		{
			return mXBegin;
		}				

		public double GetXAxisEnd()
		{
			return mXEnd;
		}		

		public double GetYAxisBegin()
		{
			return mYBegin;
		}

		public double GetYAxisEnd()
		{
			return mYEnd;
		}		

		/// <summary>
		/// Stores one curve in slot pIndex, growing the slot array when the index is past its end,
		/// so slots may be filled in any order. The arrays are kept by reference and read on every
		/// repaint, so later changes the caller makes to them appear at the next Refresh. ppColor
		/// must be a boxed Color, or the cast below throws InvalidCastException.
		/// </summary>
		public void Plot(int pIndex, float[] ppXValues, float[] ppYValues, int pCount, ValueType ppColor)
		{			
            int oldLength;
            int length;
            length = this.mpPlotData.Length;
            if (pIndex >= length)
            {
                // Example: with 1 slot and pIndex 3, the array grows to 4 and slots 1 to 3 get
                // fresh empty entries with count 0, so Paint and Reset never meet a null slot.
                oldLength = length;
                System.Array.Resize<DiagramDisplayControl.PlotData>(
                    ref this.mpPlotData, pIndex + 1);
                for (int i = oldLength; i < this.mpPlotData.Length; i++)
                {
                    this.mpPlotData[i] = new DiagramDisplayControl.PlotData();
                }
            }
            // A null X array makes Paint use the point index 0, 1, 2 and so on as the X value.
            this.mpPlotData[pIndex].mpXValues = ppXValues;
            this.mpPlotData[pIndex].mpYValues = ppYValues;
            this.mpPlotData[pIndex].mCount = pCount;
            this.mpPlotData[pIndex].mColor = 
                (System.Drawing.Color) ppColor;
            if (this.mPreventUpdates == false)
            {
                this.mpDiagramPictureBox.Refresh();
            }
		}		

		/// <summary>
		/// Hides every curve by setting its count to 0; arrays and colours stay in place, and the
		/// number of slots never shrinks.
		/// </summary>
		public void Reset()
		{
			for(int i = 0; i < mpPlotData.Length; i++)
			{
				mpPlotData[i].mCount = 0;
			}
			if(mPreventUpdates == false)
			{
				mpDiagramPictureBox.Refresh();
			}
		}

        /// <summary>
        /// Removing the children leaves only the dark fill on the design surface; at run time
        /// painting goes through the base class unchanged.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Call the OnPaint method of the base class 
            // when not in design mode.

            // Clear all child controls in design mode. 
            if (this.DesignMode)
            {
                this.Controls.Clear();
                Graphics formGraphics = e.Graphics;
                formGraphics.Clear(System.Drawing.SystemColors.ControlDark);
            }
            else
            {
                base.OnPaint(e);
            }
        }

		/// <summary>
		/// Draws in data units. The scale stretches the X range over Width - 1 pixels and uses a
		/// negative Y factor so values grow upward; the translation, applied first because GDI+
		/// prepends it, moves (mXBegin, mYEnd) to the top-left corner. Example: width 248, height
		/// 160, both ranges 0 to 10 give scales 24.7 and -15.9, so (10, 0) lands on pixel (247,
		/// 159).
		/// </summary>
		private void mpDiagramPictureBox_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{			
			Graphics VGraphics = e.Graphics;
			int i;
			// Pens of width 0 always draw one pixel wide lines; any other width would be scaled
			// along with the data units.
			Pen VAxisPen = new Pen(Color.FromArgb(0,0,0),0);						
			Pen VGridPen = new Pen(Color.FromArgb(200,200,200),0);
			
			// Reset the transformation matrix
			VGraphics.ResetTransform();
			
			// Set the right scale factor			
			VGraphics.ScaleTransform((float)((float)(mpDiagramPictureBox.Width-1)/((double)mXEnd - mXBegin)),(float)((float) (1-mpDiagramPictureBox.Height)/((double)mYEnd - mYBegin)));			

			// Set the right offset			
			VGraphics.TranslateTransform((float)-mXBegin, (float)-mYEnd);			

			// Compute the length of the tics
			double Length;			
			Length = (double)mYEnd - mYBegin;
			float YtoAxisLength;
			// Tick lengths are fractions of the other axis's range so they keep their on-screen
			// size whatever the units: X-axis ticks are 3.5 percent of the Y range tall, Y-axis
			// ticks 2 percent of the X range long.
			YtoAxisLength= (float)(Length*0.035f);
			
			// Compute the distance of the point plots in y direction		
			float YPointCount;
			// Grid dashes: the Y range is cut into 50 pieces and every other piece from piece 3 on
			// is drawn, giving 24 dashes per vertical grid line with the last ending at mYEnd; the
			// X range uses 80 pieces and 39 dashes.
			YPointCount = (float)(Length/50);

			Length = (double)mXEnd - mXBegin;
			float XtoAxisLength;
			XtoAxisLength= (float)(Length*0.02f);

			// Compute the distance of the point plots in x direction		
			float XPointCount;
			XPointCount = (float)(Length/80);
			
			// Draw the X-Axis
			VGraphics.DrawLine(VAxisPen,(float)mXBegin,(float)mYBegin, (float)(mXEnd),(float)(mYBegin));
			// A short tick at the right end marks mXEnd, which has no label; the matching one on
			// the Y axis is drawn below.
			VGraphics.DrawLine(VAxisPen,(float)mXEnd,(float)mYBegin, (float)mXEnd,(float)(mYBegin + YtoAxisLength));
			
			// Draw the tics of the X-Axis
			for(float i1 = 1; i1<=4;i1 += 1)
			{
				// Ticks 1 to 4 use the mXStep set by SetXAxisRange, so they line up with the
				// centred tick labels.
				float pos = mXBegin + (mXStep*i1);
				VGraphics.DrawLine(VAxisPen,pos,(float)mYBegin,pos,
					(float)(mYBegin + YtoAxisLength));
			}

			// Draw the Y-Axis			
			VGraphics.DrawLine(VAxisPen,(float)mXBegin,(float)mYBegin, (float)mXBegin,(float)mYEnd);
			VGraphics.DrawLine(VAxisPen,(float)mXBegin,(float) mYEnd, (float)(mXBegin + XtoAxisLength), (float)mYEnd);			
			
			// Draw the tics of the Y-Axis
			for(float i1 = 1; i1<=4;i1 += 1)
			{
				float pos = mYBegin + (mYStep*i1);	
				VGraphics.DrawLine(VAxisPen,mXBegin, pos,(float)(mXBegin + XtoAxisLength), pos);
				
			}		
			// Draw an axis if display x axis flag is true and its visible
			if(this.mShowXAxis)
			{
				// When the Y range does not include zero this line falls outside the visible area
				// and is clipped.
				VGraphics.DrawLine(VAxisPen,this.mXBegin,0,this.mXEnd,0);
			}
			
			// Draw the grid if desired
			if(mDisplayGrid)
			{							
				// Draw the grids along the x axis
				for(float i1 = 1; i1<=4;i1 += 1)
				{				
					float TempPos = mXBegin + (mXStep*i1);
                    for (i = 3; i < 50; i += 2)
                    {														
						VGraphics.DrawLine(VGridPen,TempPos,
							(float)(mYBegin + ((float)i * YPointCount)),(float)(TempPos),
							(float)(YPointCount + (mYBegin + ((float)i * YPointCount))));						
                    }
				}

				// Draw the grids along the y axis			
				for(float i1 = 1; i1<=4;i1 += 1)
				{								
					float TempPos = mYBegin + (mYStep*i1);					
                    for (i = 3; i < 80; i += 2)							
                    {								
						VGraphics.DrawLine(VGridPen,
							(float)(mXBegin + ((float)i * XPointCount)),TempPos,
							(float)((float)XPointCount + (mXBegin + ((float)i * XPointCount))),(float)(TempPos));						
                    }
				}			
			}			

			// Plot the points					
			for(int j =0;j<mpPlotData.Length;j++)
			{
				// One pen per curve in its own colour; a count of 0 or 1 skips the inner loop, so
				// nothing is drawn.
				Pen VPen = new Pen(((Color)mpPlotData[j].mColor),0);																
				// Segment i1 joins point i1-1 to point i1, so a count of n gives n-1 segments and
				// the arrays must hold at least n values.
				for(int i1 = 1; i1<mpPlotData[j].mCount; i1++)
				{	
					float [] VpY =  mpPlotData[j].mpYValues;					
					// Values below -999 mark missing samples: a segment is dropped when either end
					// is one, which leaves a gap in the curve.
					if(VpY[i1 -1] < -999.0 || VpY[i1] < -999.0) // Check if this is a non valid point,
					{											// if yes, don't draw the line.
						
					} // All valid, so draw lines.
					else
					{
						// With the index as X, an X range of 0 to 10 shows only the first 11
						// points inside the plot area.
						if(mpPlotData[j].mpXValues == null)
						{													
							VGraphics.DrawLine(VPen,(float)(i1-1),VpY[i1-1],(float)i1,VpY[i1]);
						}
						else
						{
							float[] VpX = mpPlotData[j].mpXValues;																		
							VGraphics.DrawLine(VPen,VpX[i1-1],VpY[i1-1],VpX[i1],VpY[i1]);
						}
					}
				}
			} 			
		}

		/// <summary>
		/// Keeps fixed margins around the plot area, 88 pixels of width and 70 of height for the
		/// labels, and centres the title over the picture box. It then reruns both range setters
		/// with the current ranges to move the labels, which also repaints unless PreventUpdates is
		/// set.
		/// </summary>
		private void mpDiagramPanel_SizeChanged(object sender, System.EventArgs e)
		{								
			mpDiagramPictureBox.Width = mpDiagramPanel.Width - 88;
			mpDiagramPictureBox.Height = mpDiagramPanel.Height - 70;			
			int temp = mpDiagramTitleLabel.Width/2;		
			int newleft = (mpDiagramPictureBox.Width/2) - (temp);
			mpDiagramTitleLabel.Left = mpDiagramPictureBox.Left + newleft;
			SetXAxisRange(mXBegin,mXEnd);
			SetYAxisRange(mYBegin,mYEnd);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            mpDiagramPictureBox = new System.Windows.Forms.PictureBox();
            mpDiagramTitleLabel = new System.Windows.Forms.Label();
            mpXAxisTitleLabel = new System.Windows.Forms.Label();
            mpYAxisTitleLabel = new System.Windows.Forms.Label();
            mpXAxisUnitLabel = new System.Windows.Forms.Label();
            mpYAxisUnitLabel = new System.Windows.Forms.Label();
            mpXAxisStep0Label = new System.Windows.Forms.Label();
            mpXAxisStep1Label = new System.Windows.Forms.Label();
            mpXAxisStep2Label = new System.Windows.Forms.Label();
            mpXAxisStep3Label = new System.Windows.Forms.Label();
            mpXAxisStep4Label = new System.Windows.Forms.Label();
            mpYAxisStep1Label = new System.Windows.Forms.Label();
            mpYAxisStep2Label = new System.Windows.Forms.Label();
            mpYAxisStep3Label = new System.Windows.Forms.Label();
            mpYAxisStep4Label = new System.Windows.Forms.Label();
            mpYAxisStep0Label = new System.Windows.Forms.Label();
            mpDiagramPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.mpDiagramPictureBox)).BeginInit();
            this.mpDiagramPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mpDiagramPictureBox
            // 
            this.mpDiagramPictureBox.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.mpDiagramPictureBox.Location = new System.Drawing.Point(48, 24);
            this.mpDiagramPictureBox.Name = "mpDiagramPictureBox";
            this.mpDiagramPictureBox.Size = new System.Drawing.Size(248, 160);
            this.mpDiagramPictureBox.TabIndex = 0;
            this.mpDiagramPictureBox.TabStop = false;
            this.mpDiagramPictureBox.Paint += new System.Windows.Forms.PaintEventHandler(this.mpDiagramPictureBox_Paint);
            // 
            // mpDiagramTitleLabel
            // 
            this.mpDiagramTitleLabel.AutoSize = true;
            this.mpDiagramTitleLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mpDiagramTitleLabel.Location = new System.Drawing.Point(135, 5);
            this.mpDiagramTitleLabel.Name = "mpDiagramTitleLabel";
            this.mpDiagramTitleLabel.Size = new System.Drawing.Size(82, 13);
            this.mpDiagramTitleLabel.TabIndex = 1;
            this.mpDiagramTitleLabel.Text = "Diagram Title";
            this.mpDiagramTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mpXAxisTitleLabel
            // 
            this.mpXAxisTitleLabel.AutoSize = true;
            this.mpXAxisTitleLabel.Location = new System.Drawing.Point(294, 200);
            this.mpXAxisTitleLabel.Name = "mpXAxisTitleLabel";
            this.mpXAxisTitleLabel.Size = new System.Drawing.Size(36, 13);
            this.mpXAxisTitleLabel.TabIndex = 2;
            this.mpXAxisTitleLabel.Text = "X Axis";
            this.mpXAxisTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mpYAxisTitleLabel
            // 
            this.mpYAxisTitleLabel.AutoSize = true;
            this.mpYAxisTitleLabel.Location = new System.Drawing.Point(0, 0);
            this.mpYAxisTitleLabel.Name = "mpYAxisTitleLabel";
            this.mpYAxisTitleLabel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.mpYAxisTitleLabel.Size = new System.Drawing.Size(36, 13);
            this.mpYAxisTitleLabel.TabIndex = 3;
            this.mpYAxisTitleLabel.Text = "Y Axis";
            this.mpYAxisTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mpXAxisUnitLabel
            // 
            this.mpXAxisUnitLabel.AutoSize = true;
            this.mpXAxisUnitLabel.Location = new System.Drawing.Point(294, 187);
            this.mpXAxisUnitLabel.Name = "mpXAxisUnitLabel";
            this.mpXAxisUnitLabel.Size = new System.Drawing.Size(35, 13);
            this.mpXAxisUnitLabel.TabIndex = 4;
            this.mpXAxisUnitLabel.Text = "( mm )";
            this.mpXAxisUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // mpYAxisUnitLabel
            // 
            this.mpYAxisUnitLabel.AutoSize = true;
            this.mpYAxisUnitLabel.Location = new System.Drawing.Point(7, 24);
            this.mpYAxisUnitLabel.Name = "mpYAxisUnitLabel";
            this.mpYAxisUnitLabel.Size = new System.Drawing.Size(35, 13);
            this.mpYAxisUnitLabel.TabIndex = 5;
            this.mpYAxisUnitLabel.Text = "( mm )";
            this.mpYAxisUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // mpXAxisStep0Label
            // 
            this.mpXAxisStep0Label.AutoSize = true;
            this.mpXAxisStep0Label.Location = new System.Drawing.Point(46, 187);
            this.mpXAxisStep0Label.Name = "mpXAxisStep0Label";
            this.mpXAxisStep0Label.Size = new System.Drawing.Size(13, 13);
            this.mpXAxisStep0Label.TabIndex = 6;
            this.mpXAxisStep0Label.Text = "0";
            // 
            // mpXAxisStep1Label
            // 
            this.mpXAxisStep1Label.AutoSize = true;
            this.mpXAxisStep1Label.Location = new System.Drawing.Point(95, 187);
            this.mpXAxisStep1Label.Name = "mpXAxisStep1Label";
            this.mpXAxisStep1Label.Size = new System.Drawing.Size(13, 13);
            this.mpXAxisStep1Label.TabIndex = 7;
            this.mpXAxisStep1Label.Text = "2";
            // 
            // mpXAxisStep2Label
            // 
            this.mpXAxisStep2Label.AutoSize = true;
            this.mpXAxisStep2Label.Location = new System.Drawing.Point(145, 187);
            this.mpXAxisStep2Label.Name = "mpXAxisStep2Label";
            this.mpXAxisStep2Label.Size = new System.Drawing.Size(13, 13);
            this.mpXAxisStep2Label.TabIndex = 8;
            this.mpXAxisStep2Label.Text = "4";
            // 
            // mpXAxisStep3Label
            // 
            this.mpXAxisStep3Label.AutoSize = true;
            this.mpXAxisStep3Label.Location = new System.Drawing.Point(194, 187);
            this.mpXAxisStep3Label.Name = "mpXAxisStep3Label";
            this.mpXAxisStep3Label.Size = new System.Drawing.Size(13, 13);
            this.mpXAxisStep3Label.TabIndex = 9;
            this.mpXAxisStep3Label.Text = "6";
            // 
            // mpXAxisStep4Label
            // 
            this.mpXAxisStep4Label.AutoSize = true;
            this.mpXAxisStep4Label.Location = new System.Drawing.Point(244, 187);
            this.mpXAxisStep4Label.Name = "mpXAxisStep4Label";
            this.mpXAxisStep4Label.Size = new System.Drawing.Size(13, 13);
            this.mpXAxisStep4Label.TabIndex = 10;
            this.mpXAxisStep4Label.Text = "8";
            // 
            // mpYAxisStep1Label
            // 
            this.mpYAxisStep1Label.Location = new System.Drawing.Point(0, 144);
            this.mpYAxisStep1Label.Name = "mpYAxisStep1Label";
            this.mpYAxisStep1Label.Size = new System.Drawing.Size(40, 16);
            this.mpYAxisStep1Label.TabIndex = 11;
            this.mpYAxisStep1Label.Text = "2";
            this.mpYAxisStep1Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mpYAxisStep2Label
            // 
            this.mpYAxisStep2Label.Location = new System.Drawing.Point(0, 112);
            this.mpYAxisStep2Label.Name = "mpYAxisStep2Label";
            this.mpYAxisStep2Label.Size = new System.Drawing.Size(40, 16);
            this.mpYAxisStep2Label.TabIndex = 12;
            this.mpYAxisStep2Label.Text = "4";
            this.mpYAxisStep2Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mpYAxisStep3Label
            // 
            this.mpYAxisStep3Label.Location = new System.Drawing.Point(0, 81);
            this.mpYAxisStep3Label.Name = "mpYAxisStep3Label";
            this.mpYAxisStep3Label.Size = new System.Drawing.Size(40, 16);
            this.mpYAxisStep3Label.TabIndex = 13;
            this.mpYAxisStep3Label.Text = "6";
            this.mpYAxisStep3Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mpYAxisStep4Label
            // 
            this.mpYAxisStep4Label.Location = new System.Drawing.Point(0, 50);
            this.mpYAxisStep4Label.Name = "mpYAxisStep4Label";
            this.mpYAxisStep4Label.Size = new System.Drawing.Size(40, 16);
            this.mpYAxisStep4Label.TabIndex = 14;
            this.mpYAxisStep4Label.Text = "8";
            this.mpYAxisStep4Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mpYAxisStep0Label
            // 
            this.mpYAxisStep0Label.Location = new System.Drawing.Point(0, 176);
            this.mpYAxisStep0Label.Name = "mpYAxisStep0Label";
            this.mpYAxisStep0Label.Size = new System.Drawing.Size(40, 16);
            this.mpYAxisStep0Label.TabIndex = 15;
            this.mpYAxisStep0Label.Text = "0";
            this.mpYAxisStep0Label.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // mpDiagramPanel
            // 
            this.mpDiagramPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.mpDiagramPanel.Controls.Add(this.mpXAxisTitleLabel);
            this.mpDiagramPanel.Controls.Add(this.mpYAxisTitleLabel);
            this.mpDiagramPanel.Controls.Add(this.mpDiagramPictureBox);
            this.mpDiagramPanel.Controls.Add(this.mpXAxisUnitLabel);
            this.mpDiagramPanel.Controls.Add(this.mpYAxisUnitLabel);
            this.mpDiagramPanel.Controls.Add(this.mpXAxisStep0Label);
            this.mpDiagramPanel.Controls.Add(this.mpXAxisStep1Label);
            this.mpDiagramPanel.Controls.Add(this.mpXAxisStep2Label);
            this.mpDiagramPanel.Controls.Add(this.mpXAxisStep3Label);
            this.mpDiagramPanel.Controls.Add(this.mpXAxisStep4Label);
            this.mpDiagramPanel.Controls.Add(this.mpYAxisStep1Label);
            this.mpDiagramPanel.Controls.Add(this.mpYAxisStep2Label);
            this.mpDiagramPanel.Controls.Add(this.mpYAxisStep3Label);
            this.mpDiagramPanel.Controls.Add(this.mpYAxisStep4Label);
            this.mpDiagramPanel.Controls.Add(this.mpYAxisStep0Label);
            this.mpDiagramPanel.Controls.Add(this.mpDiagramTitleLabel);
            this.mpDiagramPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpDiagramPanel.Location = new System.Drawing.Point(0, 0);
            this.mpDiagramPanel.Name = "mpDiagramPanel";
            this.mpDiagramPanel.Size = new System.Drawing.Size(336, 240);
            this.mpDiagramPanel.TabIndex = 16;
            this.mpDiagramPanel.SizeChanged += new System.EventHandler(this.mpDiagramPanel_SizeChanged);
            // 
            // DiagramDisplayControl
            // 
            this.Controls.Add(this.mpDiagramPanel);
            this.Name = "DiagramDisplayControl";
            this.Size = new System.Drawing.Size(336, 240);
            ((System.ComponentModel.ISupportInitialize)(this.mpDiagramPictureBox)).EndInit();
            this.mpDiagramPanel.ResumeLayout(false);
            this.mpDiagramPanel.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion Component Designer generated code
		
		//////////////////////////////////////////////////////////////////////// 
		// Local Variables
		//////////////////////////////////////////////////////////////////////// 						

		private float mXBegin;
		
		private float mXEnd;
		
		/// <summary>
		/// One fifth of the X range, set together with mXBegin and mXEnd by SetXAxisRange and read
		/// by Paint for ticks and grid lines; mYStep plays the same role for Y.
		/// </summary>
		private float mXStep;

		private float mYBegin;
		
		private float mYEnd;
		
		private float mYStep;

		// Interner Array mit Feldern für X und Y Werten:
		private PlotData[] mpPlotData;

		// Interne Klasse mit einem Feld für X Werte, einem für Y Werte und 
		// einer Anzahl. 
		private class PlotData
		{
			/// <summary>
			/// Optional; when null, Paint uses the point index as X.
			/// </summary>
			public float[] mpXValues;
			
			public float[] mpYValues;
			
			/// <summary>
			/// Number of points drawn from the arrays; Reset sets it to 0.
			/// </summary>
			public int mCount;	
			
			public Color mColor;

			/// <summary>
			/// A new slot has no X values, a one-element Y array holding 0, count 0 and black, so
			/// it draws nothing until Plot fills it.
			/// </summary>
			public PlotData()
			{
				mpXValues = null;
				float[] VTemp = new float[1];
                this.mpYValues = VTemp;
                VTemp[0] = 0f;
                this.mCount = 0;
                Color black = Color.Black;
                this.mColor = black;
			}						
		}

		private bool mShowXAxis;

		private bool mDisplayGrid;

		/// <summary>
		/// Changed through PreventUpdates; while true the range setters, Plot and Reset skip
		/// Refresh.
		/// </summary>
		private bool mPreventUpdates;
        #region Windows Form Designer generated locals

        // Required by the Windows Form Designer
		private System.ComponentModel.Container components = null;

        
        private System.Windows.Forms.Panel mpDiagramPanel;

        
        private System.Windows.Forms.Label mpDiagramTitleLabel;

        
        private System.Windows.Forms.PictureBox mpDiagramPictureBox;

        
        private System.Windows.Forms.Label mpYAxisTitleLabel;

        
        private System.Windows.Forms.Label mpYAxisUnitLabel;

        
        private System.Windows.Forms.Label mpYAxisStep0Label;

        
        private System.Windows.Forms.Label mpYAxisStep1Label;

        
        private System.Windows.Forms.Label mpYAxisStep2Label;

        
        private System.Windows.Forms.Label mpYAxisStep3Label;

        
        private System.Windows.Forms.Label mpYAxisStep4Label;

        
        private System.Windows.Forms.Label mpXAxisTitleLabel;

        
        private System.Windows.Forms.Label mpXAxisUnitLabel;

        
        private System.Windows.Forms.Label mpXAxisStep0Label;

        
        private System.Windows.Forms.Label mpXAxisStep1Label;

        
        private System.Windows.Forms.Label mpXAxisStep2Label;

        
        private System.Windows.Forms.Label mpXAxisStep3Label;

        
        private System.Windows.Forms.Label mpXAxisStep4Label;
        #endregion Windows Form Designer generated locals

        #region Private Access
        /// <summary>
        /// Dispose resources explicitly or during garbage collection.
        /// </summary>
        /// <param name="p1">
        /// Signals whether to explicitly dispose of resources.
        /// </param>
        protected override void Dispose(bool p1)
        {
            // Only an explicit dispose releases the designer container; the finally lets the base
            // dispose run even if that throws, and calls from the finalizer path go straight to
            // the base class.
            if (p1)
            {
                try
                {
                    this.Dispose_Private();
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
        #endregion Private Access
    }
}
