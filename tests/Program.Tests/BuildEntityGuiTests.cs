using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BuildEntityGui;
using ConfigurationGui;
using Engine;
using Xunit;
using EntityState = Vx.clEntity2.EntityBase.State;

namespace Program.Tests
{
    /// <summary>
    /// The build methods as the entity wizard drives them: a section of the current scan holding
    /// entities, the control stepped from its selection to its result.
    /// </summary>
    public unsafe class BuildEntityGuiTests
    {
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        static ConfigurationGuiForm sForm;

        /// <summary>
        /// Walks up the base types because GetField does not return private fields declared on a
        /// base class. A name found nowhere throws MissingFieldException.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Private | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>A new current scan whose section holds these entities (index = position).</summary>
        static void* Section(params EntityState[] entities)
        {
            // One configuration form is shared by every test and created on first use. The tests
            // of one class run one at a time, so it is never used by two at once.
            if (sForm == null)
                sForm = new ConfigurationGuiForm();
            // Each call makes a new scan, so a test sees only the entities it passes. They are
            // added in order, so entity i sits at position i, which the selection indexes rely on.
            Scan* scan = ProcessManager.Of(ProcessManager.Instance()).CreateScan("Build");
            void* section = Scan.Of(scan).mpSection;
            foreach (EntityState entity in entities)
                EntityKernel.Add(section, entity);
            return section;
        }

        static EntityState Plane(double x, double y, double z, double nx, double ny, double nz) => EntityKernel.New(EntityType.Type.Plane, new[] { x, y, z }, new[] { nx, ny, nz });
        static EntityState Line(double x, double y, double z, double dx, double dy, double dz) => EntityKernel.New(EntityType.Type.Line, new[] { x, y, z }, new[] { dx, dy, dz });
        static EntityState Point(double x, double y, double z) => EntityKernel.New(EntityType.Type.Point, new[] { x, y, z }, null);

        /// <summary>Shows the control as the wizard does and steps it into its selection.</summary>
        static Form Open(AddEntityMethodBase control)
        {
            Form host = new Form { Width = 520, Height = 900 };
            host.Controls.Add(control);
            host.Show();
            // One step moves the control from its initial state into Selection, the state every
            // test starts picking in.
            control.GoToNextState();
            Application.DoEvents();
            return host;
        }

        static void Pick(AddEntityMethodBase control, string selector, params int[] indexes)
        {
            foreach (int index in indexes)
                Field<EntitySelectorControl>(control, selector).SetSelectedEntity(index, index);
        }

        static EntityState Built(void* section, AddEntityMethodBase control)
        {
            Assert.Equal(AddEntityMethodBase.ControlState.ParametersAndResult, control.GetCurrentControlState());
            Assert.True(control.IsEntityValid());
            // The result is the entity the control has put in the section, at its current entity
            // index.
            return EntityKernel.Entity(section, (uint)Field<int>(control, "mCurrentEntityIndex"));
        }

        static void AssertVector(double[] expected, double[] actual)
        {
            // Compares only the first three components, to 6 decimal places.
            for (int i = 0; i < 3; i++)
                Assert.Equal(expected[i], actual[i], 6);
        }

        [Fact]
        public void ThreePlanesGiveThePointWhereTheyMeet()
        {
            // The planes x = 1, y = 2 and z = 3 meet at (1, 2, 3).
            void* section = Section(Plane(1, 0, 0, 1, 0, 0), Plane(0, 2, 0, 0, 1, 0), Plane(0, 0, 3, 0, 0, 1));
            var control = new BuildPoint3PlanesControl(section, sForm);
            using (Open(control))
            {
                Pick(control, "mpPlaneEntitySelectorControl", 0, 1);
                // Two of the three planes are not enough to go on.
                Assert.False(control.CanGoNext());
                Pick(control, "mpPlaneEntitySelectorControl", 2);
                Assert.True(control.CanGoNext());
                control.GoToNextState();
                EntityState point = Built(section, control);
                Assert.Equal(EntityType.Type.Point, point.mType);
                AssertVector(new double[] { 1, 2, 3 }, point.mpPosition);
                control.GoToNextState();
                // Confirming keeps the point: three planes plus the point gives 4.
                Assert.Equal(4, EntityKernel.Section(section).mpEntities.Count);
            }
        }

        [Fact]
        public void ParallelPlanesShowTheErrorAndBuildNothing()
        {
            // The first two planes both have normal (1, 0, 0), so they never meet.
            void* section = Section(Plane(1, 0, 0, 1, 0, 0), Plane(2, 0, 0, 1, 0, 0), Plane(0, 0, 3, 0, 0, 1));
            var control = new BuildPoint3PlanesControl(section, sForm);
            var messages = new List<string>();
            control.PopMessageBoxOk += (message, title) => messages.Add(message);
            using (Open(control))
            {
                Pick(control, "mpPlaneEntitySelectorControl", 0, 1, 2);
                control.GoToNextState();
                Assert.Single(messages);
                Assert.Equal(EntityUtilities.MessageToString(EntityKernel.PointPlaneParallelError), messages[0]);
                Assert.False(control.IsEntityValid());
                Assert.False(control.CanGoNext());
                control.Cancel();
                // After the error and Cancel, only the three planes remain.
                Assert.Equal(3, EntityKernel.Section(section).mpEntities.Count);
            }
        }

        [Fact]
        public void TwoPlanesGiveTheLineWhereTheyMeet()
        {
            // The planes z = 5 and x = 2 meet in a line along y through x = 2, z = 5. Its
            // direction may point either way along y, hence the Abs.
            void* section = Section(Plane(0, 0, 5, 0, 0, 1), Plane(2, 0, 0, 1, 0, 0));
            var control = new BuildLinePlaneIntersectionControl(section, sForm);
            using (Open(control))
            {
                Pick(control, "mpFirstPlaneEntitySelectorControl", 0, 1);
                control.GoToNextState();
                EntityState line = Built(section, control);
                Assert.Equal(EntityType.Type.Line, line.mType);
                Assert.Equal(1.0, Math.Abs(line.mpAxes[1]), 6);
                Assert.Equal(2.0, line.mpPosition[0], 6);
                Assert.Equal(5.0, line.mpPosition[2], 6);
            }
        }

        [Fact]
        public void TwoPointsGiveTheirDistance()
        {
            // Points (0, 0, 0) and (3, 4, 0) lie 5 apart: sqrt(9 + 16).
            void* section = Section(Point(0, 0, 0), Point(3, 4, 0));
            var control = new BuildDistanceControl(section, sForm, BuildDistanceControl.SecondElementType.Point);
            using (Open(control))
            {
                Pick(control, "mpStep1EntitySelectorControl", 0);
                control.GoToNextState();
                Pick(control, "mpStep2EntitySelectorControl", 1);
                control.GoToNextState();
                EntityState distance = Built(section, control);
                Assert.Equal(EntityType.Type.Distance, distance.mType);
                Assert.Equal(5.0, distance.mValue, 6);
                control.GoToPreviousState();
                // Going back drops the built distance, leaving the two points.
                Assert.Equal(2, EntityKernel.Section(section).mpEntities.Count);
            }
        }

        [Fact]
        public void PlaneLineAndPointGiveAReferenceFrame()
        {
            // The plane gives z, the line gives x from (1, 0.2, 0) made unit length, and y must be
            // z × x for a right-handed frame.
            void* section = Section(Plane(0, 0, 0, 0, 0, 1), Line(0, 0, 0, 1, 0.2, 0), Point(5, 5, 0));
            var control = new BuildReferencePLPFixedOriginControl(section, sForm);
            using (Open(control))
            {
                Pick(control, "mpStep1EntitySelectorControl", 0);
                Field<RadioButton>(control, "mpStep1ZAxisRadioButton").Checked = true;
                control.GoToNextState();
                Pick(control, "mpStep2EntitySelectorControl", 1);
                Field<RadioButton>(control, "mpStep2XAxisRadioButton").Checked = true;
                control.GoToNextState();
                Pick(control, "mpStep3EntitySelectorControl", 2);
                Field<TextBox>(control, "mpStep3NominalXTextBox").Text = "1";
                control.GoToNextState();
                EntityState frame = Built(section, control);
                Assert.Equal(EntityType.Type.Reference, frame.mType);
                double[] x = EntityKernel.Axis(frame.mpAxes, 0), z = EntityKernel.Axis(frame.mpAxes, 2);
                AssertVector(EntityKernel.Unit(new[] { 1, 0.2, 0 }), x);
                AssertVector(new double[] { 0, 0, 1 }, z);
                AssertVector(EntityKernel.Cross(z, x), EntityKernel.Axis(frame.mpAxes, 1));
                // The origin is placed so that the point (5, 5, 0) has the typed nominal X of 1
                // along the frame's x axis.
                Assert.Equal(1.0, EntityKernel.Dot(EntityKernel.Sum(new double[] { 5, 5, 0 }, frame.mpPosition, -1), x), 6);
            }
        }

        [Fact]
        public void PlaneOffsetFollowsTheValueTyped()
        {
            void* section = Section(Plane(0, 0, 0, 0, 0, 1));
            var control = new BuildPlanePlaneOffset(section, sForm, BuildPlanePlaneOffset.OffsetType.Value);
            using (Open(control))
            {
                Pick(control, "mpPlaneEntitySelectorControl", 0);
                control.GoToNextState();
                // Typing the offset rebuilds the plane without another step: the plane at z = 0
                // moves to z = 10.
                Field<TextBox>(control, "mpOffsetTextBox").Text = "10";
                EntityState plane = Built(section, control);
                Assert.Equal(10.0, plane.mpPosition[2], 6);
                // The offset plane is added beside the original, giving 2.
                Assert.Equal(2, EntityKernel.Section(section).mpEntities.Count);
            }
        }

        [Fact]
        public void PointsWithNominalsGiveAReferenceAndItsErrors()
        {
            void* section = Section(Point(10, 0, 0), Point(10, 1, 0), Point(10, 0, 1));
            var control = new BuildEntityWithPointControl(section, sForm, BuildEntityWithPointControl.BuildEntityType.Reference);
            using (Form host = Open(control))
            {
                Pick(control, "mpPointEntitySelectorControl", 0, 1, 2);
                var nominals = Field<System.Collections.ArrayList>(control, "mpNominalArrayList");
                float[][] values = { new float[] { 0, 0, 0 }, new float[] { 0, 1, 0 }, new float[] { 0, 0, 1 } };
                for (int i = 0; i < 3; i++)
                    foreach (int axis in new[] { 0, 1, 2 })
                        nominals[i].GetType().GetField("XYZ".Substring(axis, 1)).SetValue(nominals[i], values[i][axis]);
                control.GoToNextState();
                EntityState frame = Built(section, control);
                // The measured points are the nominals shifted by (10, 0, 0), so the frame's
                // origin lands at (10, 0, 0).
                AssertVector(new double[] { 10, 0, 0 }, frame.mpPosition);
                Field<Button>(control, "mpErrorDetailsButton").PerformClick();
                var errors = Field<BuildReferenceWithPointErrorForm>(control, "mpPointErrorForm");
                Assert.True(errors.Visible);
                // One error row per point picked.
                Assert.Equal(3, Field<DataGridView>(errors, "mpPointErrorDataGridView").Rows.Count);
                errors.Hide();
            }
        }

        [Fact]
        public void PositioningFeaturesGiveTheirBestFitPlane()
        {
            void* section = Section();
            ScanSection.State state = EntityKernel.Section(section);
            // Four features on the plane z = 2 give a fitted plane at z = 2 with a normal of ±z.
            foreach (float[] feature in new[] { new float[] { 0, 0, 2 }, new float[] { 1, 0, 2 }, new float[] { 0, 1, 2 }, new float[] { 1, 1, 2 } })
                state.mpFeatures.Add(feature);
            var control = new BuildEntityFeaturesControl(section, sForm, BuildEntityFeaturesControl.BuildEntityType.Plane);
            using (Open(control))
            {
                for (int i = 0; i < 4; i++)
                    ((ScanSection*)section)->SetFeatureSelection(i, false, true);
                Assert.True(control.CanGoNext());
                control.GoToNextState();
                EntityState plane = Built(section, control);
                Assert.Equal(EntityType.Type.Plane, plane.mType);
                Assert.Equal(2.0, plane.mpPosition[2], 6);
                Assert.Equal(1.0, Math.Abs(plane.mpAxes[2]), 6);
            }
        }

        [Fact]
        public void ProbedPointsGiveTheirSphere()
        {
            void* section = Section();
            var control = new BuildEntityProbingControl(section, sForm, null, BuildEntityProbingControl.ProbingEntityType.Sphere);
            var measure = (TrackerGui.TrackerManagerGui.ProbingMeasurementDelegate)Delegate.CreateDelegate(typeof(TrackerGui.TrackerManagerGui.ProbingMeasurementDelegate),
                control, typeof(BuildEntityProbingControl).GetMethod("mpTrackerManagerGui_ProbingMeasurementEvent", Private));
            using (Open(control))
            {
                float* position = stackalloc float[3];
                float* direction = stackalloc float[3];
                foreach (float[] p in new[] { new float[] { 5, 0, 0 }, new float[] { -5, 0, 0 }, new float[] { 0, 5, 0 }, new float[] { 0, 0, 5 }, new float[] { 0, 0, -5 } })
                {
                    // Five points on a sphere of radius 5 about the origin, shifted by 1 on each
                    // axis. The fit must give centre (1, 1, 1) and radius 5. Each direction is p /
                    // 5, the unit outward normal.
                    for (int i = 0; i < 3; i++) { position[i] = p[i] + 1; direction[i] = p[i] / 5; }
                    measure(position, direction, true);
                }
                Assert.True(control.CanGoNext());
                control.GoToNextState();
                EntityState sphere = Built(section, control);
                Assert.Equal(EntityType.Type.Sphere, sphere.mType);
                AssertVector(new double[] { 1, 1, 1 }, sphere.mpPosition);
                Assert.Equal(5.0, sphere.mValue, 6);
            }
        }

        [Fact]
        public void PickedVerticesGiveAPolyline()
        {
            void* section = Section();
            var control = new BuildVxPolylineVertexControl(section, sForm);
            using (Open(control))
            {
                // With no vertex picked there is nothing to go on with.
                Assert.False(control.CanGoNext());
                MethodInfo add = typeof(BuildVxPolylineVertexControl).GetMethod("AddVertex", Private);
                foreach (double[] vertex in new[] { new double[] { 0, 0, 0 }, new double[] { 1, 0, 0 }, new double[] { 1, 1, 0 } })
                    add.Invoke(control, new object[] { vertex });
                // Each vertex added becomes one grid row, and later one point of the polyline.
                Assert.Equal(3, Field<DataGridView>(control, "mpStep1DataGridView").Rows.Count);
                control.GoToNextState();
                Assert.Equal(3, Built(section, control).mpPoints.mpPoints.Count);
            }
        }

        [Fact]
        public void EveryMethodOpensAsAUsableScreen()
        {
            // All methods share one empty section; each only has to open, not build.
            void* section = Section();
            AddEntityMethodBase[] methods =
            {
                new BuildPoint2PointsControl(section, sForm), new BuildPoint2LinesControl(section, sForm), new BuildPoint3PlanesControl(section, sForm),
                new BuildPointVertexControl(section, sForm), new BuildPointFeaturesControl(section, sForm), new BuildPointIntersectionPlaneLine(section, sForm),
                new BuildPointProjectionControl(section, sForm, BuildPointProjectionControl.ElementOnWichToProject.Plane),
                new BuildLinePlaneIntersectionControl(section, sForm), new BuildLinePlanePointControl(section, sForm), new BuildLineProjectionPlaneControl(section, sForm),
                new BuildPlanePlaneOffset(section, sForm, BuildPlanePlaneOffset.OffsetType.Point), new BuildDistanceControl(section, sForm, BuildDistanceControl.SecondElementType.Plane),
                new BuildEntityBestFitControl(section, sForm, BuildEntityBestFitControl.BestFitEntityType.Circle),
                new BuildEntityFeaturesControl(section, sForm, BuildEntityFeaturesControl.BuildEntityType.Line),
                new BuildEntityProbingControl(section, sForm, null, BuildEntityProbingControl.ProbingEntityType.Point),
                new BuildEntityWithPointControl(section, sForm, BuildEntityWithPointControl.BuildEntityType.Plane),
                new BuildVxPolylineVertexControl(section, sForm), new BuildReferencePLPFixedOriginControl(section, sForm),
                new BuildReferencePLPProjectedOriginControl(section, sForm), new BuildReferenceDuplicateReferenceControl(section, sForm, false)
            };
            foreach (AddEntityMethodBase method in methods)
            {
                using (Open(method))
                {
                    Assert.Equal(AddEntityMethodBase.ControlState.Selection, method.GetCurrentControlState());
                    // Every visible child must fit within the method's height, so nothing is cut
                    // off at the bottom.
                    Assert.All(method.Controls.Cast<Control>().Where(child => child.Visible), child => Assert.True(child.Bottom <= method.Height, method.Name));
                    // Each screen shows at least one enabled, titled group box for the user to
                    // work in.
                    Assert.Contains(method.Controls.Cast<Control>(), child => child.Visible && child.Enabled && child is GroupBox && child.Text.Length > 0);
                }
            }
        }
    }
}
