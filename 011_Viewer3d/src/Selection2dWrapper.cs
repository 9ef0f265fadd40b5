/*
 * Turns 2D mouse down, move and up events into a selection outline held in one GraphicsPath, for
 * rectangle, free-form and three brush modes, and raises SelectionConfirmed when a selection is
 * finished. Pressing the selection button starts a selection through StartSelection or extends an
 * active one; moves extend it through UpdateSelection. In rectangle mode the path is rebuilt as a
 * clamped box from the start point, and in the other modes line segments are appended. Rectangle
 * selections confirm when the selection button is released, free-form and brush selections on the
 * confirm button. ResetSelection runs right after the event, so handlers must read the path while
 * handling it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Viewer3d
{
	/// <summary>
	/// Summary description for Selection2dWrapper.
	/// </summary>
	public class Selection2dWrapper : IDisposable
	{
		#region CONSTANTS
		/// <summary>
		/// Values returned by GetBrushRatio for the three brush modes.
		/// </summary>
		private static float sSmallBrushRatio			= 0.015f;
		private static float sMediumBrushRatio		= 0.03f;
		private static float sLargeBrushRatio			= 0.06f;
		#endregion
		
		public delegate void SelectionConfirmedDelegate(Selection2dWrapper ppSelection); 
  	public event SelectionConfirmedDelegate SelectionConfirmed;
  	
		bool mMouseDown;
		bool mSelectionInitialized;
		bool mSelectionConfirmed;
		MouseButtonUsed	mSelectionButton;
		MouseButtonUsed	mConfirmButton;
		SelectionMode mMode;

		GraphicsPath mpSelectionGraphicsPath;
		Point mStartPoint;
		Point mMousePoint;

		int mMaxWidth;
		int mMaxHeight;

		/// <summary>
		/// In Rectangle mode the confirm button is forced to None, so a rectangle is confirmed only
		/// by releasing the selection button.
		/// </summary>
		public Selection2dWrapper(SelectionMode pMode, int pMaxX, int pMaxY, MouseButtonUsed pSelectionButton, MouseButtonUsed	pConfirmButton)
		{
			mMouseDown						= false;
			mSelectionInitialized = false;
			mSelectionConfirmed		= false;
			mSelectionButton			= pSelectionButton;
			mConfirmButton				= pConfirmButton;
			mMode									= pMode;
		
			// the points used to determine the polygon are stored in the mpSelectionGraphicsPath
			mpSelectionGraphicsPath = null;

			mMaxWidth							= pMaxX;
			mMaxHeight						= pMaxY;
			
			mpSelectionGraphicsPath = new GraphicsPath();
			
			mStartPoint = new Point(-1, -1);
			mMousePoint = new Point(-1, -1);

			if(mMode == SelectionMode.Rectangle)
			{
				//it's flat: only the left button can confirm...
				mConfirmButton = MouseButtonUsed.None;
			}
		}

		/// <summary>
		/// Same as the other constructor, with Left as the selection button and Right as the
		/// confirm button.
		/// </summary>
		public Selection2dWrapper(SelectionMode pMode, int pMaxX, int pMaxY)
		{
			mMouseDown						= false;
			mSelectionInitialized = false;
			mSelectionConfirmed		= false;
			mSelectionButton			= MouseButtonUsed.Left;
			mConfirmButton				= MouseButtonUsed.Right;
			mMode									= pMode;
		
			// the points used to determine the polygon are stored in the mpSelectionGraphicsPath
			mpSelectionGraphicsPath = null;

			mMaxWidth							= pMaxX;
			mMaxHeight						= pMaxY;
			
			mpSelectionGraphicsPath = new GraphicsPath();
			
			mStartPoint = new Point(-1, -1);
			mMousePoint = new Point(-1, -1);

			if(mMode == SelectionMode.Rectangle)
			{
				//it's flat: only the left button can confirm...
				mConfirmButton = MouseButtonUsed.None;
			}
		}

		private void RaiseSelectionConfirmedEvent() {
			if(this.SelectionConfirmed != null)
				this.SelectionConfirmed(this);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if( disposing )
			{
				// Dispose managed and unmanaged resources
				if(mpSelectionGraphicsPath != null)
				{
					mpSelectionGraphicsPath.Dispose();
					mpSelectionGraphicsPath = null;
				}
			}
		}

		// Event entries

		public void Mouse2dEventDown(int pX, int pY, MouseButtonUsed pButton)
		{
			// Set for any button before the checks. UpdateSelection reads this flag to choose
			// between appending a vertex and only tracking the cursor, so in free-form mode each
			// click of the selection button after the first adds a vertex.
			mMouseDown = true;

			if(mSelectionButton == pButton)
			{
				if(this.IsSelectionActive() == false)
				{
					this.StartSelection(pX, pY);
				}
				else
				{
					this.UpdateSelection(pX, pY);
				}
			}
			else if(mConfirmButton == pButton)
			{
				// Confirm selection with right button
				if((mMode == SelectionMode.FreeForm) && 
					this.IsSelectionActive() == true)
				{
					// close the path back to its first point
					this.UpdateSelection((int)mpSelectionGraphicsPath.PathPoints[0].X,(int)mpSelectionGraphicsPath.PathPoints[0].Y);
					// With one point or fewer, the selection stays active and unconfirmed.
					if(mpSelectionGraphicsPath.PointCount > 1)
					{
						mpSelectionGraphicsPath.CloseFigure();
						ConfirmSelection();
						ResetSelection();
					}
				}
				// Brush paths are confirmed without CloseFigure, so they stay an open stroke;
				// free-form falls through to default here.
				switch(mMode)
				{
					case SelectionMode.SmallBrush:
					case SelectionMode.MediumBrush:
					case SelectionMode.LargeBrush:
						if( (this.IsSelectionActive() == true) &&
							(mpSelectionGraphicsPath.PointCount > 1) )
						{
							ConfirmSelection();
							ResetSelection();
						}
						break;
					default:
						break;
				}
			}
		}

		public void Mouse2dEventMove(int pX, int pY, MouseButtonUsed pButton)
		{
			// Moves with no button pressed also count, so in free-form and brush modes the tracked
			// cursor point follows the mouse between clicks.
			if( (mSelectionButton == pButton) || 
				(MouseButtonUsed.None == pButton) )
			{
				if(this.IsSelectionActive() == true)
				{
					this.UpdateSelection(pX, pY);
				}
			}
		}

		public void Mouse2dEventUp(int pX, int pY, MouseButtonUsed pButton)
		{
			mMouseDown = false;

			// mMouseDown was cleared first, so in rectangle mode this call confirms the box, and
			// in other modes it only updates mMousePoint.
			if(mSelectionButton == pButton)
			{
				this.UpdateSelection(pX, pY);
			}
		}

		public bool IsSelectionActive()
		{
			// A rectangle is active as soon as it is initialized; the path-based modes also need
			// at least one point in the path.
			bool ret = false;
			
			switch(mMode)
			{
				case SelectionMode.Rectangle:
					ret = mSelectionInitialized;
					break;
				case SelectionMode.FreeForm:
				case SelectionMode.SmallBrush:
				case SelectionMode.MediumBrush:
				case SelectionMode.LargeBrush:
					ret = (mSelectionInitialized && (mpSelectionGraphicsPath.PointCount > 0));
					break;
				default:
					break;
			}
			
			return ret;
		}
		
		public bool  IsSelectionConfirmed()
		{
			return mSelectionConfirmed;
		}
		
		public SelectionMode GetSelectionMode()
		{
			return mMode;
		}
		
		public Point GetMousePoint()
		{
			return mMousePoint;
		}

		public Point GetFirstGraphicPathPoint()
		{
			return mStartPoint;
		}
		
		public Point GetLastGraphicPathPoint()
		{
			return Point.Round(mpSelectionGraphicsPath.GetLastPoint());
		}
		
		/// <summary>
		/// Returns the live path, not a copy; it is reset after each confirmation and disposed with
		/// the wrapper.
		/// </summary>
		public GraphicsPath GetGraphicPath()
		{
			return mpSelectionGraphicsPath;
		}

		/// <summary>
		/// Also clears mSelectionConfirmed, so IsSelectionConfirmed reads true only during the
		/// SelectionConfirmed handlers.
		/// </summary>
		public void ResetSelection()
		{
			if(mpSelectionGraphicsPath != null)
				mpSelectionGraphicsPath.Reset();

			mStartPoint = new Point(-1, -1);
			mMousePoint = new Point(-1, -1);

			mSelectionInitialized = false;
			mMouseDown						= false;
			mSelectionConfirmed		= false;
		}
		
		public float GetBrushRatio()
		{
			switch(mMode)
			{
				case SelectionMode.SmallBrush:
					return sSmallBrushRatio;
				case SelectionMode.MediumBrush:
					return sMediumBrushRatio;
				case SelectionMode.LargeBrush:
					return sLargeBrushRatio;
				default:
					break;
			}

			// Non-brush modes get the medium ratio.
			return sMediumBrushRatio;
		}

		// Internal basic methods

		void StartSelection(int pX, int pY)
		{
			// Ignored while a selection is already initialized, so a second press cannot move the
			// start point.
			if(mSelectionInitialized == false)
			{
				Point lPoint, lPolyPoint;

				mStartPoint = new Point(pX, pY);

				switch(mMode)
				{
					case SelectionMode.Rectangle:
						this.UpdateRectangleSelection(pX, pY);
						break;
					case SelectionMode.FreeForm:
						{
							// Seeds an empty path with a zero-length line at the start so that
							// AddPointToGraphicPath has a last point to draw from.
							if(mpSelectionGraphicsPath.PointCount <= 0)
							{
								// Create the starting polygon
								mpSelectionGraphicsPath.AddLine(mStartPoint, mStartPoint);
								lPolyPoint = Point.Round(mpSelectionGraphicsPath.GetLastPoint());
								mMousePoint = lPolyPoint;
							}
							else
							{
								// additional part -> don't do anything
							}
						}
						break;
					case SelectionMode.SmallBrush:
					case SelectionMode.MediumBrush:
					case SelectionMode.LargeBrush:
						if(mpSelectionGraphicsPath.PointCount <= 0)
						{
							// Create the starting polygon
							mpSelectionGraphicsPath.AddLine(mStartPoint, mStartPoint);
							lPolyPoint = Point.Round(mpSelectionGraphicsPath.GetLastPoint());
							mMousePoint = lPolyPoint;
						}
						else
						{
							// additional part -> don't do anything
						}
						break;
					default:
						break;
				}

				mMouseDown				= true;
				mSelectionInitialized	= true;

				// In NoSelection mode the selection is initialized and reset at once, so nothing
				// stays active.
				if(mMode == SelectionMode.NoSelection)
				{
					ResetSelection();
				}
			}
		}

		void ConfirmSelection()
		{
			mSelectionConfirmed = true;
			this.RaiseSelectionConfirmedEvent();
		}
		
		void UpdateSelection(int pX, int pY)
		{
			Point lPoint;
			SelectionMode lMode;

			lMode = mMode;

			switch(lMode)
			{
				case SelectionMode.Rectangle:
					// While the button is held the box is only redrawn; on release the box is
					// closed back to its first point, confirmed and reset. AddRectangle always
					// yields four points, so the PointCount > 3 check passes.
					if(mMouseDown)
					{
						UpdateRectangleSelection(pX, pY);
					}
					else
					{
						this.UpdateRectangleSelection(pX, pY);
						if(mpSelectionGraphicsPath.PointCount > 3)
						{
							PointF lPointF;

							lPointF = mpSelectionGraphicsPath.GetLastPoint();
							mpSelectionGraphicsPath.AddLine(lPointF, mpSelectionGraphicsPath.PathPoints[0]);
							
							ConfirmSelection();
							this.ResetSelection();
						}
						else
						{
							this.ResetSelection();
						}
					}
					break;
				case SelectionMode.FreeForm:
				case SelectionMode.SmallBrush:
				case SelectionMode.MediumBrush:
				case SelectionMode.LargeBrush:
					if(mMouseDown)
					{
						this.AddPointToGraphicPath(pX, pY);
					}
					else
					{
						lPoint = new Point(pX, pY);
						mMousePoint = lPoint;
					}
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Does nothing on an empty path. Coordinates are clamped: with mMaxWidth 640, x = -5
		/// becomes 0, x = 700 becomes 639, and x = 640 is kept as is.
		/// </summary>
		void AddPointToGraphicPath(int pX, int pY)
		{
			if(mpSelectionGraphicsPath.PointCount > 0)
			{
				int lWidth, lHeight;

				if(pX < 0)
				{
					pX = 0;
				}
				else
				{
					lWidth = mMaxWidth;
					if(pX > lWidth) {pX = lWidth -1;}
				}

				if(pY < 0)
				{
					pY = 0;
				}
				else
				{
					lHeight = mMaxHeight;
					if(pY > lHeight) {pY = lHeight -1;}
				}

				Point lLastEnteredPoint = Point.Round(mpSelectionGraphicsPath.GetLastPoint());
	 
				// A point equal to the last one is skipped, so holding still adds no zero-length
				// segments.
				if(lLastEnteredPoint != new Point(pX, pY))
				{
					PointF lMousePointF, lLastPointF;

					Point lMousePoint = new Point(pX, pY);
					lMousePointF = (PointF)lMousePoint;

					lLastPointF = mpSelectionGraphicsPath.GetLastPoint();
					mpSelectionGraphicsPath.AddLine(lLastPointF, lMousePointF);

					mMousePoint = new Point(pX, pY);
				}
			}
		}

		void UpdateRectangleSelection(int pX, int pY)
		{
			int lHeight, lWidth;

			if(pX < 0)
			{
				pX = 0;
			}
			else
			{
				lWidth = mMaxWidth;
				if(pX > lWidth) {pX = lWidth -1;}
			}
			if(pY < 0)
			{
				pY = 0;
			}
			else
			{
				lHeight = mMaxHeight;
				if(pY > lHeight) {pY = lHeight -1;}
			}
		
			// The path is reset so it holds only the current box, never a trail of earlier ones.
			mpSelectionGraphicsPath.Reset();

			// Update the current polygon
			mMousePoint = new Point(pX, pY);

			Rectangle lRect = CalculateSelectionBox(mMousePoint);
			mpSelectionGraphicsPath.AddRectangle(lRect);
		}

		// Here are methods which depend on the selection mode
		Rectangle CalculateSelectionBox(Point pPoint)
		{
			int lX, lY;
			int lWidth, lHeight;

			lX 			= 0;
			lY			= 0;
			lWidth	= 0;
			lHeight	= 0;
			
			// Orders the corners: start (100, 50) and point (40, 80) give x 40, width 60, y 50,
			// height 30.
			if(mStartPoint.X < pPoint.X)
			{
				lX 			= mStartPoint.X;
				lWidth	= pPoint.X - mStartPoint.X;
			}
			else
			{
				lX 			= pPoint.X;
				lWidth	= mStartPoint.X - pPoint.X;
			}

			if(mStartPoint.Y < pPoint.Y)
			{
				lY 			= mStartPoint.Y;
				lHeight	= pPoint.Y - mStartPoint.Y;
			}
			else
			{
				lY 			= pPoint.Y;
				lHeight	= mStartPoint.Y - pPoint.Y;
			}

			Rectangle lRect = new Rectangle(lX, lY, lWidth, lHeight);
			return lRect;
		}

	}
}
