/*
 * Tests of the main window's panels, each of which builds the window itself and drives it as a
 * user would. `Open` writes the installation template and builds `mForm`; `E`, `P`, `Choose` and
 * `Show` all read `mForm`, so they work only after it exists. Values are checked in two places:
 * the window's own parameter objects, and the session, which `Parameter` reads back by key. The
 * fixture's `Dispose` closes the window and puts the registry back after each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigurationGui;
using IxviMex;
using UtilitiesGui;
using Xunit;

namespace Program.Tests
{
  /// <summary>
  /// The panels of the main window: a tree node chosen shows its toolbar panel and its expandos (in
  /// the display modes with parameters, which the scanning API's host sets); Apply writes the
  /// parameters to the session, Cancel restores them.
  /// </summary>
  public class IxviMexPanelsTests : IxviMexFixture
  {
    // The main window opens a new session from the installation's template (the shipped one, its
    // scanner supporting what the panels show, with the sensors given), and a scan is added from
    // the tree's button.
    void Open( params string[] sensors )
    {
      // The written template is the shipped template, then the `Supports` and
      // `PositioningFeatureTypes` lines, then a two-line section per sensor. For example,
      // `Open("Tracker")` ends the file with "[Tracker]" and "Version=1", and `Open()` adds no
      // section.
      File.WriteAllLines( InstalledTemplate,
        File.ReadAllLines( ShippedTemplate ).Concat( new[] { "Supports=Texture,EntityCreation,Align,ClippingPlanes,ComputePoints,AutomaticOctree,ManualVolumePositioning", "PositioningFeatureTypes=RegularSphere,BundleAdjustmentFeatures" } ).Concat( sensors.SelectMany( sensor => new[] { "[" + sensor + "]", "Version=1" } ) ) );
      // This is arranged before the window is built, so the licence prompt that the window raises
      // is agreed to.
      Licence.AgreeWhenAsked();
      mForm = new VxScanForm();
      // Pending window messages are handled here, before the tree's button is looked up and
      // pressed.
      Application.DoEvents();
      // `Press` asserts that the button shows enabled and then invokes its click delegate. The
      // added scan gives the tree the nodes that `Choose` looks for.
      Press( mForm.GetVxScanTreeView(), "mpAddProjectButton" );
      mForm.Update();
    }

    // A control of the left side's expandos, and a panel of the toolbar.
    T E<T>( string name ) => Field<T>( mForm.GetVxScanExpando(), name );
    /// <summary>
    /// This looks up a panel field on the toolbar field of the window.
    /// </summary>
    Panel P( string name ) => Field<Panel>( Field<VxScanToolBar>( mForm, "mpVxScanToolBar" ), name );

    /// <summary>
    /// The nodes are flattened depth first, each node before its children. For a root A with
    /// children B and D, where B holds C, the order is A, B, C, D, so `First` finds the topmost
    /// matching node.
    /// </summary>
    static IEnumerable<TreeNode> Nodes( TreeNodeCollection nodes ) =>
      nodes.Cast<TreeNode>().SelectMany( node => new[] { node }.Concat( Nodes( node.Nodes ) ) );

    // The user clicks the tree node of the given type; the update pass follows.
    void Choose( DisplayType type )
    {
      VxScanTreeView tree = mForm.GetVxScanTreeView();
      TreeView view = Field<TreeView>( tree, "mpSessionTreeView" );
      // `First` throws if the tree has no node of this type.
      TreeNode node = Nodes( view.Nodes ).OfType<VxScanTreeNode>().First( n => n.Type == type );
      // The fixture's `Click` asserts that the node's point lies inside the tree's client area, so
      // the node must already be scrolled into view.
      Click( view, node );
      mForm.Update();
    }

    void Show( DisplayMode mode )
    {
      // The display mode is set directly on the window. The following update pass lets the
      // expandos follow the mode before they are checked.
      mForm.SetDisplayMode( mode );
      mForm.Update();
    }

    /// <summary>
    /// This reads the session's value for the key, passing `default(T)` (0 for float) as the second
    /// argument.
    /// </summary>
    static T Parameter<T>( string key ) => ConfigurationGuiNative.GetParameter( key, default( T ) );

    [Fact]
    public void ThePositioningPanelShowsAndItsParametersApplyAndCancel()
    {
      Open( "Tracker" );
      Choose( DisplayType.Features );
      Assert.True( P( "mpFeaturesPanel" ).Visible );

      Show( DisplayMode.EditFeaturesWithParameters );
      Assert.True( E<Control>( "mpPositioningDetailsExpando" ).Visible );
      Assert.True( E<Control>( "mpPositioningParametersExpando" ).Visible );
      ComboBox type = E<ComboBox>( "mpPositioningParametersFeaturesTypeComboBox" );
      type.SelectedIndex = 0;
      // This is read before Apply, because picking the combo item already changes the window's
      // parameter object.
      Positioning3dFeatureType.Type applied = mForm.GetFeaturesParameters().GetPositioningFeatureType();
      E<Button>( "mpPositioningParametersApplyButton" ).PerformClick();
      mForm.Update();
      // Index 0 is `RegularSphere`, the first of the `PositioningFeatureTypes` that `Open` writes.
      Assert.Equal( Positioning3dFeatureType.Type.RegularSphere, applied );
      Assert.Equal( applied, Parameter<Positioning3dFeatureType.Type>( "Features.PositioningFeatureType" ) );

      type.SelectedIndex = 1;
      // Picking index 1 changes the parameter object at once. Cancel must then bring back both the
      // applied type and the combo's index 0.
      Assert.NotEqual( applied, mForm.GetFeaturesParameters().GetPositioningFeatureType() );
      E<Button>( "mpPositioningParametersCancelButton" ).PerformClick();
      mForm.Update();
      Assert.Equal( applied, mForm.GetFeaturesParameters().GetPositioningFeatureType() );
      Assert.Equal( 0, type.SelectedIndex );
    }

    // The positioning features (normal, then coded) of the current scan, as the engine stand-in holds them.
    unsafe float[][][] Features()
    {
      ScanSection.State section = Engine.Native.Of<ScanSection.State>( Scan.Of( mForm.GetConfigurationGuiForm().GetScan() ).mpSection );
      return new[] { section.mpFeatures.ToArray(), section.mpCodedFeatures.ToArray() };
    }

    [Fact]
    public void PositioningFeaturesSavedFromTheFileMenuOpenInAnotherScan()
    {
      string session = Path.Combine( mInstallation, "Part.session" );
      // The session is written with one facet, two normal features and one coded feature, so there
      // is something to save.
      File.WriteAllLines( session, File.ReadAllLines( ShippedTemplate ).Concat( new[] { "[Session]", "CurrentScan=0", "Scan=Part", "Facet=0 0 0 10 0 0 0 10 0", "Feature=1 2 3", "Feature=4 5 6.5", "CodedFeature=7 8 9" } ) );
      Licence.AgreeWhenAsked();
      mForm = new VxScanForm( session, false );
      Application.DoEvents();
      mForm.Update();
      float[][][] features = Features();
      // The answer is armed before the menu click. The dialog shows inside `PerformClick`, and the
      // fixture's timer fills it in once it is visible.
      AnswerFileDialog( FileAccessControl.Instance().GetFeaturesSaveDialog(), Path.Combine( mInstallation, "Features" ) );
      Menu( mForm, "mpFileSavePositioningFeaturesToolStripMenuItem" ).PerformClick();
      Application.DoEvents();
      // The name was given without an extension, so the file is found by its prefix. `Single`
      // asserts that exactly one file was saved.
      string saved = Directory.GetFiles( mInstallation, "Features*" ).Single();

      Press( mForm.GetVxScanTreeView(), "mpAddProjectButton" );
      mForm.Update();
      Assert.Empty( Features()[0] );
      AnswerFileDialog( FileAccessControl.Instance().GetFeaturesOpenDialog(), saved );
      Menu( mForm, "mpFileOpenPositioningFeaturesToolStripMenuItem" ).PerformClick();
      Application.DoEvents();
      // xUnit compares the nested arrays element by element, so the order of the features must be
      // kept too.
      Assert.Equal( features, Features() );
    }

    [Fact]
    public void TheSurfacePanelShowsAndItsParametersApplyAndCancel()
    {
      Open();
      Choose( DisplayType.Surface );
      Assert.True( P( "mpSurfacePanel" ).Visible );

      Assert.True( E<Control>( "mpSurfaceDetailsExpando" ).Visible );
      Assert.True( E<Control>( "mpSurfaceParametersExpando" ).Visible );
      E<Control>( "mpSurfaceResolutionTextBox" ).Text = "2.5";
      E<Button>( "mpSurfaceParametersApplyButton" ).PerformClick();
      mForm.Update();
      // After Apply the session holds the typed 2.5.
      Assert.Equal( 2.5f, Parameter<float>( "Surface.OctreeResolution" ) );

      E<Control>( "mpSurfaceResolutionTextBox" ).Text = "4";
      // Cancel after typing 4 must leave the session, the parameter object and the text box at
      // 2.5.
      E<Button>( "mpSurfaceParametersCancelButton" ).PerformClick();
      mForm.Update();
      Assert.Equal( 2.5f, Parameter<float>( "Surface.OctreeResolution" ) );
      Assert.Equal( 2.5f, mForm.GetSurfaceParameters().GetOctreeResolution() );
      // The number is parsed rather than the text compared, so that formatting such as "2.50"
      // would still match.
      Assert.Equal( 2.5, double.Parse( E<Control>( "mpSurfaceResolutionTextBox" ).Text ) );
    }

    // A click on "Use automatic volume" turns the automatic volume on, the box checked and its
    // group shown; a second click turns it off.
    [Fact]
    public void UseAutomaticVolumeTurnsTheAutomaticVolumeOnAndOff()
    {
      Open();
      Choose( DisplayType.Surface );
      CheckBox box = E<CheckBox>( "mpSurfaceUseAutomaticVolumeCheckBox" );
      foreach( bool automatic in new[] { true, false } )
      {
        Assert.True( box.Enabled && box.Visible );
        // `OnClick` is invoked rather than `Checked` set, so that the box's click handling runs as
        // it does for the user. The loop expects on after the first click and off after the
        // second.
        typeof( Control ).GetMethod( "OnClick", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( box, new object[] { EventArgs.Empty } );
        mForm.Update();
        mForm.Update();
        Assert.Equal( automatic, mForm.GetSurfaceParameters().GetUseAutomaticOctree() );
        Assert.Equal( automatic, box.Checked );
        Assert.Equal( automatic, E<Control>( "mpSurfaceAutomaticVolumeGroupBox" ).Visible );
      }
      // The manual volume group shows its rows one under the other: volume size, position, angle.
      Control size = E<Control>( "mpSurfaceVolumeSizeTextBox" ), position = E<Control>( "mpSurfacePositionXTextBox" ), angle = E<Control>( "mpSurfaceAngleXTextBox" );
      Assert.True( position.Visible && angle.Visible );
      // Each row's bottom must be at or above the top of both the next row's text box and its
      // label.
      Assert.True( size.Bottom <= Math.Min( position.Top, E<Control>( "mpSurfacePositionLabel" ).Top ) && position.Bottom <= Math.Min( angle.Top, E<Control>( "mpSurfaceAngleLabel" ).Top ) );
    }

    [Fact]
    public void TheFacetsPanelShowsAndItsParametersApplyAndCancel()
    {
      Open();
      Choose( DisplayType.Facets );
      Assert.True( P( "mpFacetsPanel" ).Visible );

      Show( DisplayMode.EditFacetsWithParameters );
      Assert.True( E<Control>( "mpFacetsDetailsExpando" ).Visible );
      Assert.True( E<Control>( "mpFacetsParametersExpando" ).Visible );
      TrackBar spikes = E<TrackBar>( "mpFacetsSpikeFilterTrackBar" );
      // The end of the range that differs from the current value is picked, so the assignment
      // always changes the value. For example, if the value equals `Maximum`, `Minimum` is used.
      int applied = spikes.Value == spikes.Maximum ? spikes.Minimum : spikes.Maximum;
      spikes.Value = applied;
      // This is the level that the window's parameters hold after the move. The session should
      // hold the same level once Apply is clicked.
      double level = mForm.GetFacetsParameters().GetSpikeFilterLevel();
      E<Button>( "mpFacetsApplyButton" ).PerformClick();
      mForm.Update();
      Assert.Equal( level, Parameter<double>( "Facets.SpikeFilterLevel" ) );

      // The midpoint, for example 5 for a range of 0 to 10, is not the end applied above. Cancel
      // must move the track bar back to the applied end.
      spikes.Value = ( spikes.Minimum + spikes.Maximum ) / 2;
      E<Button>( "mpFacetsCancelButton" ).PerformClick();
      mForm.Update();
      Assert.Equal( level, mForm.GetFacetsParameters().GetSpikeFilterLevel() );
      Assert.Equal( applied, spikes.Value );
    }

    // Clicks on the tree, one after the other (the recycle bin, again, then the entities): each
    // selects its node and shows its panel.
    [Fact]
    public void ClicksOnTheTreeSelectTheirNodesAndShowTheirPanels()
    {
      Open();
      TreeViewMS view = Field<TreeViewMS>( mForm.GetVxScanTreeView(), "mpSessionTreeView" );
      TreeNode bin = Nodes( view.Nodes ).OfType<VxScanTreeNode>().First( n => n.Type == DisplayType.RecycleBin );
      TreeNode entities = Nodes( view.Nodes ).OfType<VxScanTreeNode>().First( n => n.Type == DisplayType.Entities );
      Click( view, bin );
      // The second click lands on the node that is already selected.
      Click( view, bin );
      Click( view, entities );
      // The window must still be enabled after the three clicks, and the entities node must end up
      // as both the tree's selection and the display type.
      Assert.True( mForm.Enabled );
      Assert.Same( entities, view.GetCurrentSelectedNode() );
      Assert.Equal( DisplayType.Entities, mForm.GetSelectionManager().GetDisplayType() );
      Assert.True( P( "mpEntitiesPanel" ).Visible );
    }

    [Fact]
    public void TheEntitiesPanelShowsWithItsDetails()
    {
      Open();
      Choose( DisplayType.Entities );
      Assert.True( P( "mpEntitiesPanel" ).Visible );

      Show( DisplayMode.EditReferenceWithParameters );
      Assert.True( E<Control>( "mpEntitiesDetailsExpando" ).Visible );
      // For the new session, the details label's text begins with "0".
      Assert.StartsWith( "0", E<Control>( "mpEntitiesDetailsLabel" ).Text );
    }

    [Fact]
    public void TheTexturePanelShowsAndItsParametersApplyAndCancel()
    {
      Open();
      Choose( DisplayType.Texture );
      Assert.True( P( "mpTexturePanel" ).Visible );

      Show( DisplayMode.TextureWithParameters );
      Assert.True( E<Control>( "mpTextureParametersExpando" ).Visible );
      E<Control>( "mpTextureResolutionValueTextBox" ).Text = "2";
      E<Button>( "mpTextureApplyButton" ).PerformClick();
      mForm.Update();
      Assert.Equal( 2f, Parameter<float>( "Texture.Resolution" ) );

      E<Control>( "mpTextureResolutionValueTextBox" ).Text = "3";
      E<Button>( "mpTextureCancelButton" ).PerformClick();
      mForm.Update();
      Assert.Equal( 2f, mForm.GetTextureParameters().GetTextureResolution() );
      Assert.Equal( 2, double.Parse( E<Control>( "mpTextureResolutionValueTextBox" ).Text ) );
    }

    // Tracking is a licensed option of the tracker: without its licence, its models and sequences
    // are not offered.
    [Fact]
    public void TheTrackingPanelsAreNotOfferedWithoutTheTrackingLicence()
    {
      Open( "Tracker" );
      // The "[Tracker]" section creates the tracker, but without the tracking licence tracking is
      // not supported.
      Assert.True( mForm.GetConfigurationGuiForm().IsTrackerCreated() );
      Assert.False( mForm.GetConfigurationGuiForm().IsTrackingSupported() );
      TreeView view = Field<TreeView>( mForm.GetVxScanTreeView(), "mpSessionTreeView" );
      Assert.DoesNotContain( Nodes( view.Nodes ).OfType<VxScanTreeNode>(), n => n.Type == DisplayType.TrackingModels || n.Type == DisplayType.TrackingSequences );

      Show( DisplayMode.ScanWithParameters );
      // The tracking models display is forced through the selection manager, which checks that its
      // panel and expando stay hidden even when asked for.
      mForm.GetSelectionManager().SetDisplayType( DisplayType.TrackingModels );
      mForm.Update();
      Assert.False( P( "mpTrackingModelsPanel" ).Visible );
      Assert.False( E<Control>( "mpTrackingModelsDetailExpando" ).Visible );
    }

    [Fact]
    public void ThePhotogrammetryPanelShowsWhenPhotogrammetryStarts()
    {
      Open( "Photogrammetry" );
      ToolStripMenuItem photogrammetry = Field<ToolStripMenuItem>( mForm, "mpProjectPhotogrammetryToolStripMenuItem" );
      Assert.True( photogrammetry.Enabled && photogrammetry.Available );
      // The user answers OK to the warnings starting photogrammetry shows (its licence is not valid).
      List<string> messages = Answering( photogrammetry.PerformClick );
      // Only the program's own update passes run (no explicit one).
      Application.DoEvents();
      // `Assert.Single` checks that exactly one message box was answered and returns its text.
      Assert.StartsWith( "No valid photogrammetry licence", Assert.Single( messages ) );
      Assert.True( mForm.GetPhotogrammetryManagerGui().IsPhotogrammetryStarted() );
      Assert.True( P( "mpPhotogrammetryPanel" ).Visible );
      // The left side's panels show their controls.
      Assert.Contains( mForm.GetPhotogrammetryManagerGui().GetDetailsPhotogrammetryControl(), E<Control>( "mpPhotogrammetryDetailsExpando" ).Controls.Cast<Control>() );
      Assert.Contains( mForm.GetPhotogrammetryManagerGui().GetUserParametersControl(), E<Control>( "mpPhotogrammetryParametersExpando" ).Controls.Cast<Control>() );
      // Space (WM_KEYDOWN) starts the photo acquisition as the tool bar's button does, its licence checked first.
      object[] space = { Message.Create( mForm.Handle, 0x100, (IntPtr)Keys.Space, IntPtr.Zero ), Keys.Space };
      // `ProcessCmdKey` returns true when it handles the key, which shows that Space is taken as a
      // command. The licence warning it raises is answered and its text collected.
      messages = Answering( () => Assert.True( (bool)typeof( Form ).GetMethod( "ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( mForm, space ) ) );
      Assert.StartsWith( "No valid photogrammetry licence", Assert.Single( messages ) );

      Show( DisplayMode.Photogrammetry );
      Assert.True( E<Control>( "mpPhotogrammetryDetailsExpando" ).Visible );
      Assert.True( E<Control>( "mpPhotogrammetryParametersExpando" ).Visible );
    }

    [Fact]
    public void ProbesAddedFromTheProbingPanelWithTheEmulatorAreListed()
    {
      // The fixture's `Keep` put this registry value aside in the constructor, and `Dispose`
      // restores it.
      RegistryManager.Instance.ShowConfigureSystem.SetBool( true );
      Open( "Tracker" );
      Menu( mForm, "mpConfigureProbeEmulatorToolStripMenuItem" ).PerformClick();
      mForm.Update();
      VxRightSideControl probing = Field<VxRightSideControl>( mForm, "mpVxRightSideControl" );
      foreach( var (name, diameter) in new[] { ("Ruby 6", "6"), ("Steel 3", "3") } )
      {
        ToolStripMenuItem add = Field<ToolStripMenuItem>( probing, "mpAddProbeToolStripMenuItem" );
        Assert.True( add.Enabled );
        add.PerformClick();
        // The tips form is looked up after `PerformClick` returns, so it must still be open and
        // visible then. `Single` fails if there are none or several.
        TrackerGui.ProbesAndTipsForm tips = Application.OpenForms.OfType<TrackerGui.ProbesAndTipsForm>().Single( form => form.Visible );
        tips.Controls.Find( "mpTipNameTextBox", true )[0].Text = name;
        tips.Controls.Find( "mpTipDiameterTextBox", true )[0].Text = diameter;
        ( (Button)tips.Controls.Find( "mpOkButton", true )[0] ).PerformClick();
        mForm.Update();
      }
      // The second column shows the name, then the diameter with two decimals and "mm". For
      // example, "Ruby" with diameter "6" becomes "Ruby 6 - 6.00 mm".
      Assert.Equal( new object[] { "Ruby 6 - 6.00 mm", "Steel 3 - 3.00 mm" }, Field<DataGridView>( probing, "mpProbesDataGridView" ).Rows.Cast<DataGridViewRow>().Select( row => row.Cells[1].Value ) );
      Assert.True( mForm.GetTrackerManagerGui().IsProbeTipAlreadyExist( "Steel 3" ) );
    }

    // A session with a photogrammetry sensor, in photogrammetry mode from the Project menu.
    void OpenInPhotogrammetryMode()
    {
      Open( "Photogrammetry" );
      mForm.GetPhotogrammetryManagerGui().DisablePopUps(); // (the licence warning)
      Menu( mForm, "mpProjectPhotogrammetryToolStripMenuItem" ).PerformClick();
      Application.DoEvents();
    }

    [Fact]
    public void ThePhotogrammetryButtonsWorkInPhotogrammetryMode()
    {
      OpenInPhotogrammetryMode();
      Assert.Equal( ConfigurationGuiForm.GuiState.Photogrammetry, mForm.GetGuiState() );
      VxScanToolBar toolBar = Field<VxScanToolBar>( mForm, "mpVxScanToolBar" );
      Assert.True( Field<Control>( toolBar, "mpPhotogrammetryFinalizeButton" ).Enabled );
      Assert.True( Field<Control>( toolBar, "mpPhotogrammetryAcquisitionButton" ).Enabled );

      // The display mode button shows the photogrammetry views in turn.
      PhotogrammetryGui.PhotogrammetryControl views = mForm.GetPhotogrammetryManagerGui().GetPhotogrammetryControl();
      var shown = views.GetDisplayMode();
      Press( toolBar, "mpPhotogrammetryDisplayModeButton" );
      // One press of the display mode button must move the view away from the one captured before
      // it.
      Assert.NotEqual( shown, views.GetDisplayMode() );
    }

    [Fact]
    public void FinalizingPhotogrammetryWithNoPhotosShowsWhyItCouldNot()
    {
      OpenInPhotogrammetryMode();

      // No photos or scale bars: the minimum requirements are not met, and the user is told so.
      List<string> messages = Answering( () => Press( Field<VxScanToolBar>( mForm, "mpVxScanToolBar" ), "mpPhotogrammetryFinalizeButton" ) );
      Assert.StartsWith( "The model could not be finalized.", Assert.Single( messages ) );
      // A failed finalize leaves the window in photogrammetry mode.
      Assert.Equal( ConfigurationGuiForm.GuiState.Photogrammetry, mForm.GetGuiState() );
    }

    [Fact]
    public void TheRecycleBinPanelShowsWithItsDetails()
    {
      Open();
      Choose( DisplayType.RecycleBin );
      Assert.True( E<Control>( "mpRecycleBinDetailExpando" ).Visible );

      // The deleted facets panel is the host's facets editing display's (no menu of the window gives it).
      Show( DisplayMode.EditFacetsWithParameters );
      Assert.True( E<Control>( "mpDeletedFacetsExpando" ).Visible );
      // The new session has deleted nothing yet, so the deleted facets list is empty.
      Assert.Empty( E<ListView>( "mpDeletedFacetsListView" ).Items );
    }
  }
}
