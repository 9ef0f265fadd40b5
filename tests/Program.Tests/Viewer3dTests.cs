/*
 * Tests the 3D viewer control by sending it synthetic mouse and paint events and measuring its
 * viewpoint pose. Show creates a painted 400 x 300 viewer, and Raise calls the protected Control
 * handlers by reflection. Drag, Pose, Column and Angle turn a drag into a before-and-after
 * comparison of the pose matrix. The tests cover rotate, pan and wheel zoom, fitting the view to a
 * scan's features, static and rotating viewpoint commands, every mouse mode, 2D rectangle,
 * free-form and brush selections, and the colour form. Select wires a Selection2dWrapper to the
 * viewer's 2D mouse events and reports which points the confirmed path contains.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Engine;
using Viewer3d;
using Xunit;
using SelectionMode = Viewer3d.SelectionMode;

namespace Program.Tests
{
    /// <summary>
    /// The class is unsafe because the pose is read through Pose3d pointers and scans are built as
    /// native pointers.
    /// </summary>
    public unsafe class Viewer3dTests
    {
        // A 400x300 viewer, shown and painted once (the painter exists from the first paint on).
        static Viewer3dControl Show(Form form)
        {
            var viewer = new Viewer3dControl { Dock = DockStyle.Fill };
            form.ClientSize = new Size(400, 300);
            form.Controls.Add(viewer);
            form.Show();
            Application.DoEvents();
            // Refresh paints right away, so the viewer has painted once before any test uses it.
            viewer.Refresh();
            return viewer;
        }

        static void Raise(Control control, string method, EventArgs e) =>
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

        // A press at the first point, moves through the others, a release at the last; then a paint.
        static void Drag(Viewer3dControl viewer, MouseButtons button, params Point[] points)
        {
            // Down and up carry a click count of 1 and moves carry 0; the wheel delta is always 0
            // here.
            Raise(viewer, "OnMouseDown", new MouseEventArgs(button, 1, points[0].X, points[0].Y, 0));
            foreach (var p in points.Skip(1))
                Raise(viewer, "OnMouseMove", new MouseEventArgs(button, 0, p.X, p.Y, 0));
            var last = points[points.Length - 1];
            Raise(viewer, "OnMouseUp", new MouseEventArgs(button, 1, last.X, last.Y, 0));
            viewer.Refresh();
        }

        static double[] Pose(Viewer3dControl viewer)
        {
            Pose3d* pose;
            // The viewer hands out a pointer to its own pose, so its 16 values are copied into a
            // new array. That keeps the "before" snapshot fixed while the viewer's pose changes
            // later.
            viewer.GetViewpointManager().GetViewpointPose(&pose);
            var m = new double[16];
            for (int i = 0; i < 16; i++) m[i] = pose->mMatrix[i];
            return m;
        }

        /// <summary>
        /// Returns column c of the first three rows of the row-major 4 x 4 matrix. For example, c =
        /// 3 gives m[3], m[7], m[11], the translation that these tests treat as the view target.
        /// Column 0 is treated as up and column 2 as the look direction.
        /// </summary>
        static double[] Column(double[] m, int c) => new[] { m[c], m[4 + c], m[8 + c] };

        static double Angle(double[] a, double[] b) =>
            Math.Acos(Math.Max(-1, Math.Min(1, a[0] * b[0] + a[1] * b[1] + a[2] * b[2]))) * 180 / Math.PI;

        [Fact]
        public void LeftDragInRotateMode_TurnsTheViewAboutItsUpAxisAroundTheTarget()
        {
            using (var form = new Form())
            {
                var viewer = Show(form);
                var before = Pose(viewer);
                // The pointer moves twice by 30 px, 60 px in total along x, with the left button
                // held.
                Drag(viewer, MouseButtons.Left, new Point(100, 100), new Point(130, 100), new Point(160, 100));
                var after = Pose(viewer);

                // 60 pixels at half a degree each; the up axis and the target stay
                Assert.Equal(30, Angle(Column(before, 2), Column(after, 2)), 3);
                // Column 0 (up) must not turn, while column 2 turns by 60 × 0.5 = 30 degrees.
                Assert.Equal(0, Angle(Column(before, 0), Column(after, 0)), 3);
                Assert.Equal(Column(before, 3), Column(after, 3));
            }
        }

        [Fact]
        public void MiddleDrag_PansTheTargetByThePixelsAtTheLookDistance()
        {
            using (var form = new Form())
            {
                var viewer = Show(form);
                var before = Pose(viewer);
                Drag(viewer, MouseButtons.Middle, new Point(200, 150), new Point(240, 150));
                var after = Pose(viewer);

                // the scene follows the pointer: the target moves 40 px to the left of the view
                double mm = 40 * viewer.GetPixel2MmRatio();
                var up = Column(before, 0);
                var look = Column(before, 2);
                // right is the cross product up × look. The expected target is the old one minus
                // mm times this vector, and each of the three components is checked to 6 places.
                var right = new[] { up[1] * look[2] - up[2] * look[1], up[2] * look[0] - up[0] * look[2], up[0] * look[1] - up[1] * look[0] };
                for (int i = 0; i < 3; i++)
                    Assert.Equal(before[4 * i + 3] - mm * right[i], after[4 * i + 3], 6);
                // Panning moves only the target; the look direction must be unchanged.
                Assert.Equal(Column(before, 2), Column(after, 2));
            }
        }

        [Fact]
        public void WheelAtTheCentre_BringsTheEyeATenthCloserPerNotch()
        {
            using (var form = new Form())
            {
                var viewer = Show(form);
                Raise(viewer, "OnMouseEnter", EventArgs.Empty);
                // One notch is a delta of 120 at (200, 150), the centre of the 400 x 300 view. The
                // expected distance 300 / 1.1 implies a starting distance of 300.
                Raise(viewer, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 200, 150, 120));
                viewer.Refresh();
                Assert.Equal(300 / 1.1, viewer.GetViewpointManager().GetLookDistance(), 4);

                // A notch the other way multiplies by 1.1, so the distance goes back exactly to
                // 300.
                Raise(viewer, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 200, 150, -120));
                viewer.Refresh();
                Assert.Equal(300, viewer.GetViewpointManager().GetLookDistance(), 4);
            }
        }

        // A scan whose one positioning feature set holds the given points.
        static Scan* ScanWithFeatures(params float[] xyz)
        {
            // The given coordinates become the points of one Set3d, wrapped in a section and then
            // in a scan with a fresh viewport.
            var set = Native.New<Set3d>(new Set3d.State { mpPoints = xyz.ToList() });
            var section = Native.New<ScanSection>(new ScanSection.State { mpFeatureSet = set });
            var state = new Scan.State { mpViewport = Native.New<Viewport>(new Viewport.State()) };
            // The scan gets a single feature set, stored under key 0.
            state.mpFeatureSets.Add(new KeyValuePair<int, IntPtr>(0, (IntPtr)section));
            return Scan.Create(state);
        }

        [Fact]
        public void FitViewpointToScreen_CentresOnTheBoxAndFitsItsWiderSide()
        {
            using (var form = new Form())
            {
                var viewer = Show(form);
                // a 100 x 40 x 20 box around (10, 20, 30), seen along z with x up (the default pose)
                var corners = new List<float>();
                // x runs from -40 to 60, y from 0 to 40 and z from 20 to 40. That gives 8 corners
                // whose centre is (10, 20, 30).
                foreach (var x in new[] { -40f, 60f }) foreach (var y in new[] { 0f, 40f }) foreach (var z in new[] { 20f, 40f })
                    corners.AddRange(new[] { x, y, z });
                var scan = ScanWithFeatures(corners.ToArray());
                viewer.AddCommand(new DrawPositioningFeaturesCommand(scan, new Color3d(Color.Green), new Color3d(Color.Gray), new Color3d(Color.Red), 0, 0, true));

                viewer.FitViewpointToScreen();

                var pose = Pose(viewer);
                Assert.Equal(new[] { 10.0, 20, 30 }, Column(pose, 3));
                // 100 mm up (x) in 300 px and 40 mm across in 400 px: height wins, with 40% margin;
                // the visible half height, 150 px of (140 / 300) mm, is the distance times tan 30
                Assert.Equal(150 * 140.0 / 300 / Math.Tan(Math.PI / 6), viewer.GetViewpointManager().GetLookDistance(), 6);
            }
        }

        [Fact]
        public void StaticViewpointCommand_SetsItsPoseAndDistanceAtTheNextPaint()
        {
            using (var form = new Form())
            {
                var viewer = Show(form);
                Pose3d pose;
                Pose3d.Construct(&pose);
                // This builds a pose that starts from Construct's result and is translated by (5,
                // 6, 7), which the test then expects as the target column.
                Pose3d.Translate(&pose, 5, 6, 7);
                viewer.ChangeViewpointCommand(new SetStaticViewpointCommand(&pose, 450));
                // The command takes effect only at a paint, so Refresh is needed before the pose
                // is read.
                viewer.Refresh();

                Assert.Equal(new[] { 5.0, 6, 7 }, Column(Pose(viewer), 3));
                Assert.Equal(450, viewer.GetViewpointManager().GetLookDistance());
            }
        }

        [Fact]
        public void RotatingViewpointCommand_TurnsOneStepPerPaintUpToItsCount()
        {
            using (var form = new Form())
            {
                var viewer = Show(form);
                var before = Pose(viewer);
                // The test reads these arguments as 2 steps of 10 degrees. Four paints still give
                // only 20 degrees because the count caps the turning; the third argument is not
                // checked here.
                viewer.ChangeViewpointCommand(new SetRotatingViewpointCommand(2, 10, 60000));
                for (int i = 0; i < 4; i++) viewer.Refresh();

                Assert.Equal(20, Angle(Column(before, 2), Column(Pose(viewer), 2)), 3);
            }
        }

        [Fact]
        public void EveryMouseMode_IsSelectedAndTakesDragsWheelAndKeys()
        {
            using (var form = new Form())
            {
                var viewer = Show(form);
                Raise(viewer, "OnMouseEnter", EventArgs.Empty);
                // Each of the 5 modes is tried with no modifier and with Ctrl, and with four
                // button sets including Left and Right held together. Each drag ends near the
                // top-left, and a backward wheel notch follows.
                for (int mode = 0; mode < 5; mode++)
                {
                    viewer.SetMouseMode(mode);
                    Assert.Equal(mode, viewer.GetMouseMode());
                    foreach (var key in new[] { ProcessGui.SpecialKey.None, ProcessGui.SpecialKey.Ctrl })
                    {
                        viewer.GetViewerMouseManager().SetSpecialKeyDown(key);
                        foreach (var button in new[] { MouseButtons.Left, MouseButtons.Middle, MouseButtons.Right, MouseButtons.Left | MouseButtons.Right })
                            Drag(viewer, button, new Point(190, 140), new Point(220, 120), new Point(60, 30));
                        viewer.GetViewerMouseManager().SetSpecialKeyUp(key);
                    }
                    Raise(viewer, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, 10, 10, -120));
                    Assert.NotEmpty(viewer.GetViewerMouseManager().GetActionText(TransformationMode.MoveViewpoint));
                }
                var pose = Pose(viewer);
                // After all these mixed inputs the only check on the pose is that no entry has
                // become NaN.
                Assert.All(pose, v => Assert.False(double.IsNaN(v)));
            }
        }

        // Feeds the viewer's 2D mouse events to a selection, as the hosts do, and returns the
        // confirmed path's test of each point.
        static bool[] Select(SelectionMode mode, MouseButtons button, Point[] drag, Point[] confirm, params Point[] points)
        {
            using (var form = new Form())
            {
                var viewer = Show(form);
                // The viewer is set to Move2D before subscribing, so mouse input is used for the
                // 2D selection events.
                viewer.CurrentMoveMode = MoveMode.Move2D;
                var selection = new Selection2dWrapper(mode, viewer.Width, viewer.Height);
                // Modes from SmallBrush upward in the enum are brushes and get the brush drawing
                // command; the others get the outline command.
                viewer.AddSelectionCommand(mode >= SelectionMode.SmallBrush ? (Viewer3dCommandBase)new DrawBrushSelectionCommand(selection) : new DrawSelectionCommand(selection));
                viewer.Mouse2dEventDown += selection.Mouse2dEventDown;
                viewer.Mouse2dEventMove += selection.Mouse2dEventMove;
                viewer.Mouse2dEventUp += selection.Mouse2dEventUp;
                bool[] inside = null;
                selection.SelectionConfirmed += s =>
                {
                    // For brushes the pen width is the brush ratio times the viewer height, and
                    // IsOutlineVisible tests whether a point lies within the stroke. The other
                    // modes test the filled area with IsVisible.
                    using (var pen = new Pen(Color.Black, s.GetBrushRatio() * viewer.Height))
                        inside = points.Select(p => mode >= SelectionMode.SmallBrush ? s.GetGraphicPath().IsOutlineVisible(p, pen) : s.GetGraphicPath().IsVisible(p)).ToArray();
                };

                Raise(viewer, "OnMouseDown", new MouseEventArgs(button, 1, drag[0].X, drag[0].Y, 0));
                foreach (var p in drag.Skip(1))
                {
                    Raise(viewer, "OnMouseMove", new MouseEventArgs(button, 0, p.X, p.Y, 0));
                    viewer.Refresh();
                }
                Raise(viewer, "OnMouseUp", new MouseEventArgs(button, 1, drag.Last().X, drag.Last().Y, 0));
                // Each confirm point becomes a right-button press and release. If the selection is
                // never confirmed, inside stays null and null is returned.
                foreach (var p in confirm)
                {
                    Raise(viewer, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
                    Raise(viewer, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, p.X, p.Y, 0));
                }
                viewer.Refresh();
                return inside;
            }
        }

        [Fact]
        public void RectangleSelection_SelectsThePointsInsideTheDraggedRectangle()
        {
            // The drag spans x 50–150 and y 50–120. (60, 60) and (140, 110) fall inside, while
            // (160, 60) is out on x and (100, 130) is out on y. No confirm click is given, so
            // releasing the drag is what confirms the rectangle.
            var inside = Select(SelectionMode.Rectangle, MouseButtons.Left,
                new[] { new Point(150, 120), new Point(100, 100), new Point(50, 50) }, new Point[0],
                new Point(60, 60), new Point(140, 110), new Point(160, 60), new Point(100, 130));
            Assert.Equal(new[] { true, true, false, false }, inside);
        }

        [Fact]
        public void RectangleSelection_AClickWithoutADragConfirmsNothingOnTheNextMove()
        {
            using (var form = new Form())
            {
                var viewer = Show(form);
                viewer.CurrentMoveMode = MoveMode.Move2D;
                var selection = new Selection2dWrapper(SelectionMode.Rectangle, viewer.Width, viewer.Height);
                viewer.Mouse2dEventDown += selection.Mouse2dEventDown;
                viewer.Mouse2dEventMove += selection.Mouse2dEventMove;
                viewer.Mouse2dEventUp += selection.Mouse2dEventUp;
                int confirmed = 0;
                selection.SelectionConfirmed += s => confirmed++;

                Raise(viewer, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                Raise(viewer, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 100, 100, 0));
                // A click with no drag followed by a plain move must not raise SelectionConfirmed.
                Raise(viewer, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 200, 180, 0));
                Assert.Equal(0, confirmed);
            }
        }

        [Fact]
        public void FreeFormSelection_ClosesThePolygonOnTheConfirmingClick()
        {
            // The triangle has corners (50, 50), (250, 50) and (50, 250), and the right click at
            // (0, 0) closes it. (80, 80) is inside because 160 < 300, while (200, 200) is outside
            // because 400 > 300.
            var inside = Select(SelectionMode.FreeForm, MouseButtons.Left,
                new[] { new Point(50, 50), new Point(250, 50), new Point(50, 250) }, new[] { new Point(0, 0) },
                new Point(80, 80), new Point(200, 200));
            Assert.Equal(new[] { true, false }, inside);
        }

        [Fact]
        public void BrushSelection_CoversTheStrokeOverTheBrushWidth()
        {
            // the medium brush is 3% of the 300 px height wide: 9 px
            var inside = Select(SelectionMode.MediumBrush, MouseButtons.Left,
                new[] { new Point(50, 100), new Point(150, 100), new Point(250, 100) }, new[] { new Point(0, 0) },
                new Point(200, 103), new Point(200, 110));
            // The stroke runs along y = 100 with a 9 px pen, so it reaches 4.5 px either side.
            // (200, 103) is 3 px off and counts, (200, 110) is 10 px off and does not.
            Assert.Equal(new[] { true, false }, inside);
        }

        [Fact]
        public void ColorForm_ListsTheColoursAndDefaultThenCloseGivesBackTheDefault()
        {
            using (var form = new Form())
            {
                var viewer = Show(form);
                var color = new Color3d("Points", Color.Blue);
                // The colour is set away from its blue default to (10, 20, 30), so the G box
                // should show 20. After Default the B box should show 255.
                color.SetColor(Color.FromArgb(255, 10, 20, 30));
                viewer.AddColorToColorForm(color);
                var colorForm = viewer.GetColorForm();
                colorForm.Show();
                Application.DoEvents();

                Control Find(string name) => colorForm.Controls.Find(name, true).Single();
                Assert.Equal("20", Find("mpGTextBox").Text);
                ((Button)Find("mpDefaultColorButton")).PerformClick();
                Assert.Equal("255", Find("mpBTextBox").Text);
                ((Button)Find("mpCloseButton")).PerformClick();

                // After Default and Close, the colour object itself holds blue again.
                Assert.Equal(Color.Blue.ToArgb(), color.GetColor().ToArgb());
                Assert.False(colorForm.Visible);
            }
        }
    }
}
