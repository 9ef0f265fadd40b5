using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ConfigurationGui;
using Engine;
using IxviMex;
using UtilitiesGui;
using Xunit;
using SelectionMode = IxviMex.SelectionMode;

namespace Program.Tests
{
  public unsafe class IxviMexFacetsTests : IxviMexFixture
  {
    // The installation holds the shipped template; the licence text is agreed to on its form.
    public IxviMexFacetsTests()
    {
      // The installation's scanner decimates triangles.
      List<string> template = File.ReadAllLines( ShippedTemplate ).ToList();
      int supports = template.FindIndex( line => line.StartsWith( "Supports=" ) );
      template[supports] += ",DecimateTriangle";
      File.WriteAllLines( InstalledTemplate, template );
      Licence.AgreeWhenAsked();
    }

    static string Facet( params float[] corners ) => "Facet=" + string.Join( " ", corners );

    // A session whose scan holds a 3 x 3 grid of squares (two facets each) without its middle one,
    // and one facet apart.
    VxScanForm OpenSessionWithFacets()
    {
      List<string> lines = File.ReadAllLines( InstalledTemplate ).ToList();
      lines.AddRange( new[] { "[Session]", "CurrentScan=0", "Scan=Part" } );
      for( int i = 0; i < 3; i++ )
        for( int j = 0; j < 3; j++ )
          if( i != 1 || j != 1 )
          {
            float x = 10 * i, y = 10 * j;
            lines.Add( Facet( x, y, 0, x + 10, y, 0, x + 10, y + 10, 0 ) );
            lines.Add( Facet( x, y, 0, x + 10, y + 10, 0, x, y + 10, 0 ) );
          }
      lines.Add( Facet( 100, 100, 0, 110, 100, 0, 100, 110, 0 ) );
      string file = Path.Combine( mInstallation, "facets.csf" );
      File.WriteAllLines( file, lines );
      mForm = new VxScanForm( file, false );
      Application.DoEvents();
      Click( "mpViewFacetsToolStripMenuItem" );
      return mForm;
    }

    ScanSection.State Section => Native.Of<ScanSection.State>( Scan.Of( mForm.GetConfigurationGuiForm().GetScan() ).mpSection );

    ToolStripMenuItem Menu( string name ) => Field<ToolStripMenuItem>( mForm, name );

    // A menu item as the user picks it: the update pass runs before and after.
    void Click( string name ) => Pick( Menu( name ) );

    void Pick( ToolStripMenuItem item )
    {
      mForm.Update();
      Assert.True( item.Enabled && item.Available, item.Name );
      item.PerformClick();
      mForm.Update();
    }

    // A tool bar button pressed, the update pass following.
    void Press( string name )
    {
      Press( Field<VxScanToolBar>( mForm, "mpVxScanToolBar" ), name );
      mForm.Update();
    }

    // The toolbar's facets edit button (it performs the edition mode chosen).
    void PerformEditAction() => Press( "mpFacetsEditModeButton" );

    // The Protect toggle of the facets parameters, clicked while it shows enabled.
    void Protect( CheckBox protect, bool on )
    {
      mForm.Update();
      Assert.True( protect.Enabled && protect.Visible );
      protect.Checked = on;
      mForm.Update();
    }

    // A facets parameter moved on its track bar, then the parameters applied.
    void ApplyFacetsParameter( string trackBarName, int value )
    {
      VxScanExpando expando = mForm.GetVxScanExpando();
      TrackBar trackBar = Field<TrackBar>( expando, trackBarName );
      Assert.True( trackBar.Enabled && trackBar.Visible );
      trackBar.Value = value;
      typeof( TrackBar ).GetMethod( "OnScroll", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( trackBar, new object[] { EventArgs.Empty } );
      mForm.Update();
      Field<Button>( expando, "mpFacetsApplyButton" ).PerformClick();
      mForm.Update();
    }

    [Fact]
    public void FacetsAreSavedInTheFormatChosenAmongTheDialogsFileTypes()
    {
      OpenSessionWithFacets();
      string file = Path.Combine( mInstallation, "Part.stl" );
      AnswerFileDialog( FileAccessControl.Instance().GetFacetsSaveDialog(), file, 1 );
      Click( "mpFileSaveFacetsToolStripMenuItem" );
      // The second file type is ASCII STL.
      Assert.Equal( "format AsciiSTL", File.ReadLines( file ).First() );
    }

    [Fact]
    public void TheSelectionModesAndBrushesAreChosenFromTheFacetsSelectionMenu()
    {
      OpenSessionWithFacets();
      Click( "mpEditFacetsToolStripMenuItem" );
      Assert.True( mForm.IsFacetsEditionModeEnabled() );

      var modes = new Dictionary<string, SelectionMode> {
        { "mpEditFacetsSelectionFreeFormToolStripMenuItem", SelectionMode.FreeForm },
        { "mpEditFacetsSelectionSmallBrushToolStripMenuItem", SelectionMode.SmallBrush },
        { "mpEditFacetsSelectionMediumBrushToolStripMenuItem", SelectionMode.MedBrush },
        { "mpEditFacetsSelectionLargeBrushToolStripMenuItem", SelectionMode.LargeBrush },
        { "mpEditFacetsSelectionRectangleToolStripMenuItem", SelectionMode.Rectangle } };
      foreach( var mode in modes )
      {
        Click( mode.Key );
        Assert.Equal( mode.Value, mForm.GetFacetsSelectionMode() );
        Assert.Equal( new[] { mode.Key }, modes.Keys.Where( name => Menu( name ).Checked ) );
      }
      Click( "mpEditFacetsSelectionSelectThroughToolStripMenuItem" );
      Assert.Equal( SelectionDepth.Through, mForm.GetFacetsSelectionDepth() );
      Assert.True( Menu( "mpEditFacetsSelectionSelectThroughToolStripMenuItem" ).Checked );
      Click( "mpEditFacetsSelectionSelectVisibleToolStripMenuItem" );
      Assert.Equal( SelectionDepth.Visible, mForm.GetFacetsSelectionDepth() );

      Click( "mpFacetsReverseSelectionToolStripMenuItem" );
      Assert.Equal( 17, Section.Flags( Section.mpFacetSelected ).Count( selected => selected ) );
      Click( "mpEditFacetsSelectionClearToolStripMenuItem" );
      Assert.DoesNotContain( true, Section.mpFacetSelected );
    }

    // A straight stroke dragged with the left button along the first row of squares, from a number
    // of squares left of the view's middle to another, the right button ending it. The view looks
    // at the grid's corner in its middle, a square (10) about a sixteenth of its height.
    void StrokeAlongTheFirstRow( double fromSquares, double toSquares )
    {
      Viewer3d.Viewer3dControl viewer = mForm.GetViewer3dControl();
      void Raise( string handler, MouseButtons button, int x, int y ) => IxviMexFixture.Raise( viewer, handler, new MouseEventArgs( button, 1, x, y, 0 ) );
      int row = viewer.Height / 2 - viewer.Height / 32, from = viewer.Width / 2 - (int)( fromSquares * viewer.Height / 16 ), to = viewer.Width / 2 - (int)( toSquares * viewer.Height / 16 );
      Raise( "OnMouseDown", MouseButtons.Left, from, row );
      for( int x = from; x <= to; x += 10 )
        Raise( "OnMouseMove", MouseButtons.Left, x, row );
      Raise( "OnMouseUp", MouseButtons.Left, to, row );
      Raise( "OnMouseDown", MouseButtons.Right, to, row );
      Raise( "OnMouseUp", MouseButtons.Right, to, row );
    }

    // Ctrl held down while the action runs, as Mono's keyboard state records a key the user presses.
    static void HoldingCtrl( Action action )
    {
      object keyboard = typeof( Control ).Assembly.GetType( "System.Windows.Forms.XplatUIX11" ).GetField( "Keyboard", BindingFlags.Static | BindingFlags.NonPublic ).GetValue( null );
      byte[] keys = (byte[])keyboard.GetType().GetField( "key_state_table", BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( keyboard );
      keys[(int)Keys.ControlKey] = 0x80;
      try
      {
        Assert.Equal( Keys.Control, Control.ModifierKeys );
        action();
      }
      finally
      {
        keys[(int)Keys.ControlKey] = 0;
      }
    }

    [Fact]
    public void ABrushStrokeSelectsTheFacetsUnderItAsWideAsTheBrush()
    {
      OpenSessionWithFacets();
      Click( "mpEditFacetsToolStripMenuItem" );
      Click( "mpEditFacetsSelectionLargeBrushToolStripMenuItem" );
      StrokeAlongTheFirstRow( 4, 0 );

      // The first row's six facets are selected, the rows beyond the brush's width not.
      List<bool> selected = Section.Flags( Section.mpFacetSelected );
      Assert.Equal( Section.mpFacets.Select( facet => facet[0] + facet[3] + facet[6] < 30 ), selected.Take( Section.mpFacets.Count ) );
      Assert.Equal( 6, selected.Count( s => s ) );

      // With Ctrl held, a stroke over the row's last square and a half takes the last square's
      // facets out of the selection (the brush is 0.06 of the height wide, about 10).
      HoldingCtrl( () => StrokeAlongTheFirstRow( 4, 2.5 ) );
      Assert.Equal( Section.mpFacets.Select( facet => facet[1] + facet[4] + facet[7] < 60 && facet[0] + facet[3] + facet[6] < 30 ), Section.Flags( Section.mpFacetSelected ).Take( Section.mpFacets.Count ) );
    }

    [Fact]
    public void SelectedFacetsAreRecycledOrDeletedAndRestoredFromTheRecycleBin()
    {
      OpenSessionWithFacets();
      Click( "mpEditFacetsToolStripMenuItem" );
      Click( "mpRecycleFacetsToolStripMenuItem" );
      Assert.True( Menu( "mpRecycleFacetsToolStripMenuItem" ).Checked );
      Click( "mpFacetsReverseSelectionToolStripMenuItem" );
      PerformEditAction();
      Assert.Empty( Section.mpFacets );
      Assert.Equal( 17, mForm.GetFacetsSelection().GetRecycledFacetCount() );

      // A recycled facet is picked in the tree's recycle bin and restored from the node's menu.
      VxScanTreeView tree = mForm.GetVxScanTreeView();
      TreeView view = Field<TreeView>( tree, "mpSessionTreeView" );
      TreeNode bin = view.Nodes.Cast<TreeNode>().SelectMany( node => Nodes( node ) ).OfType<VxScanTreeNode>().First( node => node.Type == DisplayType.RecycleBin );
      Click( view, bin );
      bin.Expand(); // (the user opens the recycle bin by its expand box: its recycled facets are listed anew)
      TreeNode deleted = bin.Nodes.Cast<TreeNode>().First( node => view.ClientRectangle.Contains( node.Bounds ) );
      Click( view, deleted );
      mForm.Update();
      Assert.Equal( 1, mForm.GetFacetsSelection().GetSelectedRecycledFacetCount() );
      Click( view, deleted, MouseButtons.Right );
      ContextMenuStrip menu = Field<ContextMenuStrip>( tree, "mpTreeViewContextMenuStrip" );
      ToolStripMenuItem restore = Field<ToolStripMenuItem>( tree, "mpRestoreFacetsToolStripMenuItem" );
      Assert.True( menu.Visible && restore.Enabled && restore.Available );
      restore.PerformClick();
      menu.Close();
      Assert.Single( Section.mpFacets );
      Assert.Equal( 16, mForm.GetFacetsSelection().GetRecycledFacetCount() );

      // Deleting takes the selected facets out of the surface the same way.
      Click( "mpViewFacetsToolStripMenuItem" );
      Click( "mpDeleteFacetsToolStripMenuItem" );
      Click( "mpFacetsReverseSelectionToolStripMenuItem" );
      PerformEditAction();
      Assert.Empty( Section.mpFacets );
      Assert.Equal( 17, mForm.GetFacetsSelection().GetRecycledFacetCount() );
    }

    [Fact]
    public void TheRecycleBinListsTheFacetsLeftAfterTheyArePermanentlyDeleted()
    {
      OpenSessionWithFacets();
      Click( "mpEditFacetsToolStripMenuItem" );
      Click( "mpRecycleFacetsToolStripMenuItem" );
      Click( "mpFacetsReverseSelectionToolStripMenuItem" );
      PerformEditAction();
      VxScanTreeView tree = mForm.GetVxScanTreeView();
      TreeView view = Field<TreeView>( tree, "mpSessionTreeView" );
      TreeNode bin = view.Nodes.Cast<TreeNode>().SelectMany( node => Nodes( node ) ).OfType<VxScanTreeNode>().First( node => node.Type == DisplayType.RecycleBin );
      Click( view, bin );
      bin.Expand();
      Assert.Equal( 17, bin.Nodes.Count );

      // One recycled facet, then all that are left, deleted for good from the menu of their node.
      ContextMenuStrip menu = Field<ContextMenuStrip>( tree, "mpTreeViewContextMenuStrip" );
      foreach( (TreeNode node, string item, int left) in new[] { (bin.Nodes[0], "mpPermanantlyDeleteFacetsToolStripMenuItem", 16), (bin, "mpPermanantlyDeleteAllRecycledFacetsToolStripMenuItem", 0) } )
      {
        Click( view, node );
        Click( view, node, MouseButtons.Right );
        ToolStripMenuItem delete = Field<ToolStripMenuItem>( tree, item );
        Assert.True( menu.Visible && delete.Enabled && delete.Available, item );
        delete.PerformClick();
        menu.Close();
        Assert.Equal( left, bin.Nodes.Count );
      }
    }

    [Fact]
    public void TheMoveObjectAndSelectionButtonsSwitchTheMouseBetweenMovingAndSelectingFacets()
    {
      OpenSessionWithFacets();
      Click( "mpEditFacetsToolStripMenuItem" );
      Press( "mpFacetsMoveObjectButton" );
      Assert.True( mForm.IsFacetsMoveObjectModeEnabled() );
      Press( "mpFacetsSelectionButton" );
      Assert.False( mForm.IsFacetsMoveObjectModeEnabled() );
    }

    [Fact]
    public void TheViewersMenuReversesAndClearsTheFacetsSelection()
    {
      OpenSessionWithFacets();
      Click( "mpEditFacetsToolStripMenuItem" );
      VxScanViewer viewer = mForm.GetVxScanViewer();
      Pick( Field<ToolStripMenuItem>( viewer, "mpReverseSelectionToolStripMenuItem" ) );
      Assert.Equal( 17, Section.Flags( Section.mpFacetSelected ).Count( selected => selected ) );
      Pick( Field<ToolStripMenuItem>( viewer, "mpClearSelectionToolStripMenuItem" ) );
      Assert.DoesNotContain( true, Section.mpFacetSelected );
    }

    static IEnumerable<TreeNode> Nodes( TreeNode node ) => new[] { node }.Concat( node.Nodes.Cast<TreeNode>().SelectMany( Nodes ) );

    [Fact]
    public void ProtectedFacetsStayWhenIsolatedPatchesAreRemovedAndUnprotectedOnesGoToTheRecycleBin()
    {
      OpenSessionWithFacets();
      CheckBox protect = Field<CheckBox>( mForm.GetVxScanExpando(), "mpProtectFacetsButton" );
      Protect( protect, true );
      Assert.True( mForm.IsProtectFacetsModeEnabled() );
      Assert.True( Menu( "mpProtectFacetsToolStripMenuItem" ).Checked );
      Click( "mpFacetsReverseSelectionToolStripMenuItem" );
      PerformEditAction();
      Protect( protect, false );
      Assert.False( mForm.IsProtectFacetsModeEnabled() );
      Assert.Equal( 17, Section.mpProtectedFacets.Count );

      float[] apart = Section.mpFacets.Last();
      ApplyFacetsParameter( "mpRemoveIsolatedPatchesTrackBar", 40 );
      Assert.Contains( apart, Section.mpFacets );

      Protect( protect, true );
      Click( "mpUnprotectFacetsToolStripMenuItem" );
      Click( "mpFacetsReverseSelectionToolStripMenuItem" );
      PerformEditAction();
      Protect( protect, false );
      Assert.Empty( Section.mpProtectedFacets );

      ApplyFacetsParameter( "mpRemoveIsolatedPatchesTrackBar", 50 );
      Assert.DoesNotContain( apart, Section.mpFacets );
      Assert.Equal( new[] { apart }, Section.mpRecycledFacets );
    }

    [Fact]
    public void DecimatingMergesCloseCornersAndFillingHolesClosesTheMiddleSquare()
    {
      OpenSessionWithFacets();
      // (the facet apart goes with the isolated patches at the default threshold)
      ApplyFacetsParameter( "mpFacetsFillHolesTrackBar", 40 );
      Assert.Equal( 16 + 2, Section.mpFacets.Count );

      // Corners closer than the mean edge length merge, and the facets they flatten go.
      ApplyFacetsParameter( "mpFacetsDecimateTriangleTrackBar", 100 );
      Assert.InRange( Section.mpFacets.Count, 1, 17 );
    }
  }
}
