/*
 * Holds the debug bounding box settings: a native BoundingBox3d plus flags for moving, changed,
 * activated and drawing. Setting the moving mode or the length marks the parameters as changed and
 * raises DebugBoundingBoxUserParametersChanged when there are subscribers. Dispose(true) frees the
 * native box.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Viewer3d;
using XPExplorerBar;
using UtilitiesGui;
using ProcessGui;


namespace SurfaceReconstructionHandyScanGui
{
	public partial class SurfaceReconstructionUserPararameters : IDisposable
	{
		//Delegate-Events
		public event DebugBoundingBoxUserParametersChangedDelegate DebugBoundingBoxUserParametersChanged ;

		//Enums
		public enum UpdateResults 
		{ 
			InvalidParameters = 0,
			ParametersValid = 1,
			ParametersIdentical = 2
		}   

		//Delegates
		public delegate void DebugBoundingBoxUserParametersChangedDelegate();
		
		//private members
		unsafe private SurfaceReconstructionBase *mpProcess;
		/// <summary>
		/// Created in the constructor and freed through free() when disposing.
		/// </summary>
		unsafe private BoundingBox3d *mpBoundingBox;
		private bool mMovingBoundingBox;
		private bool mParametersChanged;
		private bool mDebugBoundingBoxActivated;
		private bool mDrawingDebugBoundingBox;

		public unsafe SurfaceReconstructionUserPararameters(SurfaceReconstructionBase *ppProcess)
		{
			mpProcess = ppProcess;
						
			mpBoundingBox = BoundingBox3d.Create();
			mMovingBoundingBox = false;
			mParametersChanged = false;
			mDebugBoundingBoxActivated = false;
		}
	
		unsafe private void free()
		{
			if (mpBoundingBox != null)
				mpBoundingBox->free();
		}

		public bool IsDebugBoundingBoxActivated()
		{
			return mDebugBoundingBoxActivated;
		}

		public void ActivateDebugBoundingBox(bool pActivate)
		{
			mDebugBoundingBoxActivated = pActivate;
			// Storing the flag is always followed by ResetParameters.
			ResetParameters();
		}

		public UpdateResults ValidateParameters()
		{
			// Always reports ParametersValid; the other two enum values are never returned here.
			return UpdateResults.ParametersValid;
		}

		public bool IsParametersChanged()
		{
			return mParametersChanged;
		}

		public unsafe BoundingBox3d *GetBoundingBox()
		{
			return mpBoundingBox;
		}

		public bool IsMovingBoundingBox()
		{
			return mMovingBoundingBox;
		}

		public void SetMovingBoundingBox(bool pMoving) 
		{
			mMovingBoundingBox = pMoving;
			// Marks the parameters as changed even when the value is the same as before.
			mParametersChanged = true;
			if (DebugBoundingBoxUserParametersChanged != null) 
				DebugBoundingBoxUserParametersChanged();
		}

		public void SetMovingBoundingBox() 
		{
			// Toggles the flag: false becomes true and true becomes false.
			mMovingBoundingBox = (mMovingBoundingBox == false) ? true : false;
			mParametersChanged = true;
			if (DebugBoundingBoxUserParametersChanged != null) 
				DebugBoundingBoxUserParametersChanged();
		}

		public unsafe float GetBoundingBoxLength()
		{
			return mpBoundingBox->GetBoundingBoxLength();
		}

		public unsafe void SetBoundingBoxLength(float pLength)
		{	
			mpBoundingBox->SetBoundingBoxLength(pLength);
			mParametersChanged = true;
			if (DebugBoundingBoxUserParametersChanged != null) 
				DebugBoundingBoxUserParametersChanged();
		}

		public unsafe void GetBoundingBoxAngleValue(float* prX, float* prY, float* prZ)
		{	
			mpBoundingBox->GetBoundingBoxAngleValue(prX, prY, prZ);
		}

		/// <summary>
		/// Unlike the moving and length setters, the drawing setter neither marks a change nor
		/// raises the event.
		/// </summary>
		public bool IsDrawingDebugBoundingBox()
		{
			return mDrawingDebugBoundingBox;
		}

		public void SetDrawingDebugBoundingBox(bool pDrawing)
		{	
			mDrawingDebugBoundingBox = pDrawing;		
		}

		internal void SetParametersChanged(bool pChanged)
		{
			if (pChanged) 
				mParametersChanged = true;
			else 
				mParametersChanged = false;
			// The event fires for both true and false, so listeners also hear when the changed
			// mark is cleared.
			if (DebugBoundingBoxUserParametersChanged != null) 
				DebugBoundingBoxUserParametersChanged();
		}

		//
		// Public interface functions
		//
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				free();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			// Disposal is complete here, so the finalizer is suppressed.
			GC.SuppressFinalize(this);
		}

	}
}
