/*
 * Tests the surface reconstruction plug-in GUI by driving its real WinForms controls and then
 * reading the process state or the control texts. The Plugin helper fixes the set-up order: the
 * optional callback fills the process state, a native pointer is made from it, the GUI's control
 * goes into a shown form, and only then is the process attached. The tests cover creation by name,
 * showing and applying parameters, the detached state, result notifications, the viewer's
 * context-menu items and loading a foreground image through a real open dialog. A second class
 * runs the plug-in's tab inside the full program's Configure > System window.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ProcessGui;
using Viewer3d;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The class is unsafe because Plugin keeps a raw SurfaceReconstructionHandyScan pointer, and
    /// the results test passes it to Notify.
    /// </summary>
    public unsafe class SurfaceReconstructionHandyScanGuiTests
    {
        // The plug-in as the program loads it, shown in a form and attached to a stand-in process.
        sealed class Plugin : IDisposable
        {
            /// <summary>
            /// Tests set fields here before the pointer is made and read them back after GUI
            /// actions to see what the GUI wrote.
            /// </summary>
            public readonly SurfaceReconstructionBase.State Process = new SurfaceReconstructionBase.State();
            /// <summary>
            /// This is the same creation by name that
            /// TheProgramsLoaderCreatesThePluginWithItsControl checks.
            /// </summary>
            public readonly SurfaceReconstructionGuiBase Gui = SurfaceReconstructionGuiBase.CreateObject("SurfaceReconstructionHandyScanGui");
            public readonly Form Form = new Form { ClientSize = new Size(940, 600) };
            public readonly SurfaceReconstructionHandyScan* Pointer;

            public Plugin(Action<SurfaceReconstructionBase.State> setUp = null)
            {
                // The callback runs before New, so whatever it sets is already in Process when New
                // receives it.
                setUp?.Invoke(Process);
                Pointer = SurfaceReconstructionHandyScan.New(Process);
                Form.Controls.Add(Gui.GetControl());
                Form.Show();
                // The form is shown before the process is attached. DoEvents then handles any
                // queued window messages before a test starts asserting.
                Gui.AttachProcess(Pointer);
                Application.DoEvents();
            }

            /// <summary>
            /// The search includes every nested control. It throws if no control has the name, and
            /// the cast throws if the control has another type.
            /// </summary>
            public T Get<T>(string name) where T : Control => (T)Form.Controls.Find(name, true)[0];

            public ToolStripItem Item(string text) =>
                Get<Viewer3dControl>("mpViewer3d").ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == text);

            // The user picks a display mode in the viewer's state combo box.
            public void Display(string mode)
            {
                ComboBox box = Get<ComboBox>("mpViewer3dStateComboBox");
                box.SelectedItem = mode;
                // Setting SelectedItem from code does not raise SelectionChangeCommitted, because
                // that event is meant for user changes. The protected handler is therefore invoked
                // by reflection to act like a user's pick.
                typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(box, new object[] { EventArgs.Empty });
            }

            public void Dispose()
            {
                Gui.Dispose();
                Form.Dispose();
            }
        }

        /// <summary>
        /// This is the edge length of the process's debug bounding box, which the apply and cancel
        /// tests compare.
        /// </summary>
        static float Size(SurfaceReconstructionBase.State process) => process.mDebugBoundingBox.mSize;

        [Fact]
        public void TheProgramsLoaderCreatesThePluginWithItsControl()
        {
            SurfaceReconstructionGuiBase gui = SurfaceReconstructionGuiBase.CreateObject("SurfaceReconstructionHandyScanGui");
            Assert.Equal("SurfaceReconstructionHandyScanGui.SurfaceReconstructionHandyScanGui", gui.GetType().FullName);
            Assert.Equal("SurfaceReconstructionHandyScanGuiControl", gui.GetControl().Name);
            gui.Dispose();
        }

        [Fact]
        public void AttachedToItsProcess_ItShowsTheProcesssParameters()
        {
            using (var plugin = new Plugin(p => { p.mDebugBoundingBox.mSize = 250; p.mVolumeSize = 1500; p.mResolutionLevel = 10; }))
            {
                // The values were set in the callback before attaching; UpdateInterface is what
                // copies them into the text box and the two up-downs.
                plugin.Gui.UpdateInterface();
                Assert.Equal(250f, float.Parse(plugin.Get<TextBox>("mpDebugBoundingBoxSizeTextBox").Text));
                Assert.Equal(1500m, plugin.Get<NumericUpDown>("mpVolumeSizeUpDown").Value);
                Assert.Equal(10m, plugin.Get<NumericUpDown>("mpNumberOfOctreeLevelsUpDown").Value);
            }
        }

        [Fact]
        public void Apply_WritesTheEditedDebugBoxIntoTheProcess()
        {
            using (var plugin = new Plugin(p => p.mDebugBoundingBox.mSize = 250))
            {
                Button apply = plugin.Get<Button>("mpApplyDebugBoundingBoxButton");
                plugin.Get<CheckBox>("mpUseDebugBoudingBoxCheckBox").CheckState = CheckState.Checked;
                // Ticking the box alone leaves Apply disabled; the asserts below show it turns on
                // only after a field is edited.
                Assert.False(apply.Enabled);

                plugin.Get<TextBox>("mpDebugBoundingBoxSizeTextBox").Text = "300";
                plugin.Get<TextBox>("mpDebugBoundingBoxPositionXTextBox").Text = "12";
                // Editing the text does not change the process yet; only the Apply click writes
                // 300 into it.
                Assert.Equal(250f, Size(plugin.Process));
                Assert.True(apply.Enabled);
                apply.PerformClick();

                Assert.Equal(300f, Size(plugin.Process));
                // Index 3 of the pose matrix holds the x translation, which is where the typed
                // position X of 12 ends up.
                Assert.Equal(12.0, plugin.Process.mDebugBoundingBox.mPose.mMatrix[3]);
                Assert.True(plugin.Process.mDebugBoundingBoxActive);
                Assert.False(apply.Enabled);
            }
        }

        [Fact]
        public void Cancel_RestoresTheProcesssDebugBoxAndLeavesTheProcessAsItWas()
        {
            using (var plugin = new Plugin(p => p.mDebugBoundingBox.mSize = 250))
            {
                TextBox size = plugin.Get<TextBox>("mpDebugBoundingBoxSizeTextBox");
                plugin.Get<CheckBox>("mpUseDebugBoudingBoxCheckBox").CheckState = CheckState.Checked;
                size.Text = "400";
                Assert.Equal("400", size.Text);

                plugin.Get<Button>("mpCancelDebugBoundingBoxButton").PerformClick();

                // The text is parsed rather than compared directly, so the test does not depend on
                // how many decimals the box shows for 250.
                Assert.Equal(250f, float.Parse(size.Text));
                Assert.Equal(250f, Size(plugin.Process));
                Assert.False(plugin.Process.mDebugBoundingBoxActive);
                Assert.False(plugin.Get<Button>("mpCancelDebugBoundingBoxButton").Enabled);
            }
        }

        [Fact]
        public void WithTheProcessDetached_TheDebugBoxCanBeTickedAndShowsNoBox()
        {
            using (var plugin = new Plugin())
            {
                // Passing null detaches the process while the control stays shown.
                plugin.Gui.AttachProcess(null);
                CheckBox use = plugin.Get<CheckBox>("mpUseDebugBoudingBoxCheckBox");
                Assert.True(use.Enabled && use.Visible);
                use.CheckState = CheckState.Checked;

                // With no process attached, the size box shows a placeholder instead of a number.
                Assert.Equal("-.--", plugin.Get<TextBox>("mpDebugBoundingBoxSizeTextBox").Text);
                Assert.False(plugin.Get<CheckBox>("mpMoveDebugBoundingBoxButton").Checked);
            }
        }

        [Fact]
        public void WhenTheProcessIsDone_TheResultsPanelShowsItsResults()
        {
            using (var plugin = new Plugin())
            {
                bool done = false;
                plugin.Gui.ProcessDone += () => done = true;
                // Updating results is switched on before the notification. Tag and time are also
                // set first, so the Done handler finds 42 and 1234 to display.
                plugin.Gui.ActivateUpdateResults();
                plugin.Process.mTag = 42;
                plugin.Process.mElapsedTimeMs = 1234;

                SurfaceReconstructionBase.Notify(plugin.Pointer, SurfaceReconstructionBase.Callback.Done, 0);

                Assert.True(done);
                Assert.Equal("42", plugin.Get<TextBox>("mpDataTagTextBox").Text);
                Assert.Equal("1234", plugin.Get<TextBox>("mpElapsedTimeTextBox").Text);

                // A Reset notification is expected to empty the results fields again.
                SurfaceReconstructionBase.Notify(plugin.Pointer, SurfaceReconstructionBase.Callback.Reset, 0);
                Assert.Equal("", plugin.Get<TextBox>("mpDataTagTextBox").Text);
            }
        }

        [Fact]
        public void SelectionItems_ClearReverseAndChooseVisibleOnTheProcesssFacets()
        {
            // This starts with three facets and only the first one selected. Reverse flips each
            // flag, so {true, false, false} becomes {false, true, true}; Clear then sets all of
            // them false.
            using (var plugin = new Plugin(p => p.mpSelectedFacets = new[] { true, false, false }))
            {
                Assert.False(plugin.Item("Clear Selection").Available);
                // Clear Selection is unavailable until the viewer is in the EditFacets display
                // mode.
                plugin.Display("EditFacets");

                plugin.Item("Reverse Selection").PerformClick();
                Assert.Equal(new[] { false, true, true }, plugin.Process.mpSelectedFacets);

                plugin.Item("Clear Selection").PerformClick();
                Assert.Equal(new[] { false, false, false }, plugin.Process.mpSelectedFacets);

                plugin.Item("Select Visible").PerformClick();
                Assert.False(plugin.Process.mSelectThrough);
                plugin.Item("Select Through").PerformClick();
                Assert.True(plugin.Process.mSelectThrough);
            }
        }

        [Fact]
        public void ForegroundItems_LoadTheChosenImageAndRemoveIt()
        {
            string file = Path.Combine(Path.GetTempPath(), "010_foreground.png");
            using (var image = new Bitmap(8, 4))
                image.Save(file, System.Drawing.Imaging.ImageFormat.Png);
            try
            {
                using (var plugin = new Plugin())
                {
                    ToolStripItem remove = plugin.Item("Remove Foreground Image");
                    Assert.False(remove.Enabled);

                    // The user types the file's name in the open dialog and confirms it.
                    var timer = new Timer { Interval = 100 };
                    timer.Tick += delegate
                    {
                        // The dialog is found as any visible open form other than the plug-in's
                        // own form.
                        Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != plugin.Form && f.Visible);
                        if (dialog == null)
                            return;
                        timer.Stop();
                        // The file-name field of the open dialog is the combo box in DropDown
                        // style, found by searching all nested controls.
                        ComboBox name = dialog.Controls.OfType<Control>().SelectMany(Descendants).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                        name.Text = file;
                        dialog.Controls.OfType<Control>().SelectMany(Descendants).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    };
                    timer.Start();
                    plugin.Item("Load Foreground Image").PerformClick();
                    // Control returns here only after Open closes the dialog, so the timer is no
                    // longer needed.
                    timer.Dispose();

                    Assert.True(remove.Enabled);
                    remove.PerformClick();
                    Assert.False(remove.Enabled);
                }
            }
            finally
            {
                // The finally block deletes the temporary image even when an assert fails.
                File.Delete(file);
            }
        }

        /// <summary>
        /// Returns the control itself followed by all its nested controls, depth first, by
        /// recursing through each Controls collection.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> Descendants(Control control) =>
            new[] { control }.Concat(control.Controls.Cast<Control>().SelectMany(Descendants));
    }

    // The plug-in in the running program: its tab of Configure > System.
    public class SurfaceReconstructionHandyScanGuiSystemTests : IxviMexFixture
    {
        public SurfaceReconstructionHandyScanGuiSystemTests()
        {
            // xUnit builds a new instance for each test, so the template copy and the licence
            // agreement happen before every test in this class.
            File.Copy(ShippedTemplate, InstalledTemplate);
            Licence.AgreeWhenAsked();
        }

        [Fact]
        public void TheSystemWindowsApplyKeepsTheTypedVolumeSizeAndThresholdAndCancelShowsTheAppliedOnesAgain()
        {
            // Keep returns an Action; the finally block calls it so ShowConfigureSystem gets back
            // its earlier value even if the test fails.
            Action restore = Keep(UtilitiesGui.RegistryManager.Instance.ShowConfigureSystem);
            try
            {
                UtilitiesGui.RegistryManager.Instance.ShowConfigureSystem.SetBool(true);
                mForm = new IxviMex.VxScanForm();
                Application.DoEvents();
                ConfigurationGui.ConfigurationGuiForm system = ShowSystemScannerTab(mForm, "mpSurfaceReconstructionTabPage");
                Control Find(string name) => system.Controls.Find(name, true)[0];
                NumericUpDown volume = (NumericUpDown)Find("mpVolumeSizeUpDown"), threshold = (NumericUpDown)Find("mpSegmentationThresholdUpDown");

                // Volume is entered through Text, as typed input, while threshold is set through
                // Value. This way both paths are checked to survive Apply.
                volume.Text = "200";
                threshold.Value = 8;
                ((Button)Find("mpApplyButton")).PerformClick();
                volume.Text = "300";
                threshold.Value = 9;
                ((Button)Find("mpCancelButton")).PerformClick();
                // Reopening the window from the menu must show the applied 200 and 8, not the
                // cancelled 300 and 9.
                Menu(mForm, "mpConfigureSystemToolStripMenuItem").PerformClick();

                Assert.Equal(200m, volume.Value);
                Assert.Equal(8m, threshold.Value);
                // The window is hidden so it does not stay open after the test.
                system.Hide();
            }
            finally
            {
                restore();
            }
        }
    }
}
