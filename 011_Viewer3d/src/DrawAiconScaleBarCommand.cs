/*
 * Keeps the scale-bar lines and the four coded native sets of one drawing command, and defines
 * ScaleBarLine, a segment whose start is fixed at construction and whose end can be set only once.
 * Dispose(true) calls Clear inside try/finally so the base Dispose runs even if Clear throws.
 * Clear empties the line dictionary, then, for each non-null coded set, calls destroy, passes it
 * to NativeHeap.Delete and nulls the field. ScaleBarLine hands its double coordinates out as float
 * triples.
 */
using System;
using System.Collections.Specialized;

namespace Viewer3d
{
	/// <summary>
	/// Summary description for DrawAiconScaleBarCommand.
	/// </summary>
	public partial class DrawAiconScaleBarCommand : Viewer3dCommandBase
	{
		unsafe aw* mpScaleBarSet;
		System.Collections.Specialized.HybridDictionary mpScaleBarLines;
		unsafe al* mpGreenCodedSet3d;
		unsafe al* mpYellowCodedSet3d;
		unsafe al* mpRedCodedSet3d;
		unsafe al* mpInactiveCodedSet3d;
		Color3d mpGreenColor;
		Color3d mpYellowColor;
		Color3d mpRedColor;
		Color3d mpInactiveColor;
		Color3d mpLineColor;
		int mGreenQualityMin;
		int mRedQualityMax;

		unsafe private void Clear()
		{
			// Clearing the HybridDictionary only drops its entries; it does not call Dispose on
			// any ScaleBarLine stored in it.
			mpScaleBarLines.Clear();
			
			al* lp3dSet;

			lp3dSet = mpGreenCodedSet3d;
			if(lp3dSet != null)
			{
				al* _lp3dSet;
				
				_lp3dSet = lp3dSet;			
								
				_lp3dSet->destroy();
				NativeHeap.Delete((void*)_lp3dSet);
				mpGreenCodedSet3d = null;
			}
				
			lp3dSet = mpYellowCodedSet3d;
			if(lp3dSet != null)
			{
				al* _lp3dSet;
				
				_lp3dSet = lp3dSet;
								
				_lp3dSet->destroy();
				NativeHeap.Delete((void*)_lp3dSet);
				mpYellowCodedSet3d = null;			
			}
				
			lp3dSet = mpRedCodedSet3d;
			if(lp3dSet != null)
			{
				al* _lp3dSet;
				
				_lp3dSet = lp3dSet;
								
				_lp3dSet->destroy();
				NativeHeap.Delete((void*)_lp3dSet);
				mpRedCodedSet3d = null;			
			}
				
			lp3dSet = mpInactiveCodedSet3d;
			if(lp3dSet != null)
			{
				al* _lp3dSet;
				
				_lp3dSet = lp3dSet;
									
				_lp3dSet->destroy();
				NativeHeap.Delete((void*)_lp3dSet);
				mpInactiveCodedSet3d = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				// Dispose managed and unmanaged resources
				try
				{
					Clear();
				}
				finally
				{
					// Call ancestor's destructor
					base.Dispose(true);
				}
			}
			else
			{
				// Call ancestor's destructor
				// (Do not dispose managed resources.)
				base.Dispose(false);
			}
		}		
	}

	/// <summary>
	/// Segment built in two steps: the start point comes from the constructor and the end point
	/// from the first SetTarget1 call; its Dispose does no work.
	/// </summary>
	internal class ScaleBarLine : IDisposable
	{
		double m0X;
		double m0Y;
		double m0Z;
		double m1X;
		double m1Y;
		double m1Z;
		bool mCompleted;

		public ScaleBarLine(double ppPoint0X, double ppPoint0Y, double ppPoint0Z)
		{
			// The end point stays at (0, 0, 0) and mCompleted stays false until SetTarget1 is
			// called.
			m0X = 0.0;
			m0Y = 0.0;
			m0Z = 0.0;
			m1X = 0.0;
			m1Y = 0.0;
			m1Z = 0.0;
			mCompleted = false;

			m0X = ppPoint0X;
			m0Y = ppPoint0Y;
			m0Z = ppPoint0Z;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		protected virtual void Dispose(bool disposing)
		{
		}
	
		/// <summary>
		/// Only the first call takes effect: after SetTarget1(1, 2, 3), a later SetTarget1(4, 5, 6)
		/// leaves the end at (1, 2, 3).
		/// </summary>
		public void SetTarget1(double ppPoint1X, double ppPoint1Y, double ppPoint1Z)
		{
			if(mCompleted == false)
			{
				m1X = ppPoint1X;
				m1Y = ppPoint1Y;
				m1Z = ppPoint1Z;

				mCompleted = true;
			}
		}

		/// <summary>
		/// Both pointers must be writable; coordinates are narrowed from double to float, and
		/// before completion the end point written is (0, 0, 0).
		/// </summary>
		unsafe public void GetScaleBarLine(tvmet.k* prPoint0, tvmet.k* prPoint1)
		{
			prPoint0->_0 = (float) m0X;
			prPoint0->_1 = (float) m0Y;
			prPoint0->_2 = (float) m0Z;
			prPoint1->_0 = (float) m1X;
			prPoint1->_1 = (float) m1Y;
			prPoint1->_2 = (float) m1Z;
		}

		public bool IsScaleBarLineCompleted()
		{
			return mCompleted;
		}
	}
}
