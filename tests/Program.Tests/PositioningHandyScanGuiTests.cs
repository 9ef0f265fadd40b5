/*
 * Checks the positioning plug-in and its Aicon screens inside real Windows Forms windows, reading
 * control text back by control name. Each test fills a state object it owns and wraps it in a
 * process or link, then loads the plug-in by name into a sized form and pumps the message loop.
 * After that it either calls UpdateInterface or UpdateParameters or raises a process notification,
 * and compares what the controls show with that state. Private fields are read through reflection,
 * and pointer fields are read through a small dynamic IL method. A same-thread timer answers the
 * one modal message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using Engine;
using PositioningHandyScanGui;
using ProcessGui;
using Viewer3d;
using Xunit;

namespace Program.Tests
{
    public unsafe class PositioningHandyScanGuiTests
    {
        /// <summary>
        /// Matches private instance fields. The viewer's command list, a draw command's pointer
        /// field and the message box's text are all read with these flags.
        /// </summary>
        const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// Searches the whole subtree below the parent. If no control has the name, indexing the
        /// empty result throws, so the test fails at the lookup instead of at a later assertion.
        /// </summary>
        static T Get<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>
        /// Each row holds the item's own text followed by the texts of its other columns, so index
        /// 0 is the first column.
        /// </summary>
        static string[][] Rows(Control parent, string name) =>
            Get<ListView>(parent, name).Items.Cast<ListViewItem>().Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();

        // A pointer field read through IL (Mono's FieldInfo.GetValue fails on pointer fields).
        static IntPtr PointerField(object target, string name)
        {
            // skipVisibility is true, so the emitted ldfld may read a private field of another
            // assembly's type.
            var method = new DynamicMethod("", typeof(IntPtr), new[] { typeof(object) }, typeof(PositioningHandyScanGuiTests).Module, true);
            var il = method.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            // The field is looked up on the target's runtime type. The loaded pointer is returned
            // as IntPtr and cast back to its pointer type by the caller.
            il.Emit(OpCodes.Ldfld, target.GetType().GetField(name, Private));
            il.Emit(OpCodes.Ret);
            return (IntPtr)method.Invoke(null, new[] { target });
        }

        // The plug-in as the program loads it, its control shown in a form, attached to the process.
        static PositioningGuiBase Load(Form form, PositioningHandyScan* process)
        {
            // Creates the plug-in by name through the base factory, the same way the program does.
            var gui = PositioningGuiBase.CreateObject("PositioningHandyScanGui");
            form.ClientSize = new System.Drawing.Size(940, 600);
            form.Controls.Add(gui.GetControl());
            form.Show();
            // Lets the shown form handle its pending messages. The process is attached only after
            // that.
            Application.DoEvents();
            gui.AttachProcess(process);
            return gui;
        }

        // Shows an Aicon screen attached to the link in a form.
        static T ShowAicon<T>(Form form, AiconIntegration* link) where T : Control, new()
        {
            var screen = new T { Dock = DockStyle.Fill };
            form.ClientSize = new System.Drawing.Size(714, 688);
            form.Controls.Add(screen);
            // T is only known to be a Control, so the attach method is looked up by its pointer
            // parameter type. The pointer is passed as an IntPtr.
            typeof(T).GetMethod("AttachAiconIntegration", new[] { typeof(AiconIntegration*) }).Invoke(screen, new object[] { (IntPtr)link });
            form.Show();
            Application.DoEvents();
            return screen;
        }

        [Fact]
        public void CreateObject_LoadsThePluginWithItsControl()
        {
            using (var gui = PositioningGuiBase.CreateObject("PositioningHandyScanGui"))
            {
                Assert.IsType<PositioningHandyScanGui.PositioningHandyScanGui>(gui);
                Assert.IsType<PositioningHandyScanGuiControl>(gui.GetControl());
                // Nothing is attached yet, so no process is reported.
                Assert.True(gui.GetProcess() == null);
            }
        }

        [Fact]
        public void AttachedToItsProcess_TheControlShowsItsParameters()
        {
            var state = new PositioningHandyScan.State();
            state.mpFeatureTypeNames.AddRange(new[] { "Retro-reflective", "Magnetic" });
            PositioningHandyScan.Parameters p = state.mpParameters;
            // featureType indexes mpFeatureTypeNames, so 1 is expected to show "Magnetic" in the
            // combo box.
            p.featureType = 1;
            p.targetRadiusTolerance = 0.25;
            p.trackingMode = PositioningHandyScan.TrackingMode.Tracking3d;
            p.maxTrackingDuration = 12;
            p.featureRefinerType = PositioningHandyScan.FeatureRefinerType.Median;
            p.dynamicModel = true;
            p.photoFolderName = "/tmp/photos";
            using (var form = new Form())
            using (var gui = Load(form, PositioningHandyScan.New(state)))
            {
                gui.UpdateInterface();

                Control control = gui.GetControl();
                Assert.Equal("Magnetic", Get<ComboBox>(control, "mpFeatureTypeComboBox").Text);
                // The expected text is formatted with the current culture, so the check holds
                // under any decimal separator.
                Assert.Equal(0.25.ToString(), Get<TextBox>(control, "mpTargetRadiusToleranceTextBox").Text);
                Assert.Equal("3D", Get<ComboBox>(control, "mpTrackingModeComboBox").Text);
                Assert.Equal(12m, Get<NumericUpDown>(control, "mpMaxTrackingDurationUpDown").Value);
                Assert.Equal("Median", Get<ComboBox>(control, "mpFeatureRefinerTypeComboBox").Text);
                Assert.True(Get<CheckBox>(control, "mpDynamicModelCheckBox").Checked);
                Assert.Equal("/tmp/photos", Get<TextBox>(control, "mpPhotoFolderNameTextBox").Text);
            }
        }

        [Fact]
        public void EditsInTheControlReachTheProcessWhenApplied()
        {
            var state = new PositioningHandyScan.State();
            // Set beforehand so the test can see that unparsable text later leaves this value
            // untouched.
            state.mpParameters.observationErrorTolerance = 0.5;
            using (var form = new Form())
            using (var gui = Load(form, PositioningHandyScan.New(state)))
            {
                int changes = 0;
                gui.ParametersChanged += () => changes++;
                gui.UpdateInterface();
                Control control = gui.GetControl();

                Get<TextBox>(control, "mpMatchingDistanceToleranceTextBox").Text = 1.5.ToString();
                Get<NumericUpDown>(control, "mpMaximalNuberOfModelsUpDown").Value = 7;
                Get<ComboBox>(control, "mpTrackingModeComboBox").SelectedIndex = 0;
                // This text cannot be parsed as a number. UpdateParameters must then keep the 0.5
                // set above.
                Get<TextBox>(control, "mpObservationErrorToleranceTextBox").Text = "not a number";
                Get<TextBox>(control, "mpWorkingFolderNameTextBox").Text = "/tmp/work";
                // Each edit raises ParametersChanged, but no edit reaches the state yet, so the
                // tolerance is still at its default of 0.
                Assert.True(changes >= 5);
                Assert.Equal(0.0, state.mpParameters.matchingDistanceTolerance);

                // Copies the control values into the state. Combo index 0 maps to Tracking2d, and
                // the text that is not a number is skipped.
                gui.UpdateParameters();
                Assert.Equal(1.5, state.mpParameters.matchingDistanceTolerance);
                Assert.Equal(7, state.mpParameters.maximalNumberOfModels);
                Assert.Equal(PositioningHandyScan.TrackingMode.Tracking2d, state.mpParameters.trackingMode);
                Assert.Equal(0.5, state.mpParameters.observationErrorTolerance);
                Assert.Equal("/tmp/work", state.mpParameters.workingFolderName);
            }
        }

        [Fact]
        public void ProcessDone_ListsThePositioningModelAndTheViewerDrawsIt_ResetClearsBoth()
        {
            var state = new PositioningHandyScan.State();
            state.mpResults.dataTag = 42;
            // The points are flat x, y, z triples: (1, 2, 3) and (10, 20, 30), which gives a model
            // count of 2.
            state.mpResults.positioningModel.mpPoints.AddRange(new[] { 1f, 2, 3, 10, 20, 30 });
            state.mpResults.sensorTravel.Add(new slamBase.SensorTravel3d<double> { mX = 1, mY = 1, mZ = 1 });
            var process = PositioningHandyScan.New(state);
            using (var form = new Form())
            using (var gui = Load(form, process))
            {
                Control control = gui.GetControl();
                var viewer = Get<Viewer3dControl>(control, "mpViewer3dControl");
                // Keeps a live reference to the viewer's private list, so later reads see the
                // commands that the notifications add or remove.
                var commands = (ArrayList)typeof(Viewer3dControl).GetField("mpCommandArray", Private).GetValue(viewer);
                // Result updates are switched on before the process reports Done.
                gui.ActivateUpdateResults();

                process->Notify(PositioningHandyScan.Callback.Done);
                Assert.Equal("42", Get<TextBox>(control, "mpDataTagTextBox").Text);
                Assert.Equal("2", Get<TextBox>(control, "mpModelTextBox").Text);
                // Row 1 is the second point, labelled "1", with its coordinates formatted to three
                // decimals in the current culture.
                Assert.Equal(new[] { "1", 10f.ToString("0.000"), 20f.ToString("0.000"), 30f.ToString("0.000") }, Rows(control, "mpModelListView")[1]);

                // After Done the viewer holds exactly this order: background, the point set, then
                // curves.
                Assert.IsType<DrawBackgroundCommand>(commands[0]);
                var draw = Assert.IsType<DrawSet3dCommand>(commands[1]);
                Assert.IsType<DrawCurves3dCommand>(commands[2]);
                // the control's own copy of the process's model
                var drawn = (Set3d*)PointerField(draw, "mpSet3d");
                // The drawn set is a separate copy, yet it holds the same two points.
                Assert.NotSame(state.mpResults.positioningModel, Native.Of<Set3d.State>(drawn));
                Assert.Equal(2, Set3d.GetCount(drawn));

                // Reset empties the list and leaves only the background command in the viewer.
                process->Notify(PositioningHandyScan.Callback.Reset);
                Assert.Empty(Rows(control, "mpModelListView"));
                Assert.IsType<DrawBackgroundCommand>(Assert.Single(commands));
            }
        }

        // A link that holds one reference cross, one scale bar and a model of two features.
        static AiconIntegration.State Link()
        {
            // Connected link with three photos. The cross carries codes 11 at (1, 0, 0) and 12 at
            // (2, 0, 5). There is one inactive scale bar, one coded feature with code 11 and one
            // uncoded feature.
            var link = new AiconIntegration.State { mConnected = true };
            link.mpPhotos.AddRange(new[] { "a.jpg", "b.jpg", "c.jpg" });
            link.mpParameters->AddReferenceCross(new AiconParameters.ReferenceCrossInfo.State
            {
                name = "Cross A", codes = new uint[] { 11, 12 }, x = new[] { 1.0, 2 }, y = new[] { 0.0, 0 }, z = new[] { 0.0, 5 }
            });
            link.mpParameters->state.mpScaleBars.Add(new AiconParameters.ScaleBar { name = "Bar 1", target1 = 21, target2 = 22, distance = 1000.5, active = false });
            link.mpModel->features.Add(new Aicon3dFeature.Feature { code = 11, kind = Aicon3dFeature.Kind.Coded, x = 1, y = 2, z = 3, deviation = 0.02, observations = 6 });
            link.mpModel->features.Add(new Aicon3dFeature.Feature { code = 0, kind = Aicon3dFeature.Kind.Uncoded, x = 4, y = 5, z = 6, observations = 3 });
            return link;
        }

        [Fact]
        public void AiconScreens_ShowTheParametersAndThePointsOfTheLink()
        {
            using (var form = new Form())
            using (var details = new AiconDetailsForm())
            {
                var link = Link();
                AiconControl aicon = ShowAicon<AiconControl>(form, AiconIntegration.New(link));
                aicon.UpdateInterface();
                aicon.UpdateResults();

                // The first tab's title carries the photo count, which is 3 here.
                Assert.Equal("Photos (3)", Get<TabControl>(aicon, "mpTabControl").TabPages[0].Text);
                Assert.Equal("Cross A", Get<TextBox>(aicon, "mpReferenceCrossNameTextBox").Text);
                Assert.Equal("12", Get<TextBox>(Get<ZentenoPointControl>(aicon, "mpTarget2Control"), "mpCodeTextBox").Text);
                // The cross supplies only two codes, and the third target box reads "0".
                Assert.Equal("0", Get<TextBox>(Get<ZentenoPointControl>(aicon, "mpTarget3Control"), "mpCodeTextBox").Text);
                ListViewItem bar = Get<ListView>(aicon, "mpScaleBarViewList").Items[0];
                Assert.Equal("Bar 1", bar.Text);
                // The bar was added with active = false, so its check box is cleared.
                Assert.False(bar.Checked);
                Assert.Equal(1000.5.ToString(), Get<TextBox>(aicon, "mpDistanceTextBox").Text);

                string[][] points = Rows(aicon, "mpModelListView");
                Assert.Equal(2, points.Length);
                // The first four columns hold the code and the coordinates, with the coordinates
                // formatted to three decimals. Column 8 holds the observation count.
                Assert.Equal(new[] { "11", 1.0.ToString("0.000"), 2.0.ToString("0.000"), 3.0.ToString("0.000") }, points[0].Take(4));
                Assert.Equal("6", points[0][8]);
                // Only the second feature is uncoded.
                Assert.Equal("1", Get<TextBox>(aicon, "mpUncodeFeaturesCountTextBox").Text);

                // The details window opens over the same link; closing it only hides it.
                int opened = 0;
                details.AiconDetailsFormOpened += () => opened++;
                // A second integration object is built over the same state, so both screens read
                // one link.
                details.AttachAiconIntegration(AiconIntegration.New(link));
                details.ShowForm();
                Application.DoEvents();
                Assert.Equal(1, opened);
                Assert.True(details.Visible);
            }
        }

        [Fact]
        public void AiconControl_ReportsTheLinksErrorWhenItIsNotConnected()
        {
            using (var form = new Form())
            {
                var link = Link();
                // Cleared after Link() so that CreateAiconModel runs into the not-connected case.
                link.mConnected = false;
                AiconControl aicon = ShowAicon<AiconControl>(form, AiconIntegration.New(link));
                var messages = new List<string>();

                bool created;
                // The message box blocks in its own modal loop on this thread. The timer ticks
                // inside that loop, records the box's private text and closes it with OK.
                using (var timer = new Timer { Interval = 50 })
                {
                    timer.Tick += delegate
                    {
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToArray())
                        {
                            messages.Add((string)box.GetType().GetField("msgbox_text", Private).GetValue(box));
                            box.DialogResult = DialogResult.OK;
                        }
                    };
                    timer.Start();
                    // Returns only after every message box it opened has been closed by the timer.
                    created = aicon.CreateAiconModel("Project 1");
                }

                Assert.False(created);
                // Exactly one message is shown, and it is the not-connected error text.
                Assert.Equal(new[] { AiconErrorCode.ConvertToString(AiconErrorCode.Type.ERR_AICON_NOT_CONNECTED) }, messages);
                // The project name and the dialog owner stay unset after the failed call.
                Assert.Equal("", link.mProjectName);
                Assert.True(link.mpDialogOwner == null);
            }
        }
    }
}
