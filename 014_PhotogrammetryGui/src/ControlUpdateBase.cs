/*
 * Provides the base for updaters that are attached to WinForms controls through their Tag and that
 * refresh those controls from the configuration. Update runs a fixed sequence: it sets visibility
 * and availability, updates each child in full, then sets state, enabled and location. Subclasses
 * override only the steps they need, since every step defaults to doing nothing. Two flags tell
 * callers whether an update or an edit is in progress.
 */
using System.Collections;
using System.Resources;
using System.Windows.Forms;

using Viewer3d;
using ProcessGui;
using UtilitiesGui;

// NOTE: All Updaters update from configuration, not the reverse.  Control
// attribute changes don't trigger SetState().  Those changes must be reflected
// back into the configuration prior to calling parameter.Apply().  Then the
// configuration can be reapplied to the ui via parameter.ResetParameters()
// if desired.

namespace PhotogrammetryGui
{
	internal class ControlUpdateBase
	{
		protected PhotogrammetryManagerGui mpPhotogrammetryManagerGui;
		protected ArrayList mpChilds;
		protected bool mCurrentlyUpdating;
		protected bool mCurrentlyEditing;

		public ControlUpdateBase( PhotogrammetryManagerGui ppPhotogrammetryGui )
		{
			mpPhotogrammetryManagerGui = ppPhotogrammetryGui;
			mCurrentlyUpdating = false;
			mCurrentlyEditing = false;
			mpChilds = new ArrayList();
		}

		/// <summary>
		/// Untagged controls yield null; a Tag holding any other kind of object makes the cast
		/// throw.
		/// </summary>
		public static ControlUpdateBase GetUpdater( Control pControl )
		{
			if( pControl.Tag == null ) { return null; }
			return (ControlUpdateBase)pControl.Tag;
		}

        public bool IsCurrentlyUpdating() { return mCurrentlyUpdating; }
        public void SetCurrentlyUpdating(bool pUpdating) { mCurrentlyUpdating = pUpdating; }
        public bool IsCurrentlyEditing() { return mCurrentlyEditing; }
        public void SetCurrentlyEditing(bool pEditing) { mCurrentlyEditing = pEditing; }

		public void AddChild( ControlUpdateBase ppChild )
		{
			mpChilds.Add( ppChild );
		}

		public virtual unsafe void SetState() {}
		public virtual void SetEnabled() {}
		public virtual void SetVisible() {}
		public virtual void SetAvailable() {}
		public virtual void SetLocation() {}

		public PhotogrammetryManagerGui GetPhotogrammetryManagerGui() { return mpPhotogrammetryManagerGui; }
		public ResourceManager GetStringManager() { return mpPhotogrammetryManagerGui.GetStringManager(); }
		public ResourceManager GetImageManager() { return mpPhotogrammetryManagerGui.GetImageManager(); }
		public ResourceManager GetModelManager() { return mpPhotogrammetryManagerGui.GetModelManager(); }

		/// <summary>
		/// mCurrentlyUpdating stays true for the whole pass, children included. Because children
		/// finish their state before this updater's SetState and SetEnabled run, a parent can rely
		/// on its children already being refreshed.
		/// </summary>
		public void Update()
		{
			mCurrentlyUpdating = true;
			SetVisible();
			SetAvailable();
			// Children are updated in the order AddChild received them.
			foreach( object re in mpChilds )
			{
				( re as ControlUpdateBase ).Update();
			}
			SetState();
			SetEnabled();
			SetLocation();
				mCurrentlyUpdating = false;
		}
	}
}
