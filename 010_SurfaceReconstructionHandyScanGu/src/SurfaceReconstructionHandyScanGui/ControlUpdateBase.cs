/*
 * Base for the objects that refresh WinForms controls from either the main GUI control or the
 * viewer, whichever constructor was used. Each updater can hold child updaters, and Update walks
 * that tree in a fixed order: visibility and availability first, then all children, then state,
 * enabled and location. The updating flag is raised for the whole pass. The editing flag is a
 * marker that subclasses read and clear.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Viewer3d;
using UtilitiesGui;

namespace SurfaceReconstructionHandyScanGui
{
	internal class ControlUpdateBase
	{
		protected SurfaceReconstructionHandyScanGuiViewer mpViewer;
		protected SurfaceReconstructionHandyScanGuiControl mpControl;
		protected ArrayList mpChilds;
		protected bool mCurrentlyUpdating;
		protected bool mCurrentlyEditing;

		//
		// Konstructoren
		//
		public ControlUpdateBase(SurfaceReconstructionHandyScanGuiControl ppControl)
		{
			mpControl = ppControl;
			mCurrentlyUpdating = false;
			mCurrentlyEditing = false;
			mpChilds = new ArrayList();
		}

		public ControlUpdateBase(SurfaceReconstructionHandyScanGuiViewer ppViewer)
		{
			mpViewer = ppViewer;
			mCurrentlyUpdating = false;
			mCurrentlyEditing = false;
			mpChilds = new ArrayList();
		}

		/// <summary>
		/// Reads back the updater that a subclass stored in the control's Tag; returns null for an
		/// untagged control, and the cast throws if Tag holds another type.
		/// </summary>
		public static ControlUpdateBase GetUpdater(Control pControl)
		{
			if (pControl.Tag == null)
				return null;
			return (ControlUpdateBase)pControl.Tag;
		}

		public bool IsCurrentlyUpdating()
		{
			return mCurrentlyUpdating;
		}

		public void SetCurrentlyUpdating(bool pUpdating)
		{
			mCurrentlyUpdating = pUpdating;
		}

		public bool IsCurrentlyEditing()
		{
			return mCurrentlyEditing;
		}

		public void SetCurrentlyEditing(bool pEditing)
		{
			mCurrentlyEditing = pEditing;
		}

		public void AddChild(ControlUpdateBase ppChild)
		{
			mpChilds.Add(ppChild);
		}

		//
		// Interface
		//
		public virtual void SetState()
		{
		}

		public virtual void SetEnabled()
		{
		}

		public virtual void SetVisible()
		{
		}

		public virtual void SetAvailable()
		{
		}

		public virtual void SetLocation()
		{
		}

		/// <summary>
		/// This and the following viewer accessors need an updater built with the viewer
		/// constructor; with the control constructor mpViewer stays null.
		/// </summary>
		public DisplayMode GetDisplayMode()
		{
			return mpViewer.GetDisplayMode();
		}

		public Viewer3dControl GetViewer3dControl()
		{
			return mpViewer.mpViewer;
		}

		public Bitmap GetViewer3dForegroundImage()
		{
			return mpViewer.mpForegroundImage;
		}

		public bool IsRunning()
		{
			return mpViewer.IsRunning();
		}

		/// <summary>
		/// Falls back to the enum's default value when the viewer has no 2D selection object.
		/// </summary>
		public Viewer3d.SelectionMode GetSelectionMode()
		{
			if (mpViewer.mpSelection2D == null)
				return default(Viewer3d.SelectionMode);
			return mpViewer.mpSelection2D.GetSelectionMode();
		}

		public void Update()
		{
			// Stays true until the end of this pass, so code reached from the control changes
			// below can test IsCurrentlyUpdating; each child sets and clears only its own flag.
			mCurrentlyUpdating = true;
			SetVisible();
			SetAvailable();
			// Children are refreshed after this control's visibility and availability but before
			// its state, enabled flag and location.
			foreach (ControlUpdateBase lpChild in mpChilds)
				lpChild.Update();
			SetState();
			SetEnabled();
			SetLocation();
			mCurrentlyUpdating = false;
		}
	}
} //End namespace
