/*
 * Builds one tracking sequence of three models and twenty times, then drives the tracking table,
 * graph panes, zoom bar, position panel, naming helpers and time formatters with it, and checks
 * what they show. The constructor fills the sequence, and AddTime appends one time together with
 * the poses for that time. Tests that call AddTime( 20 ) rely on 20 % 5 being 0, so model 2 is
 * detected at that last time. Field and Call use reflection to reach non-public members by name.
 * Show docks each control into the one form, and Dispose closes that form after every test.
 */
using System;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TrackingGui;
using UtilitiesGui;
using Xunit;

namespace Program.Tests
{
  // A stand-in sequence of three models over 20 times, 100 ms apart: model 1 has no pose at times
  // 5 to 8, model 2 is not detected at times 4, 9, 14, 19. The selected time is 700 ms.
  public unsafe class TrackingGuiTests : IDisposable
  {
    /// <summary>
    /// Every helper and test reads and changes this single sequence, so an AddTime inside a test
    /// changes what the next UpdateObjectData or Update call sees.
    /// </summary>
    readonly TrackingSequence* sequence = TrackingSequence.New( "Sequence 1" );
    readonly Form form = new Form { Width = 900, Height = 700 };

    /// <summary>
    /// Models are added before any time, and AddTime then uses their insertion indices 0 to 2. The
    /// selected time of 700 ms is row 7, which the first table test reads back.
    /// </summary>
    public TrackingGuiTests()
    {
      for( int m = 0; m < 3; m++ )
        sequence->AddModel( TrackingModel.New( "Model " + m ), ModelInformation.New( ModelInformation.AxisType.Type.All, ModelInformation.AxisType.Type.None ) );
      for( int t = 0; t < 20; t++ )
        AddTime( t );
      sequence->SetSelectedTime( 700 );
    }

    public void Dispose() => form.Close();

    void AddTime( int t )
    {
      // Time t is stored as 100 * t milliseconds, so t = 19 gives 1900 ms, the end of every
      // visible range checked below.
      int index = sequence->AddTime( (uint)(100 * t) );
      // Model 1 gets no SetModelPose call at all for t 5 to 8. Model 2 gets its pose at every
      // time, but the last argument is false when t % 5 == 4. The pose values are X(m, t), 2t, -t,
      // 10m, t and 0, so at t = 3 model 1 has 103, 6, -3, 10, 3, 0.
      for( int m = 0; m < 3; m++ )
        if( m != 1 || t < 5 || t > 8 )
          sequence->SetModelPose( m, index, X( m, t ), 2 * t, -t, 10 * m, t, 0, m != 2 || t % 5 != 4 );
    }

    /// <summary>
    /// Makes every model's X distinct, for example X( 2, 4 ) = 204.
    /// </summary>
    static float X( int m, int t ) => 100 * m + t;
    /// <summary>
    /// Formats a millimeter value the way the controls do, with the current length unit and its
    /// small format, so the expected strings follow whatever unit is set.
    /// </summary>
    static string Mm( double v ) => UnitsManager.MillimeterToLengthUnit( v ).ToString( UnitsManager.LengthUnitSmallFormat() );
    /// <summary>
    /// A misspelled or renamed field makes GetField return null, and the test then fails with a
    /// NullReferenceException rather than an assertion.
    /// </summary>
    static object Field( object o, string name ) => o.GetType().GetField( name, BindingFlags.NonPublic | BindingFlags.Instance ).GetValue( o );
    /// <summary>
    /// MethodInfo.Invoke wraps anything the called method throws in a TargetInvocationException.
    /// </summary>
    static object Call( object o, string name, params object[] args ) => o.GetType().GetMethod( name, BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( o, args );

    /// <summary>
    /// Application.DoEvents processes the pending window messages after Show, so handles and layout
    /// exist before the test reads the control.
    /// </summary>
    T Show<T>( T control ) where T : Control
    {
      control.Dock = DockStyle.Fill;
      form.Controls.Add( control );
      form.Show();
      Application.DoEvents();
      return control;
    }

    /// <summary>
    /// Spins on DoEvents without sleeping for the given time, which lets updates posted to the
    /// message queue reach the labels.
    /// </summary>
    static void Pump( int milliseconds )
    {
      DateTime end = DateTime.Now.AddMilliseconds( milliseconds );
      while( DateTime.Now < end )
        Application.DoEvents();
    }

    /// <summary>
    /// Each model is added under its own index, with the rotation flag passed through. A single
    /// UpdateObjectData afterwards reads all twenty times.
    /// </summary>
    TrackingTableControl Table( bool rotation )
    {
      TrackingTableControl table = Show( new TrackingTableControl() );
      for( int m = 0; m < 3; m++ )
        table.AddNewObject( "Model " + m, m, false, rotation, sequence );
      table.UpdateObjectData( sequence );
      return table;
    }

    /// <summary>
    /// Assumes the grid is the table's first child control.
    /// </summary>
    static DataGridView Grid( TrackingTableControl table ) => (DataGridView)table.Controls[0];

    [Fact]
    public void TableListsEveryTimeWithEachModelsPoseAndSelectsTheSequencesTime()
    {
      TrackingTableControl table = Table( true );
      DataGridView grid = Grid( table );

      // One time column plus six columns per model, X Y Z RX RY RZ, for three models: 19.
      Assert.Equal( 1 + 3 * 6, grid.Columns.Count );
      Assert.Equal( 20, grid.Rows.Count );
      // Row 3 holds 300 ms, written as seconds with two decimals.
      Assert.Equal( "0.30s", grid.Rows[3].Cells[0].Value );
      // Model 1's columns are 7 to 12, so column 7 is its X (103), column 9 its third value (-3)
      // and column 10 its first rotation value (10 * 1).
      Assert.Equal( Mm( X( 1, 3 ) ), grid.Rows[3].Cells[7].Value );
      Assert.Equal( Mm( -3 ), grid.Rows[3].Cells[9].Value );
      Assert.Equal( "10.00", grid.Rows[3].Cells[10].Value );
      // Row 6 falls in model 1's gap at times 5 to 8, so the cell stays empty.
      Assert.Null( grid.Rows[6].Cells[7].Value );
      // SelectedTime is a row index here: the sequence's 700 ms maps to row 7.
      Assert.Equal( 7, table.SelectedTime );
      // rotation columns start hidden
      Assert.Equal( 10, grid.Columns.Cast<DataGridViewColumn>().Count( c => c.Visible ) );
    }

    [Fact]
    public void TableAddsOnlyNewTimesAndReadsAllAgainAfterInvalidateLastTime()
    {
      TrackingTableControl table = Table( false );
      DataGridView grid = Grid( table );
      AddTime( 20 );
      table.UpdateObjectData( sequence );
      // Only the new time is appended: row 20 is 2000 ms.
      Assert.Equal( 21, grid.Rows.Count );
      Assert.Equal( "2.00s", grid.Rows[20].Cells[0].Value );

      // After InvalidateLastTime all times are read again, yet the row count stays 21, so reading
      // again adds no duplicate rows.
      table.InvalidateLastTime();
      table.UpdateObjectData( sequence );
      Assert.Equal( 21, grid.Rows.Count );
    }

    [Fact]
    public void TableReportsTheTimeOfARowTheUserSelects()
    {
      TrackingTableControl table = Table( false );
      uint selected = 0;
      table.SelectedTimeChange += t => selected = t;
      // Setting SelectedTime in code does not raise SelectedTimeChange, so selected is still 0.
      table.SelectedTime = 3;
      Assert.Equal( 0u, selected );

      // Only a selection made in the grid raises the event, and it reports milliseconds rather
      // than the row: row 12 gives 1200.
      Grid( table ).ClearSelection();
      Grid( table ).Rows[12].Selected = true;
      Assert.Equal( 1200u, selected );
    }

    [Fact]
    public void TableObjectAddedWithAnIndexGoesThereWithItsRotationColumns()
    {
      TrackingTableControl table = Table( false );
      // Passing index 0 puts the new object before the others. It has rotation columns, so there
      // are 1 + 6 + 3 × 3 = 16 columns, and Model 0 moves from column 1 to column 7.
      table.AddNewObject( "Model 2 again", 2, true, true, 0, sequence );
      DataGridView grid = Grid( table );

      Assert.Equal( 1 + 6 + 3 * 3, grid.Columns.Count );
      Assert.StartsWith( "Model 2 again X", grid.Columns[1].HeaderText );
      Assert.StartsWith( "Model 2 again RX", grid.Columns[4].HeaderText );
      Assert.StartsWith( "Model 0 X", grid.Columns[7].HeaderText );
      // The inserted column reads model index 2, so row 4 shows X( 2, 4 ) = 204 even though model
      // 2 is not detected at time 4.
      Assert.Equal( Mm( X( 2, 4 ) ), grid.Rows[4].Cells[1].Value );
      Assert.Equal( Mm( X( 0, 4 ) ), grid.Rows[4].Cells[7].Value );
    }

    [Fact]
    public void ObjectsMenuShowsAndHidesTheColumnsOfTheObjectClicked()
    {
      TrackingTableControl table = Table( true );
      DataGridView grid = Grid( table );
      // Simulates a right click on column 8, row 2. With rotation on, column 8 is Model 1's Y, so
      // the menu is built for Model 1.
      Call( table, "mpDataGridView_CellMouseDown", grid, new DataGridViewCellMouseEventArgs( 8, 2, 0, 0, new MouseEventArgs( MouseButtons.Right, 1, 0, 0, 0 ) ) );
      ContextMenuStrip menu = grid.Columns[8].ContextMenuStrip;
      // Looks only one level down, in each top item's drop-down. Single throws unless exactly one
      // item has that name.
      ToolStripMenuItem Item( string name ) => menu.Items.OfType<ToolStripMenuItem>().SelectMany( i => i.DropDownItems.OfType<ToolStripMenuItem>() ).Single( i => i.Name == name );

      // Shows Model 1's RX column and hides its Y column, leaving the other models as they were.
      Item( "mpRXToolStripMenuItem" ).PerformClick();
      Item( "mpYToolStripMenuItem" ).PerformClick();

      // Skips the time column. The third word of each header is its axis, because headers read
      // "Model n AXIS…".
      string[] shown = grid.Columns.Cast<DataGridViewColumn>().Skip( 1 ).Where( c => c.Visible ).Select( c => c.HeaderText.Split( ' ' )[2] ).ToArray();
      Assert.Equal( new[] { "X", "Y", "Z", "X", "Z", "RX", "X", "Y", "Z" }, shown );
    }

    [Fact]
    public void ObjectsMenuTurnsOffTheGroupsOfAZeroAxisType()
    {
      // A feature update with 0 turns translation off. Of the two model updates that follow, the
      // last one, with None for both axis types, decides both flags.
      TrackingObjectsMenu menu = new TrackingObjectsMenu( Table( true ), true, true );
      menu.UpdateMenuWithFeatureInformation( true, 0 );
      Assert.False( menu.ShowTranslation );
      menu.UpdateMenuWithModelInformation( ModelInformation.New( ModelInformation.AxisType.Type.All, ModelInformation.AxisType.Type.All ) );
      menu.UpdateMenuWithModelInformation( ModelInformation.New( ModelInformation.AxisType.Type.None, ModelInformation.AxisType.Type.None ) );
      Assert.False( menu.ShowTranslation );
      Assert.False( menu.ShowRotation );
    }

    /// <summary>
    /// Only model 2 gets true for the fourth argument.
    /// </summary>
    TrackingGuiControl Graph()
    {
      TrackingGuiControl graph = Show( new TrackingGuiControl() );
      for( int m = 0; m < 3; m++ )
        graph.AddNewObject( "Model " + m, sequence, m, m == 2, false );
      graph.UpdateObjectData( sequence );
      return graph;
    }

    [Fact]
    public void GraphPanePlotsEachModelOverTheSequenceTime()
    {
      TrackingGuiControl graph = Graph();
      // Searches only the direct children of mpGraphPanel and orders the panes by Top to get their
      // order on screen.
      TrackingObjectPane[] panes = graph.Controls.Find( "mpGraphPanel", false )[0].Controls.OfType<TrackingObjectPane>().OrderBy( p => p.Top ).ToArray();
      Assert.Equal( new[] { "Model 0", "Model 1", "Model 2" }, panes.Select( p => p.ObjectName ) );

      TrackingPane model1 = (TrackingPane)Field( panes[1], "mpTranslationXYZGraphics" );
      // The horizontal range runs from the first to the last time, 0 to 1900 ms.
      Assert.Equal( new[] { 0f, 1900f }, model1.HVisibleRange );
      Assert.Equal( 700u, model1.SelectedTime );
      // the 16 poses, time against X, in two pieces around the missing ones
      GraphicsPath x = (GraphicsPath)Field( model1, "mpTXPath" );
      // Model 1 has poses at 16 of the 20 times. The path's X values are times in ms and its Y
      // values are X( 1, t ) = 100 + t. Distinct removes repeated points, and two Start points
      // mean the line is broken into two figures around times 5 to 8.
      int[] times = Enumerable.Range( 0, 20 ).Where( t => t < 5 || t > 8 ).ToArray();
      Assert.Equal( times.Select( t => 100f * t ), x.PathPoints.Select( p => p.X ).Distinct() );
      Assert.Equal( times.Select( t => X( 1, t ) ), x.PathPoints.Select( p => p.Y ).Distinct() );
      Assert.Equal( 2, x.PathTypes.Count( type => type == (byte)PathPointType.Start ) );
    }

    [Fact]
    public void GraphPaneMenuSplitsTheTranslationIntoOneGraphPerAxis()
    {
      TrackingGuiControl graph = Graph();
      TrackingObjectPane pane = graph.Controls.Find( "mpGraphPanel", false )[0].Controls.OfType<TrackingObjectPane>().Single( p => p.ObjectName == "Model 0" );
      // The field is looked up under its name exactly as spelled.
      ToolStripMenuItem group = (ToolStripMenuItem)Field( pane, "mpGroupTransaltionGraphicToolStripMenuItem" );
      group.PerformClick();

      // After the split the pane holds one graph per axis, three in all.
      Assert.Equal( 3, pane.GraphCount );
      TrackingPane y = (TrackingPane)Field( pane, "mpTranslationYGraphics" );
      Assert.True( y.Visible );
      // The Y graph draws only its TY path: it is empty for X and holds 2t for all 20 times of
      // model 0.
      Assert.Equal( 0, ( (GraphicsPath)Field( y, "mpTXPath" ) ).PointCount );
      Assert.Equal( Enumerable.Range( 0, 20 ).Select( t => 2f * t ), ( (GraphicsPath)Field( y, "mpTYPath" ) ).PathPoints.Select( p => p.Y ).Distinct() );
    }

    [Fact]
    public void ZoomScrollBarZoomsAndScrollsTheTimeAxis()
    {
      TrackingGuiControl graph = Graph();
      // Searches all descendants, because the zoom bar and the axis pane are nested inside other
      // controls.
      HZoomScrollBar zoom = (HZoomScrollBar)graph.Controls.Find( "mpZoomScrollBar", true )[0];
      TrackingPane axis = (TrackingPane)graph.Controls.Find( "mpHValueTrackingPane", true )[0];
      // The zoom bar starts showing its whole range, 0 to 100.
      Assert.Equal( new[] { 0, 100 }, zoom.ValueRange );

      // 150 notches of -120 at the bar's middle narrow the range from the left and leave the right
      // end at 100.
      for( int i = 0; i < 150; i++ )
        Call( zoom, "OnMouseWheel", new MouseEventArgs( MouseButtons.None, 0, zoom.Width / 2, 5, -120 ) );
      int[] zoomed = (int[])zoom.ValueRange.Clone();
      Assert.True( zoomed[0] > 0 && zoomed[1] == 100 );
      // 1900 ms over 100 units is 19 ms per unit, so a left end of 40 would start the axis at 760
      // ms.
      Assert.Equal( new[] { zoomed[0] * 19f, 1900f }, axis.HVisibleRange );

      // PageUp moves the window 10 units to the left: the right end goes from 100 to 90, which is
      // 90 × 19 = 1710 ms.
      Call( zoom, "ProcessDialogKey", Keys.PageUp );
      Assert.Equal( new[] { zoomed[0] - 10, 90 }, zoom.ValueRange );
      Assert.Equal( new[] { ( zoomed[0] - 10 ) * 19f, 1710f }, axis.HVisibleRange );
    }

    [Fact]
    public void ModelsPositionControlShowsTheLastPoseOfEachModel()
    {
      // Update is followed by 400 ms of message pumping before the labels are read.
      ModelsPositionControl control = Show( new ModelsPositionControl() );
      control.Update( sequence );
      Pump( 400 );

      // the last time is 1900 ms: model 2 is not detected there
      PositionControl[] positions = control.Controls.OfType<PositionControl>().OrderBy( p => p.Top ).ToArray();
      Assert.Equal( 3, positions.Length );
      // Ordered by Top, positions[1] is model 1, whose pose at t = 19 has X 119 and Y 38.
      Assert.Equal( Mm( X( 1, 19 ) ), ( (Label)Field( positions[1], "mpXValueLabel" ) ).Text );
      Assert.Equal( Mm( 38 ), ( (Label)Field( positions[1], "mpYValueLabel" ) ).Text );
      Assert.Equal( "-", ( (Label)Field( positions[2], "mpXValueLabel" ) ).Text );

      // Model 2 is detected at time 20, so its label changes from "-" to X( 2, 20 ) = 220.
      AddTime( 20 );
      control.Update( sequence );
      Pump( 400 );
      Assert.Equal( Mm( X( 2, 20 ) ), ( (Label)Field( positions[2], "mpXValueLabel" ) ).Text );
    }

    [Fact]
    public void AnUnnamedModelOrSequenceGetsTheFirstNameNoOtherHas()
    {
      // The scan holds "Model 1", an unnamed model, "Sequence 2" and this test's "Sequence 1".
      Scan* scan = Scan.Create( new Scan.State() );
      TrackingModel* unnamed = TrackingModel.New( "" );
      Scan.AddTrackingModel( scan, TrackingModel.New( "Model 1" ) );
      Scan.AddTrackingModel( scan, unnamed );
      Scan.AddTrackingSequence( scan, TrackingSequence.New( "Sequence 2" ) );
      Scan.AddTrackingSequence( scan, sequence );

      // Asking for the unnamed model's name also stores "Model 2" in the model itself, which the
      // next assert reads.
      Assert.Equal( "Model 2", TrackingUtilities.GetTrackingModelName( 1u, scan ) );
      Assert.Equal( "Model 2", unnamed->GetName() );
      // Renaming "Sequence 1" to empty gives back "Sequence 1", because its own current name is
      // not counted as taken.
      TrackingUtilities.RenameTrackingSequence( 1u, "", scan );
      Assert.Equal( "Sequence 1", TrackingUtilities.GetTrackingSequenceName( 1u, scan ) );
      TrackingUtilities.RenameTrackingSequence( 0u, "", scan );
      // its own name is not taken by another
      Assert.Equal( "Sequence 2", TrackingUtilities.GetTrackingSequenceName( 0u, scan ) );
    }

    [Fact]
    public void TimesAreWrittenInTheUnitsOfTheirRange()
    {
      // With a range over an hour, 5430000 ms (1 h 30 min 30 s) is shown as hours and minutes
      // only.
      Assert.Equal( "1h 30min", TrackingUtilities.TimeValueToStringSmallFormat( 5430000, 3600001 ) );
      // With a range of exactly an hour, minutes and whole seconds are shown: 65.5 s becomes "1min
      // 5s".
      Assert.Equal( "1min 5s", TrackingUtilities.TimeValueToStringSmallFormat( 65500, 3600000 ) );
      // With a range of a minute, seconds are shown with two decimals: 1234 ms becomes 1.23s.
      Assert.Equal( "1.23s", TrackingUtilities.TimeValueToStringSmallFormat( 1234, 60000 ) );
      // The large format keeps minutes and two-decimal seconds together, and 500 ms has no minute
      // part.
      Assert.Equal( "1min5.50s", TrackingUtilities.TimeValueToStringLargeFormat( 65500 ) );
      Assert.Equal( "0.50s", TrackingUtilities.TimeValueToStringLargeFormat( 500 ) );
    }
  }
}
