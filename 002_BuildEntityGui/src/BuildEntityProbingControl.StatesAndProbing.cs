/*
 * Builds an entity from points probed with the tracker. A state machine drives the build:
 * Initialization begins creation, and Selection walks internal steps that choose how the
 * constraint is given, then pick or probe the constraint, then probe the entity.
 * ParametersAndResult shows the fitted entity, and Finished keeps it. Each probe measurement
 * appends a position and a direction to either the constraint arrays or the entity arrays,
 * depending on the current step; the grid views show, highlight and delete those points. Apply
 * shifts each point by the tip radius along its probing direction, fits the entity with an
 * optional constraining plane, and stores per-point deviations. GoToPreviousState walks the steps
 * back, and ReleaseResources unhooks the selector, tracker and error-form handlers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ConfigurationGui;

namespace BuildEntityGui
{
   public unsafe partial class BuildEntityProbingControl
   {
      /// <summary>
      /// The entity (pType) is fitted to points probed with the tracker's probe. A circle first
      /// takes its plane, a cylinder its axis, a point the direction to compensate the probe tip
      /// along: picked among the section's entities or probed too.
      /// </summary>
      public BuildEntityProbingControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm,
                                       TrackerGui.TrackerManagerGui ppTrackerManagerGui, ProbingEntityType pType)
         : base(ppPrimarySection)
      {
         InitializeComponent();
         mpConfigurationGuiForm = ppConfigurationGuiForm;
         mpTrackerManagerGui = ppTrackerManagerGui;
         mType = pType;
         mpResourceManager = new System.Resources.ResourceManager("BuildEntityGui.StringTable", typeof(BuildEntityProbingControl).Assembly);
         // A circle is constrained by a plane, a cylinder by an axis, and a point by an optional
         // axis. Every other kind has no constraint.
         mConstrainingType = (mType == ProbingEntityType.Circle) ? ConstrainingEntityType.Plane
                           : (mType == ProbingEntityType.Cylinder) ? ConstrainingEntityType.Axis
                           : (mType == ProbingEntityType.Point) ? ConstrainingEntityType.NotRequiredAxis : ConstrainingEntityType.None;
         // With no constraint, probing the entity is the first step.
         mInternalState = (mConstrainingType == ConstrainingEntityType.None) ? ProbingEntityInternalState.ProbeEntity : ProbingEntityInternalState.ChooseConstrainingEntityType;
         // Without a tracker manager, the radius is 0, which makes every compensation offset zero.
         // A tip diameter of 6 gives a radius of 3.
         mProbeTipRadius = (mpTrackerManagerGui == null) ? 0.0f : mpTrackerManagerGui.GetProbeTipDiameter() / 2.0f;
         // Points and directions live in two parallel native arrays, and the same index in each
         // belongs to one probe hit. Every add and delete below touches both arrays.
         mpPoints = ScanEntityNative.CreatePointArray();
         mpDirection = ScanEntityNative.CreateDirectionArray();

         HookSelector(mpStep2ChooseExistingConstrainingEntityEntitySelector, mpStep2ChooseExistingPlaneEntitySelector_SelectionChanged,
                      mpStep2ChooseExistingPlaneEntitySelector_HighlightedChanged);
         // The selector lists planes for a circle and lines for both axis cases.
         mpStep2ChooseExistingConstrainingEntityEntitySelector.InitializeEntityList(mpConfigurationGuiForm,
            EntityMask(mConstrainingType == ConstrainingEntityType.Plane ? EntityType.Type.Plane : EntityType.Type.Line), 1);
         if (mpTrackerManagerGui != null)
         {
            // The handlers are added only when a tracker manager exists; ReleaseResources removes
            // the same three handlers under the same check.
            mpTrackerManagerGui.ProbingMeasurementEvent += new TrackerGui.TrackerManagerGui.ProbingMeasurementDelegate(mpTrackerManagerGui_ProbingMeasurementEvent);
            mpTrackerManagerGui.ValidateButtonEvent += new TrackerGui.TrackerManagerGui.ValidateButtonDelegate(mpTrackerManagerGui_ValidateButtonEvent);
            mpTrackerManagerGui.CancelButtonEvent += new TrackerGui.TrackerManagerGui.CancelButtonDelegate(mpTrackerManagerGui_CancelButtonEvent);
         }

         FillFittingMethods(mpFittingMethodComboBox, mType == ProbingEntityType.Sphere);
         mpCompensationMethodComboBox.Items.Clear();
         // Every value of the compensation enum becomes an item, in enum order. Selecting index 0
         // makes a method chosen from the start.
         foreach (ProbingCompensationMethod lMethod in Enum.GetValues(typeof(ProbingCompensationMethod)))
         {
            mpCompensationMethodComboBox.Items.Add(lMethod);
         }
         mpCompensationMethodComboBox.SelectedIndex = 0;
         // The close-polyline option applies only to polylines.
         mpClosePolylineCheckBox.Visible = (mType == ProbingEntityType.VxPolyline);
         SetCurrentState(ControlState.Initialization);
      }

      private void ReleaseResources()
      {
         if (components != null)
         {
            components.Dispose();
         }
         // Removing with a new delegate works because delegate equality compares the target and
         // the method.
         mpStep2ChooseExistingConstrainingEntityEntitySelector.SelectionChanged -= new EntitySelectorControl.SelectionChangedDelegate(mpStep2ChooseExistingPlaneEntitySelector_SelectionChanged);
         mpStep2ChooseExistingConstrainingEntityEntitySelector.HighlightedChanged -= new EntitySelectorControl.HighlightedChangedDelegate(mpStep2ChooseExistingPlaneEntitySelector_HighlightedChanged);
         if (mpTrackerManagerGui != null)
         {
            mpTrackerManagerGui.ProbingMeasurementEvent -= new TrackerGui.TrackerManagerGui.ProbingMeasurementDelegate(mpTrackerManagerGui_ProbingMeasurementEvent);
            mpTrackerManagerGui.ValidateButtonEvent -= new TrackerGui.TrackerManagerGui.ValidateButtonDelegate(mpTrackerManagerGui_ValidateButtonEvent);
            mpTrackerManagerGui.CancelButtonEvent -= new TrackerGui.TrackerManagerGui.CancelButtonDelegate(mpTrackerManagerGui_CancelButtonEvent);
         }
         // The error form may not exist, hence the null check before unhooking it.
         if (mpPointErrorForm != null)
         {
            mpPointErrorForm.SelectionChanged -= new EventHandler(mpPointErrorForm_SelectionChanged);
            mpPointErrorForm.VisibleChanged -= new EventHandler(mpPointErrorForm_VisibleChanged);
         }
      }

      #region States

      public override ControlState GoToNextState()
      {
         switch (mCurrentState)
         {
            case ControlState.Initialization:
               // Creation begins on leaving Initialization; KeepCreated, on leaving
               // ParametersAndResult, keeps the result.
               EntityKernel.BeginCreation(mpPrimarySection);
               SetCurrentState(ControlState.Selection);
               break;
            case ControlState.Selection:
               switch (mInternalState)
               {
                  case ProbingEntityInternalState.ChooseConstrainingEntityType:
                     // An "existing" radio button counts only when it matches the constraint kind
                     // of this entity.
                     if (mpStep1ExistingPlaneRadioButton.Checked && mConstrainingType == ConstrainingEntityType.Plane
                         || mpStep1ExistingAxisRadioButton.Checked && mConstrainingType == ConstrainingEntityType.Axis
                         || mpStep1ExistingNotRequiredAxisRadioButton.Checked && mConstrainingType == ConstrainingEntityType.NotRequiredAxis)
                     {
                        mInternalState = ProbingEntityInternalState.ChooseConstrainingEntity;
                     }
                     else if (mConstrainingType == ConstrainingEntityType.NotRequiredAxis && mpStep1DontUseNotRequiredAxisRadioButton.Checked)
                     {
                        mInternalState = ProbingEntityInternalState.ProbeEntity;
                     }
                     else
                     {
                        // Any other choice means probing the constraint. Fresh arrays are
                        // allocated each time this branch runs.
                        mpConstrainingEntityPoints = ScanEntityNative.CreatePointArray();
                        mpConstrainingEntityDirections = ScanEntityNative.CreateDirectionArray();
                        mInternalState = ProbingEntityInternalState.ProbeConstrainingEntity;
                     }
                     SetCurrentState(ControlState.Selection);
                     break;
                  case ProbingEntityInternalState.ChooseConstrainingEntity:
                     // When Of resolves the selected entity to null, the entity is built without a
                     // constraint.
                     SetConstraint(EntityKernel.Of(mpStep2ChooseExistingConstrainingEntityEntitySelector.GetSelectedEntity()) == null ? null
                        : (Vx.clEntity2.EntityBase*)mpStep2ChooseExistingConstrainingEntityEntitySelector.GetSelectedEntity());
                     mInternalState = ProbingEntityInternalState.ProbeEntity;
                     SetCurrentState(ControlState.Selection);
                     break;
                  case ProbingEntityInternalState.ProbeConstrainingEntity:
                     // The constraint is fitted from the probed constraint points alone, as a
                     // plane for a circle and as a line otherwise.
                     SetConstraint(EntityKernel.FitApart(mConstrainingType == ConstrainingEntityType.Plane ? EntityType.Type.Plane : EntityType.Type.Line,
                        ScanEntityNative.Of(mpConstrainingEntityPoints).mpPoints));
                     mInternalState = ProbingEntityInternalState.ProbeEntity;
                     SetCurrentState(ControlState.Selection);
                     break;
                  case ProbingEntityInternalState.ProbeEntity:
                     // This is the first build, so Apply(false) adds the entity without removing
                     // one.
                     Apply(false);
                     SetCurrentState(ControlState.ParametersAndResult);
                     InvalidateViewer();
                     ShowMessages();
                     break;
               }
               break;
            case ControlState.ParametersAndResult:
               EntityKernel.KeepCreated(mpPrimarySection);
               SetCurrentState(ControlState.Finished);
               break;
         }
         // Next is re-enabled or disabled after every transition, including when nothing changed.
         raise_EnableNextButton(CanGoNext(), false);
         return mCurrentState;
      }

      public override ControlState GoToPreviousState()
      {
         switch (mCurrentState)
         {
            case ControlState.ParametersAndResult:
               // Going back from the result removes the built entity and returns to probing the
               // entity. The probed points stay in their arrays.
               EntityKernel.RemoveCreated(mpPrimarySection);
               mEntityCreated = false;
               mInternalState = ProbingEntityInternalState.ProbeEntity;
               SetCurrentState(ControlState.Selection);
               break;
            case ControlState.Selection:
               // Stepping back from probing the entity returns to the step that produced the
               // constraint. With no plane and no axis set (also the skipped optional axis), it
               // returns to choosing the type. With the constraint points array allocated, it
               // returns to probing the constraint. Otherwise it returns to picking an existing
               // entity.
               if (mInternalState == ProbingEntityInternalState.ProbeEntity && mConstrainingType != ConstrainingEntityType.None)
               {
                  mInternalState = (mpConstrainingPlane == null && mpConstrainingAxis == null) ? ProbingEntityInternalState.ChooseConstrainingEntityType
                                 : (mpConstrainingEntityPoints != null) ? ProbingEntityInternalState.ProbeConstrainingEntity
                                 : ProbingEntityInternalState.ChooseConstrainingEntity;
                  // The constraint is cleared, so that Next from the earlier step sets it again.
                  SetConstraint(null);
               }
               else if (mInternalState != ProbingEntityInternalState.ProbeEntity)
               {
                  // Any earlier constraint step goes back to choosing the constraint type.
                  mInternalState = ProbingEntityInternalState.ChooseConstrainingEntityType;
               }
               SetCurrentState(ControlState.Selection);
               break;
         }
         raise_EnableNextButton(CanGoNext(), false);
         return mCurrentState;
      }

      /// <summary>The plane (circle) or axis (cylinder, point) the entity is built with; null for none.</summary>
      private void SetConstraint(Vx.clEntity2.EntityBase* ppEntity)
      {
         // A plane constraint is stored as a Plane and every other kind as an Axis. The other
         // field is null, so at most one of the two is set.
         mpConstrainingPlane = (mConstrainingType == ConstrainingEntityType.Plane) ? (Plane*)ppEntity : null;
         mpConstrainingAxis = (mConstrainingType != ConstrainingEntityType.Plane) ? (Axis*)ppEntity : null;
      }

      public override RestoreStateData GetRestoreStateData()
      {
         // Kinds without a constraint have no state to restore.
         if (mConstrainingType == ConstrainingEntityType.None)
         {
            return null;
         }
         RestoreStateData lpData = new RestoreStateData();
         // Slot 0 records how the constraint was given: 0 for an existing entity, 1 for probed, 2
         // for skipped. Slots 1 and 2 hold the picked item's entity index and data position.
         lpData.StateInformation = new int[3];
         if (mpStep1ExistingPlaneRadioButton.Checked && mConstrainingType == ConstrainingEntityType.Plane
             || mpStep1ExistingAxisRadioButton.Checked && mConstrainingType == ConstrainingEntityType.Axis
             || mpStep1ExistingNotRequiredAxisRadioButton.Checked && mConstrainingType == ConstrainingEntityType.NotRequiredAxis)
         {
            // When zero or several items are selected, the slots stay 0 while slot 0 still says
            // "existing".
            if (mpStep2ChooseExistingConstrainingEntityEntitySelector.GetSelectedItem().Count == 1)
            {
               EntitySelectorItem lpItem = (EntitySelectorItem)mpStep2ChooseExistingConstrainingEntityEntitySelector.GetSelectedItem()[0];
               lpData.StateInformation[1] = (int)lpItem.EntityIndex;
               lpData.StateInformation[2] = lpItem.DataPosition;
            }
         }
         else if (mConstrainingType == ConstrainingEntityType.NotRequiredAxis && mpStep1DontUseNotRequiredAxisRadioButton.Checked)
         {
            lpData.StateInformation[0] = 2;
         }
         else
         {
            lpData.StateInformation[0] = 1;
            lpData.EntityPoint = (EntityPoint*)ScanEntityNative.CreatePointArray();
            lpData.EntityPointDirection = (EntityPointDirection*)ScanEntityNative.CreateDirectionArray();
            // Probed constraint points and directions are copied pair by pair into new arrays, so
            // the restore data owns its own arrays. The loop counts points and reads directions at
            // the same index.
            for (uint i = 0; i < ScanEntityNative.GetCount(mpConstrainingEntityPoints); i++)
            {
               ScanEntityNative.AddPoint(lpData.EntityPoint, ScanEntityNative.GetPoint(mpConstrainingEntityPoints, i));
               ScanEntityNative.AddDirection(lpData.EntityPointDirection, ScanEntityNative.GetDirection(mpConstrainingEntityDirections, i));
            }
         }
         return lpData;
      }

      #endregion States

      #region Build

      /// <summary>
      /// Fits the entity to the probed points (moved by the probe tip's radius along the probing
      /// direction, as the compensation asks); a rebuild replaces the one fitted before.
      /// </summary>
      private void Apply(bool pRebuild)
      {
         if (pRebuild)
         {
            EntityKernel.RemoveEntity(mpPrimarySection, mCurrentEntityIndex);
         }
         // A null selection counts as no compensation.
         ProbingCompensationMethod lCompensation = (mpCompensationMethodComboBox.SelectedItem == null) ? ProbingCompensationMethod.None
                                                 : (ProbingCompensationMethod)mpCompensationMethodComboBox.SelectedItem;
         // None gives 0, Inside and Negative give -1, and the other methods give +1. The offset
         // passed to Sum is lSign times the radius: Inside with a 3 radius gives -3.
         double lSign = (lCompensation == ProbingCompensationMethod.None) ? 0.0
                      : (lCompensation == ProbingCompensationMethod.Inside || lCompensation == ProbingCompensationMethod.Negative) ? -1.0 : 1.0;
         List<double[]> lpPoints = new List<double[]>();
         PointList lpProbed = ScanEntityNative.Of(mpPoints), lpDirections = ScanEntityNative.Of(mpDirection);
         // Directions are read at the same index as points, which relies on the two arrays having
         // equal counts.
         for (int i = 0; i < lpProbed.mpPoints.Count; i++)
         {
            lpPoints.Add(EntityKernel.Sum(lpProbed.mpPoints[i], lpDirections.mpPoints[i], lSign * mProbeTipRadius));
         }
         // Closing appends the first point again, so the polyline ends where it started. An empty
         // list gets nothing.
         if (mType == ProbingEntityType.VxPolyline && mpClosePolylineCheckBox.Checked && lpPoints.Count > 0)
         {
            lpPoints.Add(lpPoints[0]);
         }
         // Any kind not listed here, which includes the polyline, is built as a Primitive.
         EntityType.Type lType = (mType == ProbingEntityType.Plane) ? EntityType.Type.Plane : (mType == ProbingEntityType.Sphere) ? EntityType.Type.Sphere
                               : (mType == ProbingEntityType.Line) ? EntityType.Type.Line : (mType == ProbingEntityType.Circle) ? EntityType.Type.Circle
                               : (mType == ProbingEntityType.Cylinder) ? EntityType.Type.Cylinder : (mType == ProbingEntityType.Point) ? EntityType.Type.Point
                               : EntityType.Type.Primitive;
         // Only a plane constraint reaches the fit, packed as six values: position x, y, z, then
         // axis x, y, z.
         double[] lpPlane = null;
         if (mpConstrainingPlane != null)
         {
            Vx.clEntity2.EntityBase.State lpConstraint = EntityKernel.Of(mpConstrainingPlane);
            lpPlane = new double[] { lpConstraint.mpPosition[0], lpConstraint.mpPosition[1], lpConstraint.mpPosition[2],
                                     lpConstraint.mpAxes[0], lpConstraint.mpAxes[1], lpConstraint.mpAxes[2] };
         }
         SetCreatedEntity(EntityKernel.BuildFit(mpPrimarySection, lType, lpPoints, MaximumDistance(mpMaximumDistanceCheckBox, mpMaximumDistanceTextBox), lpPlane));
         // For a sphere with fitting method 3, the fitted radius is replaced by half of the typed
         // diameter, as in the other fitting controls.
         if (mType == ProbingEntityType.Sphere && ((ComboBoxMethodItem)mpFittingMethodComboBox.SelectedItem).FittingMethod == 3)
         {
            EntityKernel.Entity(mpPrimarySection, (uint)mCurrentEntityIndex).mValue = LengthOf(mpDiameterTextBox) / 2.0;
         }

         // Each point's distance to the entity, and its parts along the probing direction.
         Vx.clEntity2.EntityBase.State lpEntity = EntityKernel.Entity(mpPrimarySection, (uint)mCurrentEntityIndex);
         // Each row describes one point. Column 0 holds the absolute deviation; columns 1 to 3
         // hold the signed deviation times each direction component. A deviation of -0.2 with the
         // direction (0,0,1) gives 0.2, 0, 0, -0.2.
         mpErrorDetails = new float[lpPoints.Count, 4];
         // The points the error form highlights are the reference data of the created entity.
         mpSelectedPoints = (ScanEntityPointArray*)ScanEntityNative.GetPoints(ScanEntityNative.GetReferenceData((ScanSection*)mpPrimarySection, (uint)mCurrentEntityIndex));
         // The loop is bounded by both lists, because a closed polyline has one more point than
         // directions. An invalid entity leaves every row at zero.
         for (int i = 0; i < lpPoints.Count && i < lpDirections.mpPoints.Count && !lpEntity.mInvalid; i++)
         {
            double lDeviation = EntityKernel.Deviation(lpEntity, lpPoints[i]);
            mpErrorDetails[i, 0] = (float)Math.Abs(lDeviation);
            for (int k = 0; k < 3; k++)
            {
               mpErrorDetails[i, k + 1] = (float)(lDeviation * lpDirections.mpPoints[i][k]);
            }
         }
         if (pRebuild)
         {
            SetHeight();
            InvalidateViewer();
            ShowMessages();
         }
      }

      #endregion Build

      #region Probed points

      /// <summary>A measure of the probe adds its point (and direction) to the points being probed.</summary>
      private void mpTrackerManagerGui_ProbingMeasurementEvent(float* ppPosition, float* ppDirection, bool pSingleShot)
      {
         // Measurements are ignored outside the Selection state.
         if (mCurrentState != ControlState.Selection)
         {
            return;
         }
         // Only the two probing steps take hits. In the choosing steps lpPoints is null and the
         // hit is dropped below.
         ScanEntityPointArray* lpPoints = (mInternalState == ProbingEntityInternalState.ProbeConstrainingEntity) ? mpConstrainingEntityPoints
                                        : (mInternalState == ProbingEntityInternalState.ProbeEntity) ? mpPoints : null;
         // The direction array is chosen to match the point array, so the pair stays aligned.
         ScanEntityPointDirectionArray* lpDirections = (lpPoints == mpPoints) ? mpDirection : mpConstrainingEntityDirections;
         if (lpPoints == null)
         {
            return;
         }
         // mUpdating makes SelectPoints ignore grid events while the arrays change.
         mUpdating = true;
         ScanEntityNative.AddPoint(lpPoints, new double[] { ppPosition[0], ppPosition[1], ppPosition[2] });
         ScanEntityNative.AddDirection(lpDirections, new double[] { ppDirection[0], ppDirection[1], ppDirection[2] });
         mUpdating = false;
         // The grid is not refilled here; the flag asks for a later refresh.
         mNeedDataGridViewUpdate = true;
         raise_EnableNextButton(CanGoNext(), false);
         InvalidateViewer();
      }

      private void FillDataGridViewWithPoints(ScanEntityPointArray* ppPoints, DataGridView ppDataGridView)
      {
         mUpdating = true;
         // A null array fills the grid with no rows.
         FillDataGridView(ppDataGridView, ppPoints == null ? new List<double[]>() : ScanEntityNative.Of(ppPoints).mpPoints);
         mUpdating = false;
      }

      /// <summary>The points of the rows selected are taken out.</summary>
      private void DeleteSelectedPoints(DataGridView ppDataGridView, void* ppPoints, void* ppDirections)
      {
         // Rows are walked from last to first, so that removing a point does not shift the indices
         // of rows still to be checked. Row i is taken as point i.
         for (int i = ppDataGridView.Rows.Count - 1; i >= 0; i--)
         {
            if (ppDataGridView.Rows[i].Selected)
            {
               ScanEntityNative.RemovePoint(ppPoints, (uint)i);
               ScanEntityNative.RemovePoint(ppDirections, (uint)i);
            }
         }
         // The grid is refilled from the arrays after the removal.
         FillCurrentDataGridView();
         raise_EnableNextButton(CanGoNext(), false);
         InvalidateViewer();
      }

      private void mpStep2ProbePlaneDeleteButton_Click(object sender, EventArgs e)
      {
         DeleteSelectedPoints(mpStep2ProbeConstrainingEntityDataGridView, mpConstrainingEntityPoints, mpConstrainingEntityDirections);
      }

      private void mpStep3DeleteButton_Click(object sender, EventArgs e)
      {
         DeleteSelectedPoints(mpStep3ProbeEntityDataGridView, mpPoints, mpDirection);
      }

      /// <summary>The points of the rows selected are the ones the view highlights.</summary>
      private void SelectPoints(DataGridView ppDataGridView, void* ppPoints)
      {
         // Grid events are skipped while the grid is being filled or points are being added. They
         // are also skipped when the array does not exist yet, as the constraint arrays before
         // that step.
         if (mUpdating || ppPoints == null)
         {
            return;
         }
         List<uint> lpFlags = ScanEntityNative.Of(ppPoints).mpFlags;
         // A selected row sets flag 1 and any other row flag 0; the loop stops at the shorter of
         // the two lists.
         for (int i = 0; i < lpFlags.Count && i < ppDataGridView.Rows.Count; i++)
         {
            lpFlags[i] = ppDataGridView.Rows[i].Selected ? 1u : 0u;
         }
         InvalidateViewer();
      }

      private void mpStep2ProbePlaneDataGridView_SelectionChanged(object sender, EventArgs e)
      {
         SelectPoints(mpStep2ProbeConstrainingEntityDataGridView, mpConstrainingEntityPoints);
      }

      private void mpStep3ProbeEntityDataGridView_SelectionChanged(object sender, EventArgs e)
      {
         SelectPoints(mpStep3ProbeEntityDataGridView, mpPoints);
      }

      private void mpPointErrorForm_SelectionChanged(object sender, EventArgs e)
      {
         if (mpSelectedPoints == null)
         {
            return;
         }
         // All flags are cleared first, so that only the rows now selected stay highlighted.
         ScanEntityNative.ClearSelectionPointArray(mpSelectedPoints, 0u);
         List<uint> lpFlags = ScanEntityNative.Of(mpSelectedPoints).mpFlags;
         foreach (DataGridViewRow lpRow in mpPointErrorForm.mpPointErrorDataGridView.SelectedRows)
         {
            int lIndex;
            // The first cell holds a 1-based point number, so "3" sets flag 2. Text that is not a
            // number, or a number outside 1 to the flag count, is ignored.
            if (int.TryParse((string)lpRow.Cells[0].Value, out lIndex) && lIndex >= 1 && lIndex <= lpFlags.Count)
            {
               lpFlags[lIndex - 1] = 1u;
            }
         }
         InvalidateViewer();
      }

      #endregion Probed points
   }
}
