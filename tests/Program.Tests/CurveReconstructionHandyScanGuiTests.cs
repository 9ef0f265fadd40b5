/*
 * Checks that the curve-reconstruction plug-in, created by name, shows a process's results in its
 * control and passes the 3D curves to its viewer. Each test builds a managed state with Results
 * and wraps it in a native process with Native.New. Load then shows the control, attaches the
 * process and turns result updates on, in that order, before any notice is raised. Notices are
 * raised with state.Raise, and the assertions right after it read the control, so they rely on the
 * handler finishing before Raise returns. Private fields are read by reflection, and a pointer
 * field is read through a generated IL method.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using Engine;
using ProcessGui;
using Viewer3d;
using Xunit;

namespace Program.Tests
{
    public unsafe class CurveReconstructionHandyScanGuiTests
    {
        /// <summary>
        /// Reflection flags for the private instance fields read below.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Searches all descendants, not just direct children, and takes the first match. It throws
        /// if no control has that name, and throws on the cast if the match is of another type.
        /// </summary>
        static T Get<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>
        /// Each list row becomes the texts of all its subitems, first column included. For the 2D
        /// lists that is the point index, then x and y.
        /// </summary>
        static string[][] Rows(Control parent, string name) =>
            Get<ListView>(parent, name).Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();

        // A pointer field read through IL (Mono's FieldInfo.GetValue fails on pointer fields).
        static System.IntPtr PointerField(object target, string name)
        {
            // The last argument skips visibility checks, which lets the emitted code load a
            // private field of another type.
            var method = new DynamicMethod("", typeof(System.IntPtr), new[] { typeof(object) }, typeof(CurveReconstructionHandyScanGuiTests).Module, true);
            var il = method.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            // Loads the object argument, reads the named private field from it and returns that
            // field as an IntPtr.
            il.Emit(OpCodes.Ldfld, target.GetType().GetField(name, Private));
            il.Emit(OpCodes.Ret);
            return (System.IntPtr)method.Invoke(null, new[] { target });
        }

        // A process whose last loop gave two 2D curves and two 3D curves.
        static CurveReconstructionHandyScan.State Results()
        {
            // The data tag 42 and elapsed time 12.25 are what the Done notice should copy into the
            // text boxes.
            var state = new CurveReconstructionHandyScan.State { mDataTag = 42, mElapsedTime = 12.25 };
            // Curves are flat float arrays. In 2D the first curve holds 6 values, which is 3 (x,
            // y) points, and the second holds 1 point. These give the counts "3" and "1" checked
            // later.
            state.mpCurve2dArray.mpCurves.AddRange(new[] { new[] { 1f, 2, 3, 4, 5, 6 }, new[] { 7f, 8 } });
            // In 3D, 9 values make 3 (x, y, z) points and 3 values make one. Row 2 of the first
            // list is therefore (10, 10, 0), and the second list has a single row.
            state.mpCurve3dArray.mpCurves.AddRange(new[] { new[] { 0f, 0, 0, 10, 0, 0, 10, 10, 0 }, new[] { 1f, 2, 3 } });
            return state;
        }

        // The plug-in as the program loads it, its control shown in a form, attached to the process.
        static CurveReconstructionGuiBase Load(Form form, CurveReconstructionHandyScan* process)
        {
            var gui = CurveReconstructionGuiBase.CreateObject("CurveReconstructionHandyScanGui");
            form.Controls.Add(gui.GetControl());
            form.Show();
            // Runs pending window messages so the shown control is fully created before the
            // process is attached.
            Application.DoEvents();
            gui.AttachProcess(process);
            // Results are only shown while updates are active; the last test checks the opposite
            // case.
            gui.ActivateUpdateResults();
            return gui;
        }

        [Fact]
        public void CreateObject_LoadsTheHandyScanPluginAndItsControl()
        {
            using (var gui = CurveReconstructionGuiBase.CreateObject("CurveReconstructionHandyScanGui"))
            {
                Assert.IsType<CurveReconstructionHandyScanGui.CurveReconstructionHandyScanGui>(gui);
                Assert.IsType<CurveReconstructionHandyScanGui.CurveReconstructionHandyScanGuiControl>(gui.GetControl());
                // Pointer values cannot be boxed, so null is checked with == rather than
                // Assert.Null.
                Assert.True(gui.GetProcess() == null);
            }
        }

        [Fact]
        public void ProcessNotices_ShowItsStatusAndResultsAndResetClearsThem()
        {
            var state = Results();
            var process = Native.New<CurveReconstructionHandyScan>(state);
            using (var form = new Form())
            using (var gui = Load(form, process))
            {
                var control = gui.GetControl();
                Assert.True(gui.GetProcess() == process);

                // The loop notices only switch the status text between "Running" and "Stopped".
                state.Raise(CurveReconstructionHandyScan.Notice.LoopStarted);
                Assert.Equal("Running", Get<TextBox>(control, "mpStatusTextBox").Text);
                state.Raise(CurveReconstructionHandyScan.Notice.LoopEnded);
                Assert.Equal("Stopped", Get<TextBox>(control, "mpStatusTextBox").Text);

                state.Raise(CurveReconstructionHandyScan.Notice.Done);
                Assert.Equal("42", Get<TextBox>(control, "mpDataTagTextBox").Text);
                Assert.Equal(12.25.ToString("F1"), Get<TextBox>(control, "mpElapsedTimeTextBox").Text);
                // Row 0 of the first 2D curve is the index "0" followed by x = 1 and y = 2, each
                // in three-decimal format under the current culture.
                Assert.Equal(new[] { "0", 1f.ToString("F3"), 2f.ToString("F3") }, Rows(control, "mpCurve2d1ListView")[0]);
                Assert.Equal("3", Get<TextBox>(control, "mpCurve2d1TextBox").Text);
                Assert.Equal("1", Get<TextBox>(control, "mpCurve2d2TextBox").Text);
                Assert.Equal(new[] { "2", 10f.ToString("F3"), 10f.ToString("F3"), 0f.ToString("F3") }, Rows(control, "mpCurve3d1ListView")[2]);
                Assert.Single(Rows(control, "mpCurve3d2ListView"));

                // Reset empties the text boxes and the lists filled by Done.
                state.Raise(CurveReconstructionHandyScan.Notice.Reset);
                Assert.Equal("", Get<TextBox>(control, "mpDataTagTextBox").Text);
                Assert.Empty(Rows(control, "mpCurve3d1ListView"));
                Assert.Equal("", Get<TextBox>(control, "mpCurve2d1TextBox").Text);
            }
        }

        [Fact]
        public void ProcessDone_DrawsTheProcessCurvesThroughViewer3dCommands()
        {
            var state = Results();
            var process = Native.New<CurveReconstructionHandyScan>(state);
            using (var form = new Form())
            using (var gui = Load(form, process))
            {
                var viewer = Get<Viewer3dControl>(gui.GetControl(), "mpViewer3dControl");
                // Holds a reference to the viewer's private command list, so reads after Done and
                // Reset see the list as it stands then.
                var commands = (ArrayList)typeof(Viewer3dControl).GetField("mpCommandArray", Private).GetValue(viewer);

                state.Raise(CurveReconstructionHandyScan.Notice.Done);
                viewer.Refresh();
                Assert.IsType<DrawBackgroundCommand>(commands[0]);
                // After Done the list holds the background command first and the curve drawing
                // second.
                var draw = Assert.IsType<DrawCurvesArrayCommand>(commands[1]);
                // the control's own copy of the process's curves
                var drawn = Native.Of<Curve3dArray.State>((void*)PointerField(draw, "mpCurveArray"));
                // The drawn array is a different object from the process's array but holds equal
                // curves, so the control works on its own copy.
                Assert.NotSame(state.mpCurve3dArray, drawn);
                Assert.Equal(state.mpCurve3dArray.mpCurves, drawn.mpCurves);

                state.Raise(CurveReconstructionHandyScan.Notice.Reset);
                // Reset leaves only the background command.
                Assert.IsType<DrawBackgroundCommand>(Assert.Single(commands));
            }
        }

        [Fact]
        public void ResultsWaitForUpdatesToBeActive_AndADetachedOrDisposedGuiHearsTheProcessNoMore()
        {
            var state = Results();
            var process = Native.New<CurveReconstructionHandyScan>(state);
            using (var form = new Form())
            {
                // The gui is not in a using block because disposing it is part of what this test
                // checks.
                var gui = Load(form, process);
                var control = gui.GetControl();
                // With updates off, a Done notice leaves the data tag empty.
                gui.DeactivateUpdateResults();
                state.Raise(CurveReconstructionHandyScan.Notice.Done);
                Assert.Equal("", Get<TextBox>(control, "mpDataTagTextBox").Text);

                // Attaching null detaches the process: every callback slot in the state is cleared
                // to zero.
                gui.AttachProcess(null);
                Assert.All(state.mpCallbacks, c => Assert.Equal(System.IntPtr.Zero, c));
                Assert.True(gui.GetProcess() == null);

                gui.AttachProcess(process);
                // Attaching again fills every callback slot.
                Assert.DoesNotContain(System.IntPtr.Zero, state.mpCallbacks);
                // Disposing the gui clears the callbacks again and also disposes its control.
                gui.Dispose();
                Assert.All(state.mpCallbacks, c => Assert.Equal(System.IntPtr.Zero, c));
                Assert.True(control.IsDisposed);
            }
        }
    }
}
