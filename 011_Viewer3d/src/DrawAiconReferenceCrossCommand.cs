namespace Viewer3d
{
	/// <summary>
	/// Summary description for DrawAiconReferenceCrossCommand.
	/// </summary>
	public partial class DrawAiconReferenceCrossCommand : Viewer3dCommandBase
	{
		unsafe aw* mpReferenceCrossSet;
		bool mCenterIdentified;
		unsafe tvmet.k* mpCenter;
		unsafe tvmet.k* mpEnds;
		int mEndsCount;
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

		/// <summary>
		/// Disposing with true calls Clear; the base Dispose always runs through the finally block.
		/// </summary>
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
}
