/*
 * Builds a reference, circle, plane or line from point entities picked in the section's point
 * list. The constructor wires both selectors, shows the nominal and error controls only for a
 * reference, and starts a circle at choosing its plane type. Apply reads each selected point with
 * its nominal, using zeros when none is found. It then replaces the point array the error form
 * highlights in. Finally it fits the entity or, for a reference, places it from points and
 * nominals, keeping the per-point errors in mpNominalError. The nominal boxes show and edit the
 * nominal of the highlighted selected point, and nominals can be read from or written to IGES
 * point entities.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using UtilitiesGui;
using ConfigurationGui;

namespace BuildEntityGui
{
    public partial class BuildEntityWithPointControl
    {
        #region Init

        /// <summary>
        /// The points are picked among the section's points (a circle first takes its plane:
        /// fitted with them or picked among the section's planes; a reference takes the nominal
        /// coordinates of each point); leaving the selection builds the entity of that kind
        /// (pType) nearest them.
        /// </summary>
        public unsafe BuildEntityWithPointControl(void* ppPrimarySection, ConfigurationGuiForm ppConfigurationGuiForm, BuildEntityType pType)
            : this()
        {
            // The section is stored here because this constructor chains to this() rather than to
            // a base that takes it.
            mpPrimarySection = ppPrimarySection;
            mpConfigurationGuiForm = ppConfigurationGuiForm;
            mType = pType;
            // Both selectors are hooked directly, and the point list is limited to point entities.
            mpPointEntitySelectorControl.SelectionChanged += new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(mpPointEntitySelectorControl_SelectionChanged);
            mpPointEntitySelectorControl.HighlightedChanged += new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(mpPointEntitySelectorControl_HighlightedChanged);
            mpStep2ChooseConstrainingPlaneEntitySelector.SelectionChanged += new ConfigurationGui.EntitySelectorControl.SelectionChangedDelegate(mpStep2ChooseConstrainingPlaneEntitySelector_SelectionChanged);
            mpStep2ChooseConstrainingPlaneEntitySelector.HighlightedChanged += new ConfigurationGui.EntitySelectorControl.HighlightedChangedDelegate(mpStep2ChooseConstrainingPlaneEntitySelector_HighlightedChanged);
            mpPointEntitySelectorControl.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Point));
            mpStep2ChooseConstrainingPlaneEntitySelector.InitializeEntityList(mpConfigurationGuiForm, EntityMask(EntityType.Type.Plane), 1);
            FillFittingMethods(mpFittingMethodComboBox, false);
            // Nominal editing and error details are shown only for a reference.
            mpNominalPositionGroupBox.Visible = (mType == BuildEntityType.Reference);
            mpErrorDetailsButton.Visible = (mType == BuildEntityType.Reference);
            // Import and export start disabled.
            mpImportNominalButton.Enabled = false;
            mpExportNominalButton.Enabled = false;
            mpStep1PlaneGroupBox.Visible = (mType == BuildEntityType.Circle);
            mpStep2ChooseExistingConstrainingPlaneGroupBox.Visible = false;
            // Only a circle needs its plane first; every other kind goes straight to point
            // selection.
            mInternalState = (mType == BuildEntityType.Circle) ? InternalState.SelectPlaneType : InternalState.SelectPoints;
            SetCurrentState(ControlState.Initialization);
        }

        #endregion Init

        #region Build

        /// <summary>
        /// Builds the entity from the points selected; a rebuild replaces the one built before.
        /// A reference places the nominal points best on the selected ones, and keeps each point's
        /// error for the error form.
        /// </summary>
        private unsafe void Apply(bool pRebuild)
        {
            if (pRebuild)
            {
                // The earlier build is discarded, so that a rebuild leaves a single created
                // entity.
                global::ScanSection.DiscardEntityCreation((global::ScanSection*)mpPrimarySection);
            }

            List<double[]> lpPoints = new List<double[]>();
            List<double[]> lpNominals = new List<double[]>();
            // Points are taken in the selector's selection order. An item whose PointOf is null is
            // skipped together with its nominal, so the two lists stay aligned by index.
            foreach (EntitySelectorItem lpItem in mpPointEntitySelectorControl.GetSelectedItem())
            {
                double[] lpPoint = EntityKernel.PointOf(mpPrimarySection, lpItem.EntityIndex);
                if (lpPoint != null)
                {
                    lpPoints.Add(lpPoint);
                    NominalPoint lpNominal = FindNominal(lpItem);
                    // A point without a nominal pairs with (0, 0, 0).
                    lpNominals.Add(lpNominal == null ? new double[3] : new double[] { lpNominal.X, lpNominal.Y, lpNominal.Z });
                }
            }
            // The previous point data is freed before being replaced, so only the latest array is
            // kept.
            if (mpSelectedPoints != null)
            {
                global::CircleFittingPointData.Free(mpSelectedPoints);
                mpSelectedPoints->delete();
            }
            mpSelectedPoints = global::CircleFittingPointData.New(lpPoints);

            double lMaximumDistance = MaximumDistance(mpMaximumDistanceCheckBox, mpMaximumDistanceTextBox);
            switch (mType)
            {
                case BuildEntityType.Reference:
                    // mpNominalError receives the error of each point, for the error form.
                    SetCreatedEntity(EntityKernel.BuildReferenceFromPoints(mpPrimarySection, lpPoints, lpNominals, out mpNominalError));
                    break;
                case BuildEntityType.Circle:
                    // A circle with a picked plane uses the first selected plane; a circle whose
                    // plane is fitted passes null.
                    double[] lpPlane = (mConstrainingEntityType == ConstrainingEntityType.Plane)
                        ? EntityKernel.PlaneOf(mpPrimarySection, ((EntitySelectorItem)mpStep2ChooseConstrainingPlaneEntitySelector.GetSelectedItem()[0]).EntityIndex) : null;
                    SetCreatedEntity(EntityKernel.BuildFit(mpPrimarySection, EntityType.Type.Circle, lpPoints, lMaximumDistance, lpPlane));
                    break;
                default:
                    // Every kind other than Reference and Circle builds a plane for Plane and a
                    // line otherwise.
                    SetCreatedEntity(EntityKernel.BuildFit(mpPrimarySection, mType == BuildEntityType.Plane ? EntityType.Type.Plane : EntityType.Type.Line,
                        lpPoints, lMaximumDistance, null));
                    break;
            }
            global::ScanSection.SetInJobParameterView1((global::ScanSection*)mpPrimarySection, true);

            if (pRebuild)
            {
                SetHeight();
                InvalidateViewer();
                string lMessage = CheckForMessage();
                // Only a non-empty message pops up, titled with the software name followed by the
                // warning text.
                if (!lMessage.Equals(""))
                {
                    raise_PopMessageBoxOk(lMessage, GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("MessageTitleWarning"));
                }
            }
        }

        #endregion Build

        #region Nominal points

        /// <summary>
        /// The nominal is matched by reference to the selector item, not by value. The result is
        /// null when there is no list or no match.
        /// </summary>
        private NominalPoint FindNominal(EntitySelectorItem ppItem)
        {
            if (mpNominalArrayList != null)
            {
                foreach (NominalPoint lpNominal in mpNominalArrayList)
                {
                    if (lpNominal.EntitySelectorItem == ppItem)
                    {
                        return lpNominal;
                    }
                }
            }
            return null;
        }

        /// <summary>The nominal of the point highlighted in the point list (null when none is).</summary>
        private unsafe NominalPoint HighlightedNominal()
        {
            bool lIsSelectedItem = false;
            // A highlighted item counts only when it is also one of the selected points.
            EntitySelectorItem lpItem = mpPointEntitySelectorControl.GetHighlightedItem(&lIsSelectedItem);
            return (lpItem != null && lIsSelectedItem) ? FindNominal(lpItem) : null;
        }

        /// <summary>The nominal boxes show the highlighted point's nominal, and edit it.</summary>
        private void mpPointEntitySelectorControl_HighlightedChanged()
        {
            NominalPoint lpNominal = HighlightedNominal();
            // The boxes are disabled when the highlighted point has no nominal.
            mpNominalPositionGroupBox.Enabled = (lpNominal != null);
            if (lpNominal != null)
            {
                // Stored values are converted from millimetres to the display length unit and
                // shown in its fine format.
                mpNominalXTextBox.Text = UnitsManager.MillimeterToLengthUnit(lpNominal.X).ToString(UnitsManager.LengthUnitMicroFormat());
                mpNominalYTextBox.Text = UnitsManager.MillimeterToLengthUnit(lpNominal.Y).ToString(UnitsManager.LengthUnitMicroFormat());
                mpNominalZTextBox.Text = UnitsManager.MillimeterToLengthUnit(lpNominal.Z).ToString(UnitsManager.LengthUnitMicroFormat());
            }
            InvalidateViewer();
        }

        private void mpNominalXTextBox_TextChanged(object sender, EventArgs e)
        {
            NominalPoint lpNominal = HighlightedNominal();
            if (lpNominal != null)
            {
                // Each edit writes straight into the highlighted nominal, narrowed to float.
                // Setting the text in the highlight handler also runs this handler.
                lpNominal.X = (float)LengthOf(mpNominalXTextBox);
            }
        }

        private void mpNominalYTextBox_TextChanged(object sender, EventArgs e)
        {
            NominalPoint lpNominal = HighlightedNominal();
            if (lpNominal != null)
            {
                lpNominal.Y = (float)LengthOf(mpNominalYTextBox);
            }
        }

        private void mpNominalZTextBox_TextChanged(object sender, EventArgs e)
        {
            NominalPoint lpNominal = HighlightedNominal();
            if (lpNominal != null)
            {
                lpNominal.Z = (float)LengthOf(mpNominalZTextBox);
            }
        }

        /// <summary>
        /// The points of an IGES file (entity 116) become, in their order, the nominals of the
        /// selected points.
        /// </summary>
        private void mpImportNominalButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog lpDialog = new OpenFileDialog();
            lpDialog.Filter = "IGES (*.igs;*.iges)|*.igs;*.iges";
            if (lpDialog.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }
            List<IgesPoint> lpPoints = ReadIgesPoints(lpDialog.FileName);
            // Nominals are filled in list order from the file's point order, and any surplus on
            // either side is left untouched. With 5 nominals and 3 file points, only the first
            // three change.
            for (int i = 0; i < mpNominalArrayList.Count && i < lpPoints.Count; i++)
            {
                NominalPoint lpNominal = (NominalPoint)mpNominalArrayList[i];
                lpNominal.X = lpPoints[i].X;
                lpNominal.Y = lpPoints[i].Y;
                lpNominal.Z = lpPoints[i].Z;
            }
            // The boxes are refreshed to show the imported values.
            mpPointEntitySelectorControl_HighlightedChanged();
        }

        /// <summary>The nominals of the selected points are written as the points of an IGES file.</summary>
        private void mpExportNominalButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog lpDialog = new SaveFileDialog();
            lpDialog.Filter = "IGES (*.igs;*.iges)|*.igs;*.iges";
            if (lpDialog.ShowDialog(this) == DialogResult.OK)
            {
                WriteIgesPoints(lpDialog.FileName, mpNominalArrayList);
            }
        }

        /// <summary>The point entities (type 116) of an IGES file, in the order of its directory.</summary>
        internal static List<IgesPoint> ReadIgesPoints(string ppFileName)
        {
            List<IgesPoint> lpPoints = new List<IgesPoint>();
            string lParameters = "";
            int lDirectoryNumber = 0;
            foreach (string lLine in File.ReadAllLines(ppFileName))
            {
                // Only parameter-section lines are read: the line must have at least 73
                // characters, with 'P' at index 72.
                if (lLine.Length < 73 || lLine[72] != 'P')
                {
                    continue;
                }
                // The first 64 columns hold the parameter data, gathered across continuation lines
                // until a ';' appears.
                lParameters += lLine.Substring(0, 64);
                // Columns 65 to 72 hold the directory pointer, and the value on the record's last
                // line is kept. A failed parse sets it to 0.
                int.TryParse(lLine.Substring(64, 8).Trim(), out lDirectoryNumber);
                if (lParameters.Contains(";"))
                {
                    // The text before the first ';' is split on commas: field 0 is the entity type
                    // and fields 1 to 3 are the coordinates.
                    string[] lpFields = lParameters.Substring(0, lParameters.IndexOf(';')).Split(',');
                    if (lpFields.Length >= 4 && lpFields[0].Trim() == "116")
                    {
                        IgesPoint lpPoint = new IgesPoint();
                        lpPoint.DirectoryNumber = lDirectoryNumber;
                        lpPoint.DirectoryType = 116;
                        // The Fortran exponent letter D becomes E, so "1.5D2" parses as 150 in any
                        // culture.
                        lpPoint.X = float.Parse(lpFields[1].Replace('D', 'E'), CultureInfo.InvariantCulture);
                        lpPoint.Y = float.Parse(lpFields[2].Replace('D', 'E'), CultureInfo.InvariantCulture);
                        lpPoint.Z = float.Parse(lpFields[3].Replace('D', 'E'), CultureInfo.InvariantCulture);
                        lpPoint.FloatGottenCount = 3;
                        lpPoints.Add(lpPoint);
                    }
                    // The buffer is reset after each finished record, whatever its type.
                    lParameters = "";
                }
            }
            return lpPoints;
        }

        internal static void WriteIgesPoints(string ppFileName, ArrayList ppNominals)
        {
            List<string> lpLines = new List<string>();
            // The start line and the global line are padded to 72 columns, followed by the section
            // letter and sequence number 1.
            lpLines.Add(string.Format("{0,-72}S{1,7}", "Nominal points", 1));
            lpLines.Add(string.Format("{0,-72}G{1,7}", "1H,,1H;,,,,,,,1.0,2,2HMM,1,1.0,,1.0E-6,,,11,0,,;", 1));
            for (int i = 0; i < ppNominals.Count; i++)
            {
                lpLines.Add(string.Format("{0,8}{1,8}{2,8}{3,8}{4,8}{5,8}{6,8}{7,8}D{8,7}", 116, i + 1, 0, 1, 0, 0, 0, "00000000", 2 * i + 1));
                lpLines.Add(string.Format("{0,8}{1,8}{2,8}{3,8}{4,8}{5,8}{6,8}{7,8}D{8,7}", 116, 0, 0, 1, 0, "", "", "", 2 * i + 2));
            }
            for (int i = 0; i < ppNominals.Count; i++)
            {
                NominalPoint lpNominal = (NominalPoint)ppNominals[i];
                // The invariant culture writes a '.' decimal point whatever the system locale.
                string lParameters = string.Format(CultureInfo.InvariantCulture, "116,{0},{1},{2},0;", lpNominal.X, lpNominal.Y, lpNominal.Z);
                // Each parameter line carries its directory pointer 2i+1 in columns 65 to 72, and
                // its own sequence number i+1.
                lpLines.Add(string.Format("{0,-64}{1,8}P{2,7}", lParameters, 2 * i + 1, i + 1));
            }
            // The terminate line gives the line count of each section. With 4 nominals it reads S
            // 1, G 1, D 8, P 4.
            lpLines.Add(string.Format("{0,-72}T{1,7}", string.Format("S{0,7}G{1,7}D{2,7}P{3,7}", 1, 1, 2 * ppNominals.Count, ppNominals.Count), 1));
            File.WriteAllLines(ppFileName, lpLines.ToArray());
        }

        #endregion Nominal points

        #region Error form

        /// <summary>The points of the rows selected in the error form are the ones the view highlights.</summary>
        private unsafe void mpPointErrorForm_SelectionChanged(object sender, EventArgs e)
        {
            if (mpSelectedPoints == null)
            {
                return;
            }
            // All flags are cleared before the selected rows set theirs.
            global::CircleFittingPointData.SetResultFlag(mpSelectedPoints, 0x0);
            List<uint> lpFlags = global::ScanEntityNative.Of(mpSelectedPoints).mpFlags;
            ListBox.ObjectCollection lpItems = mpPointEntitySelectorControl.GetSelectedItem();
            foreach (DataGridViewRow lpRow in mpPointErrorForm.mpPointErrorDataGridView.SelectedRows)
            {
                for (int i = 0; i < lpItems.Count && i < lpFlags.Count; i++)
                {
                    // A row matches a selected item when its first cell equals the item's text,
                    // and the flag at that item's position is set.
                    if (lpItems[i].ToString() == (string)lpRow.Cells[0].Value)
                    {
                        lpFlags[i] = 0x1;
                    }
                }
            }
            InvalidateViewer();
        }

        #endregion Error form
    }
}
