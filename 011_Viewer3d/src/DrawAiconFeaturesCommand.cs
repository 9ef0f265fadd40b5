/*
 * Holds the native set pointers, colours and quality limits of one drawing command and releases
 * the sets when the command is disposed. Dispose(true) runs Clear inside try/finally so the base
 * class is disposed even if releasing a set throws, while Dispose(false) only calls the base.
 * Clear handles the eight al pointers one after another, and leaves mpAiconFeaturesSet and the
 * colour fields untouched.
 */
namespace Viewer3d
{
	/// <summary>
	/// Summary description for DrawAiconFeaturesCommand.
	/// </summary>
	public partial class DrawAiconFeaturesCommand : Viewer3dCommandBase
	{
		unsafe aw* mpAiconFeaturesSet;
		unsafe al* mpGreenSet3d;
		unsafe al* mpYellowSet3d;
		unsafe al* mpRedSet3d;
		unsafe al* mpInactiveSet3d;
		unsafe al* mpGreenCodedSet3d;
		unsafe al* mpYellowCodedSet3d;
		unsafe al* mpRedCodedSet3d;
		unsafe al* mpInactiveCodedSet3d;
		Color3d mpGreenColor;
		Color3d mpYellowColor;
		Color3d mpRedColor;
		Color3d mpInactiveColor;

		int mGreenQualityMin;
		int mRedQualityMax;

		/// Overrides Viewer3dCommandBase
		protected override void Dispose(bool disposing)
		{
			// Clear runs only on the disposing path, so the native sets are released only when
			// Dispose is called explicitly.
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
		
		unsafe private void Clear()
		{
			// Destroy aicon display
			al* lp3dSet; 

			// Each set follows the same order: destroy is called on it, the block is passed to
			// NativeHeap.Delete, and the field is set to null. A null field is skipped, so calling
			// Clear a second time finds nothing left to release.
			lp3dSet = mpGreenSet3d;
			if(lp3dSet != null)
			{
				al* _lp3dSet;
				
				_lp3dSet = lp3dSet;			
								
				_lp3dSet->destroy();
				NativeHeap.Delete((void*)_lp3dSet);
				// Nulling the field here is what prevents a later Clear or Dispose from deleting
				// the same block twice.
				mpGreenSet3d = null;
			}
				
			lp3dSet = mpYellowSet3d;
			if(lp3dSet != null)
			{
				al* _lp3dSet;
				
				_lp3dSet = lp3dSet;
								
				_lp3dSet->destroy();
				NativeHeap.Delete((void*)_lp3dSet);
				mpYellowSet3d = null;			
			}
				
			lp3dSet = mpRedSet3d;
			if(lp3dSet != null)
			{
				al* _lp3dSet;
				
				_lp3dSet = lp3dSet;
								
				_lp3dSet->destroy();
				NativeHeap.Delete((void*)_lp3dSet);
				mpRedSet3d = null;			
			}
				
			lp3dSet = mpInactiveSet3d;
			if(lp3dSet != null)
			{
				al* _lp3dSet;
				
				_lp3dSet = lp3dSet;
									
				_lp3dSet->destroy();
				NativeHeap.Delete((void*)_lp3dSet);
				mpInactiveSet3d = null;
			}
			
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
	}
}
