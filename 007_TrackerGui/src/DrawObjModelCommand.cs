using System;
using System.Windows.Forms;
using Viewer3d;
using UtilitiesGui;

namespace TrackerGui
{
	/// <summary>
	/// Models are held by pointer and owned by ModelManager, so disposal releases nothing of its
	/// own.
	/// </summary>
	public class DrawObjModelCommand : Viewer3dCommandBase
	{
        unsafe private TriangleModelHeapAllocator* mpModel;			// the default model
		unsafe private TriangleModelHeapAllocator* mpModelFlat;		// the ground wire model - flat shading
        private string mpModelToDraw;
        private bool mFlat;

		private Viewer3d.Color3d mpColor;

        /// <summary>
        /// Draws the named model of the model table in one colour, flat shaded when asked.
        /// </summary>
        public DrawObjModelCommand(System.Resources.ResourceManager ppModelManager, string ppModelToDraw, Viewer3d.Color3d ppColor, bool pFlat) : base(true)
        {
            mpModelToDraw = ppModelToDraw;
            mpColor = ppColor;
            mFlat = pFlat;
        }

        #region Dispose
		/// <summary>
		/// Intentionally empty; deleting the model here would free memory that ModelManager still
		/// uses.
		/// </summary>
		private void CleanUpUnmanaged()
		{
			// ModelManager owns the model so we shouldn't delete it
		}

		private void CleanUpManaged()
		{
			// ModelManager owns the model handles so we don't need to delete them
		}

		private void ShutDown()
		{
			// second stage of destructor - all managed and  unmanaged resources released by Control that calls this
			CleanUpManaged();
			CleanUpUnmanaged();
		}

		/// <summary>
		/// Every path ends in base.Dispose, which must run last.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					ShutDown();
				}
				finally
				{
					// this must be the last thing to execute because we call GC.SuppressFinalize in this method
					base.Dispose( disposing );			// delegate to the parent class
				}
			}
			else
			{
				// Must be called by the GC, so do not call GC.SuppressFinalize
				base.Dispose( disposing );			// delegate to the parent class
			}
		}

        #endregion Dispose

	}
}
