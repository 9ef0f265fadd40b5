/*
 * Builds a photogrammetry session in memory: three 64 x 48 gray photos (poses), four targets, one
 * scale bar, one reference frame, and an observation of every target in every photo. It then
 * attaches the session to the GUI through a manager and starts it. Each test shows one of the
 * GUI's controls docked in a 900 x 700 form, pumps messages, and checks labels, grid cells and
 * combo items, or the session's native data (selection, config, reference frames, viewpoint).
 * Clicks go through the fixture's answering helper, which closes message boxes with OK and keeps
 * their texts in messages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Engine;
using PhotogrammetryGui;
using Viewer3d;
using Xunit;

namespace Program.Tests
{
  // A stand-in project of three photos, two coded and two uncoded targets that every photo sees, a
  // coded scale bar between the coded targets and one reference frame.
  public unsafe class PhotogrammetryGuiTests : IDisposable
  {
    /// <summary>
    /// A row-major 3 x 3 identity rotation, used for every pose and for the reference frame.
    /// </summary>
    static readonly float[] Identity = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
    readonly PhotogrammetrySessionState session = new PhotogrammetrySessionState();
    readonly PhotogrammetryManagerGui gui = new PhotogrammetryManagerGui();
    readonly Form form = new Form { ClientSize = new Size( 900, 700 ) };
    readonly List<string> messages = new List<string>();

    public PhotogrammetryGuiTests()
    {
      // A ramp of i cast to byte, which wraps every 256 values.
      byte[] gray = Enumerable.Range( 0, 64 * 48 ).Select( i => (byte)i ).ToArray();
      for( int id = 1; id <= 3; id++ )
        session.AddPose( id, gray, 64, 48, new float[] { 200 * id, 0, -600 }, Identity );
      // Coded targets 1 and 2 and uncoded targets 101 and 102, with their x, y, z positions.
      session.AddTarget( cpe.entity_type_t.T7, 1, 0, -300, 0 );
      session.AddTarget( cpe.entity_type_t.GB8, 2, 800, 0, 0 );
      session.AddTarget( cpe.entity_type_t.Uncoded, 101, 0, 300, 0 );
      session.AddTarget( cpe.entity_type_t.Uncoded, 102, 400, 300, 0 );
      // Scale bar 1 joins targets 1 and 2 with a length of 400.
      session.AddScaleBar( 1, 1, 2, 400.0, true );
      session.AddReferenceFrame( 1, new float[] { 0, 0, 0 }, Identity );
      for( int pose = 1; pose <= 3; pose++ )
        foreach( int target in new[] { 1, 2, 101, 102 } )
          session.AddObservation( pose, target, target % 100 * 10, 20 );

      gui.DisablePopUps();
      gui.AttachPhotogrammetryManager( PhotogrammetryManager.Create( session ) );
      gui.StartPhotogrammetry();
    }

    public void Dispose()
    {
      // The form goes first, taking with it the controls docked in it, before the GUI that
      // supplied them.
      form.Dispose();
      gui.Dispose();
    }

    /// <summary>
    /// Searches the whole control tree and returns the first match of type T; First throws if there
    /// is none.
    /// </summary>
    static T Get<T>( Control parent, string name ) where T : Control => (T)parent.Controls.Find( name, true ).First( c => c is T );

    /// <summary>
    /// Docks the control over the form and pumps for 100 ms, so handles, layout and initial filling
    /// are done before the test reads anything.
    /// </summary>
    T Show<T>( T control ) where T : Control
    {
      control.Dock = DockStyle.Fill;
      form.Controls.Add( control );
      form.Show();
      Pump( 100 );
      return control;
    }

    /// <summary>
    /// Busy-pumps for a fixed time, whether or not anything is pending.
    /// </summary>
    static void Pump( int milliseconds )
    {
      DateTime end = DateTime.Now.AddMilliseconds( milliseconds );
      while( DateTime.Now < end )
        Application.DoEvents();
    }

    /// <summary>
    /// Returns once done holds or after 10 s; it never fails by itself, and the asserts that follow
    /// decide.
    /// </summary>
    static void PumpUntil( Func<bool> done )
    {
      DateTime end = DateTime.Now.AddSeconds( 10 );
      while( !done() && DateTime.Now < end )
        Application.DoEvents();
    }

    // Clicks the button, answering OK to every message box it opens and keeping their texts.
    void Click( Button button ) => messages.AddRange( IxviMexFixture.Answering( button.PerformClick ) );

    [Fact]
    public void TheControlListsThePhotosAndFeaturesWithTheirCounts()
    {
      // The counts are filled in at start, before any control has been shown.
      DetailsPhotogrammetryControl details = gui.GetDetailsPhotogrammetryControl();
      Assert.Equal( "Image count: 3", Get<Label>( details, "mpPoseCountLabel" ).Text );
      Assert.Equal( "Coded feature count: 2", Get<Label>( details, "mpCodedFeatureCountLabel" ).Text );
      Assert.Equal( "Uncoded feature count: 2", Get<Label>( details, "mpUncodedFeatureCountLabel" ).Text );

      DataGridView table = Get<DataGridView>( Show( gui.GetPhotogrammetryControl() ), "mpFeatureDataGridView" );
      // four targets and the scale bar (by deviation norm, then id), each target seen by the three photos
      Assert.Equal( 5, table.RowCount );
      // Column 1 holds the id. The two 1s are scale bar 1 and target 1.
      Assert.Equal( new object[] { 1, 1, 2, 101, 102 }, Enumerable.Range( 0, 5 ).Select( r => table.Rows[r].Cells[1].Value ) );
      // Column 10 holds how many photos see the feature: all three here.
      Assert.Equal( 3, table.Rows[0].Cells[10].Value );
    }

    [Fact]
    public void ChoosingAFeatureInTheTableSelectsItAndTheDetailsShowIt()
    {
      DataGridView table = Get<DataGridView>( Show( gui.GetPhotogrammetryControl() ), "mpFeatureDataGridView" );
      table.ClearSelection();
      // Row 3 is target 101, going by the order asserted in the test above.
      table.Rows[3].Selected = true;
      Pump( 50 );

      // The selection holds native pointers, cast here back to entities.
      Assert.Equal( 1, session.Selection.Count );
      Assert.Equal( 101, ( (cpe.entity_t*)session.Selection[0] )->id );
      Assert.Equal( "Selected feature: 101", Get<Label>( gui.GetDetailsPhotogrammetryControl(), "mpSelectedFeatureLabel" ).Text );
    }

    [Fact]
    public void TheTablesMenuDeactivatesAnActiveFeatureAndRestoresADeactivatedOne()
    {
      DataGridView table = Get<DataGridView>( Show( gui.GetPhotogrammetryControl() ), "mpFeatureDataGridView" );
      ToolStripItemCollection items = table.ContextMenuStrip.Items;
      // A right mouse-down raised directly on the grid; as the asserts show, the menu items'
      // enabled states follow the selected feature afterwards.
      Action rightClick = () => typeof( Control ).GetMethod( "OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance )
        .Invoke( table, new object[] { new MouseEventArgs( MouseButtons.Right, 1, 5, 5, 0 ) } );
      table.ClearSelection();
      table.Rows[3].Selected = true;
      Pump( 50 );
      // The pointer is kept so the deactivation flag can be read after each menu click.
      var target = (cpe.entity_t*)session.Selection[0];

      rightClick();
      Assert.Equal( new[] { true, false }, new[] { items[0].Enabled, items[1].Enabled } ); // Delete Feature, Restore Feature
      items[0].PerformClick();
      Assert.NotEqual( 0, target->is_deactivated );

      rightClick();
      Assert.Equal( new[] { false, true }, new[] { items[0].Enabled, items[1].Enabled } );
      items[1].PerformClick();
      Assert.Equal( 0, target->is_deactivated );
    }

    [Fact]
    public void TheScaleBarGridEditsABarsLengthAndApplyHandsItToTheProject()
    {
      UserParametersPhotogrammetryControl parameters = Show( gui.GetUserParametersControl() );
      DataGridView grid = Get<DataGridView>( parameters, "mpScalebarDataGridView" );
      Button apply = Get<Button>( parameters, "mpApplyButton" );
      // The cells are the enabled flag, the name, the two feature ids and the length, all taken
      // from AddScaleBar above.
      Assert.Equal( new object[] { true, "Bar 1", 1, 2, 400.0 }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select( c => c.Value ) );
      Assert.False( apply.Enabled );

      // Editing a cell only enables Apply; the project keeps 400 until Apply is clicked.
      grid.Rows[0].Cells[4].Value = "412.5";
      Assert.True( apply.Enabled );
      Assert.Equal( 400.0, session.Glue->config.scale_bar_length[0] );

      Click( apply );
      Assert.Equal( 412.5, session.Glue->config.scale_bar_length[0] );
      Assert.False( apply.Enabled );
      // No message box opened during Apply.
      Assert.Empty( messages );
    }

    [Fact]
    public void AnUnfinishedScaleBarIsRefusedAtApply()
    {
      UserParametersPhotogrammetryControl parameters = Show( gui.GetUserParametersControl() );
      DataGridView grid = Get<DataGridView>( parameters, "mpScalebarDataGridView" );
      // a new bar: named, but with no features and no length
      grid.Rows.Add();
      grid.Rows[1].Cells[1].Value = "Bar 2";
      // The pump lets the grid's edit events settle before Apply reads the new row.
      Pump( 50 );
      Click( Get<Button>( parameters, "mpApplyButton" ) );

      Assert.Equal( new[] { "You have an invalid scale bar" }, messages );
      // The refused bar is not added: the count is still the single bar from setup.
      Assert.Equal( 1, session.Glue->config.scale_bar_count );
    }

    [Fact]
    public void TheReferenceFrameComboSwitchesFramesAfterConfirmation()
    {
      UserParametersPhotogrammetryControl parameters = Show( gui.GetUserParametersControl() );
      ComboBox combo = Get<ComboBox>( parameters, "mpReferenceFrameComboBox" );
      Assert.Equal( new[] { "Photogrammetry frame", "Reference frame 1", "New reference frame..." }, combo.Items.Cast<string>() );
      Assert.Equal( 0, combo.SelectedIndex );

      // Choosing a frame changes nothing on its own; Apply and the answered question carry it out.
      combo.SelectedIndex = 1;
      Click( Get<Button>( parameters, "mpApplyButton" ) );

      // a frame other than the photogrammetry's own resets the project: the user is asked first
      Assert.Single( messages );
      // The one question was answered OK, so the switch to frame 1 went through.
      Assert.Equal( 1, session.Glue->config.reference_frame_selected );
      Assert.Equal( 1, combo.SelectedIndex );
    }

    [Fact]
    public void TheLastComboItemMakesAFrameFromThreeSelectedTargets()
    {
      UserParametersPhotogrammetryControl parameters = Show( gui.GetUserParametersControl() );
      ComboBox combo = Get<ComboBox>( parameters, "mpReferenceFrameComboBox" );
      // The order 101, 102, 1 puts the origin at (0, 300, 0) and x toward (400, 300, 0). Target 1,
      // at (0, -600, 0) from the origin, then gives a y axis of (0, -1, 0) and therefore a z axis
      // of (0, 0, -1).
      NativeMethods.SelectEntities( session.SelectionHandle, new[] { 101, 102, 1 }.Select( id => (IntPtr)session.FindEntity( id ) ).ToList() );

      // Choosing the last item builds the frame at once, with no Apply. The new frame's label
      // takes the slot before that item, and the combo goes back to index 0.
      combo.SelectedIndex = combo.Items.Count - 1;

      Assert.Equal( new[] { 1, 2 }, session.ReferenceFrames.Select( f => f.Id ) );
      // origin at the first, x towards the second, the third in the xy plane
      Assert.Equal( new float[] { 0, 300, 0 }, session.ReferenceFrames[1].Origin );
      Assert.Equal( new[] { 1, 0, 0, 0, -1, 0, 0, 0, -1 }, session.ReferenceFrames[1].Axes.Select( a => (int)Math.Round( a ) ) );
      Assert.Equal( "Reference frame 2", combo.Items[2] );
      Assert.Equal( 0, combo.SelectedIndex );
    }

    [Fact]
    public void ThePhotoBrowserShowsThePhotosWithTheirThumbnails()
    {
      ListView photos = Get<ListView>( Show( gui.GetPhotogrammetryControl() ), "mpImageListView" );
      Assert.Equal( new[] { "1", "2", "3" }, photos.Items.Cast<ListViewItem>().Select( i => i.Name ) );

      // Thumbnails arrive after the items, so the test waits up to 10 s for all three.
      PumpUntil( () => photos.LargeImageList.Images.Count == 3 );
      // 120 x 90 keeps the 4:3 shape of the 64 x 48 photos.
      Assert.Equal( new Size( 120, 90 ), photos.LargeImageList.ImageSize );
      Assert.Equal( new[] { "1", "2", "3" }, photos.LargeImageList.Images.Keys.Cast<string>().OrderBy( k => k ) );

      // choosing a photo selects its pose in the project
      photos.Items[1].Selected = true;
      Pump( 50 );
      // Items[1] is the item named "2", so pose 2 is selected.
      Assert.Equal( 2, session.SelectedPose->mId );
    }

    [Fact]
    public void TheViewerDrawsTheTargetsAndCameraPoses()
    {
      // the 3D view shown, whatever display mode an earlier test left in the registry
      gui.GetPhotogrammetryControl().SetDisplayMode( PhotogrammetryControl.PhotogrammetryDisplayMode.Viewer3d );
      Viewer3dPhotogrammetry viewer = Get<Viewer3dPhotogrammetry>( Show( gui.GetPhotogrammetryControl() ), "Viewer3dPhotogrammetry" );
      // the view fits only once its first paint has made the painter
      Viewer3dControl view = viewer.Controls.OfType<Viewer3dControl>().Single();
      PumpUntil( () => view.MaximumTextureSize != -1 );
      // The targets span x 0–800, y -300–300 and z 0, and the cameras span x 200–600 at z -600.
      // The box centre is therefore (400, 0, -300).
      viewer.RefreshViewer3d( true );
      Pump( 100 );
      // the view is centred on what the draw commands hold: the box of four targets and three camera centres
      Assert.Equal( new[] { 400.0, 0, -300 }, Target( viewer ) );

      // hiding the coded targets leaves the uncoded ones and the cameras
      ( (ToolStripMenuItem)typeof( Viewer3dPhotogrammetry ).GetField( "mpShowCodedFeatureToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( viewer ) ).PerformClick();
      viewer.RefreshViewer3d( true );
      Pump( 100 );
      // Left are the uncoded targets at y 300 and the cameras at y 0, spanning x 0–600 and z
      // -600–0, which puts the centre at (300, 150, -300).
      Assert.Equal( new[] { 300.0, 150, -300 }, Target( viewer ) );
    }

    /// <summary>
    /// Elements 3, 7 and 11 are the translation column of a row-major 4 x 4 matrix: the point the
    /// view is centred on.
    /// </summary>
    static double[] Target( Viewer3dPhotogrammetry viewer )
    {
      Pose3d* pose;
      viewer.GetViewpointManager().GetViewpointPose( &pose );
      return new[] { pose->mMatrix[3], pose->mMatrix[7], pose->mMatrix[11] };
    }
  }
}
