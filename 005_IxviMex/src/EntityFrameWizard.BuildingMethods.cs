/*
 * Offers the building methods of the main window's entity mode and runs the chosen one step by
 * step. The constructor puts the GUI into entity creation, fills the method list through
 * AddBuildingMethods and Add, and then selects an entry. That selection reaches StartMethod
 * through the combo box handler. StartMethod releases the previous panel, builds a new one from
 * the method's factory, hooks its events and takes it to its first step through GoToNextState. The
 * methods share the method in use, the wizard state and the saved restore data, so every switch
 * goes through ReleaseMethod before a new panel is added.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using BuildEntityGui;
using ConfigurationGui;
using UtilitiesGui;

namespace IxviMex
{
	public partial class EntityFrameWizard
	{
		/// <summary>A way of building an entity of the wizard's mode: its name and how its panel is made.</summary>
		private class BuildingMethod
		{
			/// <summary>
			/// The shown name, taken from MethodName, so it is localized when the string table has
			/// it.
			/// </summary>
			public string mpName;
			/// <summary>
			/// Called anew on each start, so every start gets a fresh panel; ReleaseMethod disposes
			/// the previous one.
			/// </summary>
			public Func<AddEntityMethodBase> mpMake;
		}

		/// <summary>The building methods offered for the entity mode the wizard was opened in.</summary>
		private List<BuildingMethod> mpBuildingMethods = new List<BuildingMethod>();

		/// <summary>
		/// Opens the wizard for the main window's entity mode (reference, sphere, plane, ...): the GUI
		/// is in entity creation until the wizard closes (the state before is restored then), the
		/// building methods of the mode are listed, and the one used last time (for the same mode)
		/// or the first one is started.
		/// </summary>
		public EntityFrameWizard(VxScanForm ppVxScanForm)
		{
			mpVxScanForm = ppVxScanForm;
			// Kept so that GoToNextState can tell a call from another thread and hand the step to
			// the main thread.
			mMainThreadId = (int)Module1.GetCurrentThreadId();
			mCurrentState = WizardState.Initialization;
			mpResourceManager = new ResourceManager("IxviMex.StringTable", Assembly.GetExecutingAssembly());
			mpEntityFrameWizardResource = new System.ComponentModel.ComponentResourceManager(typeof(EntityFrameWizard));

			InitializeComponent();

			Owner = mpVxScanForm;
			// Read once when the wizard opens; a registry change takes effect on the next wizard.
			mCanUseAutoNext = RegistryManager.Instance.UseAutoNextInEntitiesCreation.GetBool();

			// Must be read before the next line switches to EntityCreation, or the saved state
			// would be EntityCreation itself.
			mVxScanFormGuiStateBeforeWizard = mpVxScanForm.GetConfigurationGuiForm().GetGuiState();
			mpVxScanForm.GetConfigurationGuiForm().SetGuiState(ConfigurationGuiForm.GuiState.EntityCreation);
			mpVxScanForm.SetCreatingEntity(true);

			// Removed in Dispose.
			mpVxScanForm.GetConfigurationGuiForm().GetSelectionManager().FacetsSelectionChanged += new UserSelectionManager.FacetsSelectionChangedDelegate(mpSelectionManager_FacetsSelectionChanged);
			mpVxScanForm.GetVxScanViewer().SelectionCompleted += new VxScanViewer.SelectionCompletedDelegate(mpVxScanViewer_SelectionCompleted);

			// Items are added in list order, so a combo box index is also an index into
			// mpBuildingMethods.
			AddBuildingMethods(mpVxScanForm.GetAddEntityMode());
			foreach (BuildingMethod lpMethod in mpBuildingMethods)
				mpBuildingModeComboBox.Items.Add(lpMethod.mpName);
			// Hooked after filling and before SelectedIndex is set below, so that assignment is
			// what starts the first method.
			mpBuildingModeComboBox.SelectedIndexChanged += new EventHandler(mpBuildingModeComboBox_SelectedIndexChanged);

			// The index is reused only for the same mode: last time Plane with index 3, opening
			// Plane again gives 3, while opening Sphere gives 0.
			int lMethod = (mpVxScanForm.GetAddEntityMode() == mLastAddEntityMode) ? mLastSelectedMethod : 0;
			// The remembered index can be out of range when the list is shorter, e.g. index 2 when
			// probing is no longer supported and Sphere offers only one method; it falls back to
			// 0.
			if (lMethod < 0 || lMethod >= mpBuildingModeComboBox.Items.Count)
				lMethod = 0;
			// A mode with no methods leaves the list empty, so no index is set and no panel is
			// started.
			if (mpBuildingModeComboBox.Items.Count > 0)
				mpBuildingModeComboBox.SelectedIndex = lMethod;
			AdjustSize();
		}

		/// <summary>The name of a building method (from the string table, else in English).</summary>
		private string MethodName(string ppKey, string ppEnglish)
		{
			string lpName = null;
			try
			{
				// For key "SphereBestFit" the lookup is "EntityFrameWizardMethodSphereBestFit".
				lpName = mpResourceManager.GetString("EntityFrameWizardMethod" + ppKey);
			}
			catch (MissingManifestResourceException)
			{
			}
			// A missing key gives null and a missing string table throws; both end in the English
			// text, as does an empty string.
			return string.IsNullOrEmpty(lpName) ? ppEnglish : lpName;
		}

		private void Add(string ppKey, string ppEnglish, Func<AddEntityMethodBase> ppMake)
		{
			// The order of the calls is the order shown in the list.
			mpBuildingMethods.Add(new BuildingMethod { mpName = MethodName(ppKey, ppEnglish), mpMake = ppMake });
		}

		/// <summary>The building methods of an entity mode (probing ones only when the sensor builds entities by probing).</summary>
		private unsafe void AddBuildingMethods(AddEntityMode pMode)
		{
			ConfigurationGuiForm lpForm = mpVxScanForm.GetConfigurationGuiForm();
			// The section and form are captured at opening; every factory call builds its control
			// on these same objects.
			void* lpSection = ((Scan*)lpForm.GetScan())->GetScanSection();
			IntPtr lSection = (IntPtr)lpSection;
			// Decides once whether the probing entries are offered at all.
			bool lProbing = lpForm.IsEntityCreationByProbingSupported();
			// Shared by the modes that offer probing; only the entity type differs, and every
			// probing panel also gets the tracker manager GUI.
			Func<BuildEntityProbingControl.ProbingEntityType, AddEntityMethodBase> lpProbing = pType => new BuildEntityProbingControl((void*)lSection, lpForm, mpVxScanForm.GetTrackerManagerGui(), pType);

			// A mode with no case here adds nothing, which leaves the list empty.
			switch (pMode)
			{
				case AddEntityMode.AddReference:
					Add("ReferencePLPFixedOrigin", "Plane, line, point (fixed origin)", () => new BuildReferencePLPFixedOriginControl((void*)lSection, lpForm));
					Add("ReferencePLPProjectedOrigin", "Plane, line, point (projected origin)", () => new BuildReferencePLPProjectedOriginControl((void*)lSection, lpForm));
					Add("ReferencePoints", "Points", () => new BuildEntityWithPointControl((void*)lSection, lpForm, BuildEntityWithPointControl.BuildEntityType.Reference));
					Add("ReferenceDuplicate", "Copy of a reference", () => new BuildReferenceDuplicateReferenceControl((void*)lSection, lpForm, false));
					Add("ReferenceCodedFeature", "On a coded feature", () => new BuildReferenceDuplicateReferenceControl((void*)lSection, lpForm, true));
					break;
				case AddEntityMode.AddSphere:
					Add("SphereBestFit", "Best fit", () => new BuildEntityBestFitControl((void*)lSection, lpForm, BuildEntityBestFitControl.BestFitEntityType.Sphere));
					if (lProbing)
						Add("SphereProbing", "Probing", () => lpProbing(BuildEntityProbingControl.ProbingEntityType.Sphere));
					break;
				case AddEntityMode.AddPlane:
					Add("PlaneBestFit", "Best fit", () => new BuildEntityBestFitControl((void*)lSection, lpForm, BuildEntityBestFitControl.BestFitEntityType.Plane));
					Add("PlaneFeatures", "Positioning features", () => new BuildEntityFeaturesControl((void*)lSection, lpForm, BuildEntityFeaturesControl.BuildEntityType.Plane));
					Add("PlanePoints", "Points", () => new BuildEntityWithPointControl((void*)lSection, lpForm, BuildEntityWithPointControl.BuildEntityType.Plane));
					Add("PlaneLinePoint", "Line and point", () => new BuildLinePlanePointControl((void*)lSection, lpForm));
					Add("PlaneOffsetValue", "Offset of a plane", () => new BuildPlanePlaneOffset((void*)lSection, lpForm, BuildPlanePlaneOffset.OffsetType.Value));
					Add("PlaneOffsetPoint", "Parallel plane through a point", () => new BuildPlanePlaneOffset((void*)lSection, lpForm, BuildPlanePlaneOffset.OffsetType.Point));
					if (lProbing)
						Add("PlaneProbing", "Probing", () => lpProbing(BuildEntityProbingControl.ProbingEntityType.Plane));
					break;
				case AddEntityMode.AddCylinder:
					Add("CylinderBestFit", "Best fit", () => new BuildEntityBestFitControl((void*)lSection, lpForm, BuildEntityBestFitControl.BestFitEntityType.Cylinder));
					if (lProbing)
						Add("CylinderProbing", "Probing", () => lpProbing(BuildEntityProbingControl.ProbingEntityType.Cylinder));
					break;
				case AddEntityMode.AddCircle:
					Add("CircleBestFit", "Best fit", () => new BuildEntityBestFitControl((void*)lSection, lpForm, BuildEntityBestFitControl.BestFitEntityType.Circle));
					Add("CirclePoints", "Points", () => new BuildEntityWithPointControl((void*)lSection, lpForm, BuildEntityWithPointControl.BuildEntityType.Circle));
					if (lProbing)
						Add("CircleProbing", "Probing", () => lpProbing(BuildEntityProbingControl.ProbingEntityType.Circle));
					break;
				case AddEntityMode.AddLine:
					Add("LineFeatures", "Positioning features", () => new BuildEntityFeaturesControl((void*)lSection, lpForm, BuildEntityFeaturesControl.BuildEntityType.Line));
					Add("LinePoints", "Points", () => new BuildEntityWithPointControl((void*)lSection, lpForm, BuildEntityWithPointControl.BuildEntityType.Line));
					Add("LinePlaneIntersection", "Intersection of two planes", () => new BuildLinePlaneIntersectionControl((void*)lSection, lpForm));
					Add("LineProjectionPlane", "Projection on a plane", () => new BuildLineProjectionPlaneControl((void*)lSection, lpForm));
					if (lProbing)
						Add("LineProbing", "Probing", () => lpProbing(BuildEntityProbingControl.ProbingEntityType.Line));
					break;
				case AddEntityMode.AddDistance:
					Add("DistancePoint", "Point to point", () => new BuildDistanceControl((void*)lSection, lpForm, BuildDistanceControl.SecondElementType.Point));
					Add("DistanceAxis", "Point to axis", () => new BuildDistanceControl((void*)lSection, lpForm, BuildDistanceControl.SecondElementType.Axis));
					Add("DistancePlane", "Point to plane", () => new BuildDistanceControl((void*)lSection, lpForm, BuildDistanceControl.SecondElementType.Plane));
					break;
				case AddEntityMode.AddPoint:
					Add("PointVertex", "Vertex", () => new BuildPointVertexControl((void*)lSection, lpForm));
					Add("PointFeatures", "Positioning features", () => new BuildPointFeaturesControl((void*)lSection, lpForm));
					Add("Point2Points", "Between two points", () => new BuildPoint2PointsControl((void*)lSection, lpForm));
					Add("Point2Lines", "Two lines", () => new BuildPoint2LinesControl((void*)lSection, lpForm));
					Add("Point3Planes", "Three planes", () => new BuildPoint3PlanesControl((void*)lSection, lpForm));
					Add("PointPlaneLine", "Plane and line intersection", () => new BuildPointIntersectionPlaneLine((void*)lSection, lpForm));
					Add("PointProjectionAxis", "Projection on an axis", () => new BuildPointProjectionControl((void*)lSection, lpForm, BuildPointProjectionControl.ElementOnWichToProject.Axis));
					Add("PointProjectionPlane", "Projection on a plane", () => new BuildPointProjectionControl((void*)lSection, lpForm, BuildPointProjectionControl.ElementOnWichToProject.Plane));
					if (lProbing)
						Add("PointProbing", "Probing", () => lpProbing(BuildEntityProbingControl.ProbingEntityType.Point));
					break;
				case AddEntityMode.AddVxPolyLine:
					Add("VxPolylineVertex", "Vertices", () => new BuildVxPolylineVertexControl((void*)lSection, lpForm));
					Add("VxPolylineBestFit", "Best fit", () => new BuildEntityBestFitControl((void*)lSection, lpForm, BuildEntityBestFitControl.BestFitEntityType.VxPolyline));
					if (lProbing)
						Add("VxPolylineProbing", "Probing", () => lpProbing(BuildEntityProbingControl.ProbingEntityType.VxPolyline));
					break;
			}
		}

		private void mpBuildingModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Also runs when the constructor sets the first index and when a finished method is
			// restarted.
			StartMethod(mpBuildingModeComboBox.SelectedIndex);
		}

		/// <summary>
		/// Leaves the method in use (cancelled when in progress) and starts the method at an index of
		/// the list: its panel is shown and it goes to its first step.
		/// </summary>
		private void StartMethod(int pIndex)
		{
			// Released before the range check, so an index of -1 (no selection) leaves the panel
			// empty.
			ReleaseMethod();
			if (pIndex < 0 || pIndex >= mpBuildingMethods.Count)
				return;

			AddEntityMethodBase lpMethod = mpBuildingMethods[pIndex].mpMake();
			// Each hook here has a matching removal in ReleaseMethod; removal works because
			// delegates on the same method and target compare equal.
			lpMethod.PopMessageBoxOk += new AddEntityMethodBase.PopMessageBoxOkDelegate(mpAddEntityMethod_PopMessageBoxOk);
			lpMethod.EnableFacetsSelectTriangleOnly += new AddEntityMethodBase.EnableFacetsSelectTriangleOnlyDelegate(mpAddEntityMethod_EnableFacetsSelectTriangleOnly);
			lpMethod.EnableNextButton += new AddEntityMethodBase.EnableNextButtonDelegate(mpAddEntityMethod_EnableNextButton);
			lpMethod.ForceGoToNextState += new AddEntityMethodBase.ForceGoToNextStateDelegate(mpAddEntityMethod_ForceGoToNextState);
			lpMethod.ForceGoToBackState += new AddEntityMethodBase.ForceGoToBackStateDelegate(mpAddEntityMethod_ForceGoToBackState);
			lpMethod.SizeChanged += new EventHandler(mpAddEntityMethod_SizeChanged);
			lpMethod.NeedViewerRefresh += new AddEntityMethodBase.NeedViewerRefreshDelegate(mpAddEntityMethod_NeedViewerRefresh);
			lpMethod.Location = new System.Drawing.Point(0, 0);
			mpControlPanel.Controls.Add(lpMethod);
			mpAddEntityMethod = lpMethod;
			// Restore data from the previous run goes only to the next panel started, then is
			// cleared so a later switch starts blank.
			if (mpRestoreStateData != null)
			{
				lpMethod.RestoreState(mpRestoreStateData);
				mpRestoreStateData = null;
			}

			// Starting from Initialization with every button off, GoToNextState then takes the
			// panel to its first step and sets the buttons from it.
			mCurrentState = WizardState.Initialization;
			mpAcceptButtonState = false;
			mpNextButtonState = false;
			mpBackButtonState = false;
			GoToNextState();
			AdjustSize();
		}

		/// <summary>The method in use is cancelled if in progress, unhooked and removed from the panel.</summary>
		private void ReleaseMethod()
		{
			AddEntityMethodBase lpMethod = mpAddEntityMethod;
			if (lpMethod == null)
				return;
			// A finished or not yet started method is not cancelled, so an entity that is already
			// built stays.
			if (mCurrentState == WizardState.InMethod)
				lpMethod.Cancel();
			lpMethod.PopMessageBoxOk -= new AddEntityMethodBase.PopMessageBoxOkDelegate(mpAddEntityMethod_PopMessageBoxOk);
			lpMethod.EnableFacetsSelectTriangleOnly -= new AddEntityMethodBase.EnableFacetsSelectTriangleOnlyDelegate(mpAddEntityMethod_EnableFacetsSelectTriangleOnly);
			lpMethod.EnableNextButton -= new AddEntityMethodBase.EnableNextButtonDelegate(mpAddEntityMethod_EnableNextButton);
			lpMethod.ForceGoToNextState -= new AddEntityMethodBase.ForceGoToNextStateDelegate(mpAddEntityMethod_ForceGoToNextState);
			lpMethod.ForceGoToBackState -= new AddEntityMethodBase.ForceGoToBackStateDelegate(mpAddEntityMethod_ForceGoToBackState);
			lpMethod.SizeChanged -= new EventHandler(mpAddEntityMethod_SizeChanged);
			lpMethod.NeedViewerRefresh -= new AddEntityMethodBase.NeedViewerRefreshDelegate(mpAddEntityMethod_NeedViewerRefresh);
			// The panel is taken off and the reference cleared before Dispose, so no handler sees
			// a disposed method as the current one.
			mpControlPanel.Controls.Remove(lpMethod);
			mpAddEntityMethod = null;
			mCurrentState = WizardState.Initialization;
			lpMethod.Dispose();
		}

		/// <summary>
		/// The method goes one step on. From another thread this only asks the update timer to do it
		/// (and waits until it has). When the method has finished, its entity is kept: the wizard
		/// starts the method again after Accept, and closes after Next.
		/// </summary>
		private void GoToNextState()
		{
			// From another thread the call only raises a flag, and the caller blocks in 100 ms
			// sleeps until the flag is cleared; the step itself is never taken on that thread.
			if (mMainThreadId != (int)Module1.GetCurrentThreadId())
			{
				mGoNextNeeded = true;
				do
				{
					Thread.Sleep(100);
				} while (mGoNextNeeded);
				return;
			}

			AddEntityMethodBase lpMethod = mpAddEntityMethod;
			if (lpMethod == null)
				return;

			// The method's answer chooses the branch: ParametersAndResult shows or hides the color
			// map, Finished ends the run, and any other state only refreshes the buttons.
			AddEntityMethodBase.ControlState lState = lpMethod.GoToNextState();
			mCurrentState = WizardState.InMethod;
			if (lState == AddEntityMethodBase.ControlState.ParametersAndResult)
			{
				mpVxScanForm.SetShowEntityColorMap(lpMethod.GetEntityNeedColorMap());
			}
			else if (lState == AddEntityMethodBase.ControlState.Finished)
			{
				// Set before any restart, so the ReleaseMethod call inside StartMethod does not
				// cancel the finished method.
				mCurrentState = WizardState.Finished;
				mpVxScanForm.SetShowEntityColorMap(false);
				mpVxScanForm.GetVxScanTreeView().RefreshEntitiesChildNodes();
				mpVxScanForm.Update();
				if (mRestartWizard)
				{
					mRestartWizard = false;
					// Taken before StartMethod disposes this method, and handed to the new panel
					// there.
					mpRestoreStateData = lpMethod.GetRestoreStateData();
					StartMethod(mpBuildingModeComboBox.SelectedIndex);
				}
				else
				{
					// The wizard is removed from the main window's owned forms before it closes.
					mpVxScanForm.RemoveOwnedForm(this);
					Close();
				}
				return;
			}

			// The buttons follow the method after each step that does not finish it.
			mpBackButtonState = lpMethod.CanGoBack();
			mpNextButtonState = lpMethod.CanGoNext();
			mpAcceptButtonState = lpMethod.IsEntityValid();
			UpdateButtonState();
			mpVxScanForm.Update();
		}

		/// <summary>The method asks to go on by itself (e.g. when the probe has given enough points).</summary>
		private void mpAddEntityMethod_ForceGoToNextState()
		{
			// A forced step is taken only while Next is enabled, so a method cannot move on past a
			// step the user could not leave either.
			if (mpNextButtonState)
				GoToNextState();
		}
	}
}
