/*
 * Abstract base for viewer commands. It holds shared flags and a ManageTransformation reference,
 * gives no-op or pass-through defaults for the execute, transform and refresh hooks, and offers
 * point-size helpers. QuickExecute forwards to ExecuteCommand unless overridden, NeedRefresh
 * reports no refresh, and GetManageTransformation returns null. Dispose follows the standard
 * pattern with an empty Dispose(bool) for subclasses to override.
 */
using System;

namespace Viewer3d
{
	/// <summary>
	/// Summary description for Viewer3dCommandBase.
	/// </summary>
	public abstract class Viewer3dCommandBase : IDisposable
	{
		protected bool mEnableLight;
		protected bool mTransformationChanged;
		protected bool mActiveCommand;
		protected bool mZoomFitEnabled;
		protected float mOffset;
		protected int mTimeout;
		protected float mMoveInValue;

		protected ManageTransformation		mpTransformation;
		protected System.Threading.Mutex	mpUserInterfaceMutex;
		
		public Viewer3dCommandBase(bool pLight, bool pZoomFitEnabled)
		{
			mEnableLight = pLight;
			mTransformationChanged = false;
			mActiveCommand = true;
			mZoomFitEnabled = pZoomFitEnabled;
			mOffset = 0.0f;
			mTimeout = -1; /// No timeout in command
			mMoveInValue = -15.0f;
			
			mpTransformation = null;
		}

		public Viewer3dCommandBase(bool pLight)
		{
			mEnableLight = pLight;
			mTransformationChanged = false;
			mActiveCommand = true;
			mZoomFitEnabled = false;
			mOffset = 0.0f;
			mTimeout = -1; /// No timeout in command
			mMoveInValue = -15.0f;
			
			mpTransformation = null;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public virtual bool ExecuteCommand(ViewpointManager ppViewpointManager,
									 Viewer3dPainter ppPainter,
									 Viewer3dMouseManagerBase ppMouseManager,
									 Viewer3dCache ppCache)
		{
			return true;
		}
		
		public virtual bool QuickExecute(ViewpointManager ppViewpointManager,
									 Viewer3dPainter ppPainter,
									 Viewer3dMouseManagerBase ppMouseManager,
									 Viewer3dCache ppCache)
		{
			return this.ExecuteCommand(ppViewpointManager, ppPainter, ppMouseManager, ppCache);
		}

		public virtual void ApplyTransformation(ViewpointManager ppViewpointManager,
										  Viewer3dPainter ppPainter,
										  Viewer3dMouseManagerBase ppMouseManager,
										  Viewer3dCache ppCache)
		{
		}
		
		/// <summary>
		/// Writes false through the pointer, which must be valid; overrides decide from the elapsed
		/// time whether to redraw.
		/// </summary>
		unsafe public virtual void NeedRefresh( /*in*/TimeSpan pEllapsedTime, 
								 /*out*/bool		*prNeedRefresh)
		{
			*prNeedRefresh = false;
		}

		public virtual void ActivateCommand()
		{
			mActiveCommand = true;
		}

		public virtual ManageTransformation GetManageTransformation(ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter)
		{
			return null;
		}

		public virtual void GetCommandZoomFitInfo(ref ZoomFitAccumulator prZoomFitAccumulator)
		{}
			
		/// <summary>
		/// With no transformation the length is returned unchanged; otherwise mMoveInValue per
		/// count is added: with the default of -15, a length of 100 and a count of 2 give 70.
		/// </summary>
		internal virtual double ComputeLength(double pLength, float pCount)
        {
            if(mpTransformation == null)
                return pLength;
            else
                return mMoveInValue * (double)pCount + pLength;
		}

		/// <summary>
		/// Halves kMaxLevel once per octree level and scales by 1.5: a kMaxLevel of 1024 at level 3
		/// gives 1024 / 8 * 1.5 = 192.
		/// </summary>
		unsafe protected float GetPointSizeMM(Octree* ppOctree)
        {
            double	ldDepthLevel = (double) ( ppOctree->cLevel(Octree.Level.Type.Rank) );
            double	ldPower = Math.Pow( 2.0, ldDepthLevel );

            return (float) ( ppOctree->kMaxLevel() / ldPower * 1.5 );
        }
        	
		/// <summary>
		/// The distance is the look distance times the tangent of the field-of-view angle,
		/// converted from degrees. The size is the fourth viewport value times half the size
		/// divided by that distance: a 45 degree angle (tan 1), distance 200, viewport value 800
		/// and size 192 give 384.
		/// </summary>
		unsafe protected float GetPointSize( ViewpointManager ppViewpointManager, Viewer3dPainter ppPainter, float pPointSizeMM )
		{
			float	lfPointSizePixel;
			float	lfDist;

			double ldAlpha_rad = Math.Tan (ppViewpointManager.GetFovAngle() * Math.PI / 180.0);
			lfDist = (float) (ppViewpointManager.GetLookDistance() * ldAlpha_rad);

			lfPointSizePixel = (float) ( (float) ppPainter.GetViewport()[3] * (float) pPointSizeMM * 0.5f / (float) lfDist );

			return lfPointSizePixel;
		}	
	}
}
