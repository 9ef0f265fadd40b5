using System;
using System.Reflection;
using System.Windows.Forms;
using ConfigurationGui;
using PhotogrammetryGui;

namespace IxviMex
{
	/// <summary>
	/// The members of the main window that its pieces and panels call and that none of them holds.
	/// </summary>
	public partial class VxScanForm : Form
	{
		/// <summary>The main window (the last one initialized), or null before any.</summary>
		public static VxScanForm GetVxScanForm()
		{
			return spInstance;
		}

		/// <summary>The program's version, as the about box lists it.</summary>
		public static string GetVxScanFormVersion()
		{
			return Assembly.GetExecutingAssembly().GetName().Version.ToString();
		}

		private FromToEntityManager mpFromToEntityManager = new FromToEntityManager();

		/// <summary>The channel to the entity manager (versions and licence for the about box).</summary>
		internal FromToEntityManager GetFromToEntityManager()
		{
			return mpFromToEntityManager;
		}

		private void Cleanup()
		{
			Terminate();
		}

		/// <summary>
		/// Leaves the facets editor: the facets selection is cleared and the editor flag reset.
		/// True when the editor is off afterwards (it was off, or it has been closed).
		/// </summary>
		internal bool DisableFacetsEditionMode()
		{
			if (mFacetsEditionModeEnabled)
			{
				GetSelectionManager().ClearFacetsSelection();
				mFacetsEditionModeEnabled = false;
			}
			return true;
		}

		/// <summary>Applies the current facets edition mode to the selected facets.</summary>
		internal void PerformFacetsEditionAction()
		{
			switch (mFacetsEditionMode)
			{
				case EditionMode.Recycle:
				case EditionMode.Delete:
					mpConfigurationGuiForm.DeleteSelectedFacets();
					break;
				case EditionMode.ProtectFacets:
					mpConfigurationGuiForm.ExcludeSelectedFacetsFromRemoveIsolatedFilter();
					break;
				case EditionMode.UnprotectFacets:
					mpConfigurationGuiForm.IncludeSelectedFacetsInRemoveIsolatedFilter();
					break;
				// Increase and decrease resolution need a multi-resolution surface:
				// EnableFacetsEditionMode leaves them only when the scan supports one.
			}
			mSessionChanged = true;
		}

		internal void mpVxScanToolBar_FacetsEditModeMenuClick(EditionMode pMode)
		{
			SetFacetsEditionMode(pMode);
			Update();
		}

		internal void mpRecycleFacetsToolStripMenuItem_Click(Object sender, EventArgs e)
		{
			SetFacetsEditionMode(EditionMode.Recycle);
			Update();
		}

		internal void mpDeleteFacetsToolStripMenuItem_Click(Object sender, EventArgs e)
		{
			SetFacetsEditionMode(EditionMode.Delete);
			Update();
		}

		internal void mpIncreaseFacetsResolutionToolStripMenuItem_Click(Object sender, EventArgs e)
		{
			SetFacetsEditionMode(EditionMode.IncreaseResolution);
			Update();
		}

		internal void mpDecreaseFacetsResolutionToolStripMenuItem_Click(Object sender, EventArgs e)
		{
			SetFacetsEditionMode(EditionMode.DecreaseResolution);
			Update();
		}

		/// <summary>Saves the session (the user picks the file); a saved session has no pending change.</summary>
		internal void SaveSession()
		{
			if (mpConfigurationGuiForm.SaveSessionFile(null) == ConfigurationGuiForm.FunctionResult.Ok)
			{
				mSessionChanged = false;
			}
			UpdateHelpProvider();
		}

		/// <summary>Saves the texture of the current view (its viewpoint goes with it).</summary>
		internal unsafe void SaveSnapshot()
		{
			float* lpFrom = stackalloc float[3];
			float* lpTo = stackalloc float[3];
			float* lpUp = stackalloc float[3];
			double lFovY;
			GetViewer3dControl().GetViewpointManager().GetViewpoint((tvmet.Vector3f*)lpFrom, (tvmet.Vector3f*)lpTo, (tvmet.Vector3f*)lpUp, &lFovY);
			mpConfigurationGuiForm.SaveTextureSnapshot(lpFrom, lpTo, lpUp, lFovY);
		}

		/// <summary>Opens the texture of a snapshot; the viewer is refreshed with it.</summary>
		internal unsafe void OpenSnapshot()
		{
			float* lpFrom = stackalloc float[3];
			float* lpTo = stackalloc float[3];
			float* lpUp = stackalloc float[3];
			double lFovY;
			if (mpConfigurationGuiForm.OpenTextureSnapshot(lpFrom, lpTo, lpUp, &lFovY) == ConfigurationGuiForm.FunctionResult.Ok)
			{
				mSessionChanged = true;
				GetViewer3dControl().ClearViewerCache();
			}
		}

		/// <summary>Shows the photogrammetry views in turn: 3D, 2D, both.</summary>
		internal void TogglePhotogrammetryDisplayMode()
		{
			PhotogrammetryControl lpControl = GetPhotogrammetryManagerGui().GetPhotogrammetryControl();
			switch (lpControl.GetDisplayMode())
			{
				case PhotogrammetryControl.PhotogrammetryDisplayMode.Viewer3d:
					lpControl.SetDisplayMode(PhotogrammetryControl.PhotogrammetryDisplayMode.Viewer2d);
					break;
				case PhotogrammetryControl.PhotogrammetryDisplayMode.Viewer2d:
					lpControl.SetDisplayMode(PhotogrammetryControl.PhotogrammetryDisplayMode.Combined);
					break;
				default:
					lpControl.SetDisplayMode(PhotogrammetryControl.PhotogrammetryDisplayMode.Viewer3d);
					break;
			}
		}

		/// <summary>The entity color map stays shown only while exactly one entity is selected.</summary>
		internal void SetShowEntityColorMapWithSelectedEntity()
		{
			SetShowEntityColorMap(GetShowEntityColorMap() && GetEntitiesSelection().GetSelectedEntitiesCount() == 1);
		}

		/// <summary>The left panel keeps the show state the user chose.</summary>
		internal void UpdateLeftCollapsingControl()
		{
			if (mpLeftCollapsingControl.Visible)
			{
				mpLeftCollapsingControl.ForcedShowState = mpLeftCollapsingControl.ControlShowState;
			}
		}

		// The details counts computed by the panel updaters are shown by the left panel's expando.
		internal void UpdatePositioningFeaturesDetailsLabel(int pNumber)
		{
			if (GetVxScanExpando() != null)
				GetVxScanExpando().UpdatePositioningFeaturesDetailsLabel(pNumber);
		}

		internal void UpdateCodedFeaturesDetailsLabel(int pNumber)
		{
			if (GetVxScanExpando() != null)
				GetVxScanExpando().UpdateCodedFeaturesDetailsLabel(pNumber);
		}

		internal void UpdatePointsDetailsPrimaryCurvesLabel(int pNumber)
		{
			if (GetVxScanExpando() != null)
				GetVxScanExpando().UpdatePointsDetailsPrimaryCurvesLabel(pNumber);
		}

		internal void UpdatePointsDetailsPrimaryPointsLabel(int pNumber)
		{
			if (GetVxScanExpando() != null)
				GetVxScanExpando().UpdatePointsDetailsPrimaryPointsLabel(pNumber);
		}

		/// <summary>The origin moved to another reference: the entities' nodes follow.</summary>
		internal unsafe void UserSelection_EntityOriginChanged(void* ppPose)
		{
			if (GetVxScanTreeView() != null)
			{
				GetVxScanTreeView().RefreshEntitiesChildNodes();
			}
			Update();
			mSessionChanged = true;
		}

		/// <summary>Photogrammetry left: the session holds its result, the display returns to the scan.</summary>
		internal void PhotogrammetryManagerGui_PhotogrammetryStopped(bool pModelAccepted)
		{
			mSessionChanged = true;
			GetSelectionManager().SetDisplayType(DisplayType.Project);
			Update();
		}
	}
}
