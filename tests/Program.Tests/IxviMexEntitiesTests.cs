/*
 * Drives the main scan window through its entity menus and checks the entities left in the
 * session's scan section. The constructor installs the shipped template, agrees to the licence,
 * and creates a scan holding one facet; each test then opens a wizard or form from a menu. It
 * fills that form's private controls, reached by reflection through the fixture's Field, clicks
 * through, and reads the entities back through EntityKernel from the Section pointer. Answer is
 * armed before the click that opens a form, so its polling timer is already running while that
 * form is up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BuildEntityGui;
using ConfigurationGui;
using Engine;
using IxviMex;
using UtilitiesGui;
using Xunit;
using EntityState = Vx.clEntity2.EntityBase.State;
using GuiState = ConfigurationGui.ConfigurationGuiForm.GuiState;

namespace Program.Tests
{
  /// <summary>The main window's entity jobs: the entity wizard, the align reference, import scans, rename.</summary>
  public unsafe class IxviMexEntitiesTests : IxviMexFixture
  {
    public IxviMexEntitiesTests()
    {
      // File.Copy throws if the target exists; the base constructor runs first and deletes and
      // recreates the installation folder, so the copy always lands in a fresh one.
      File.Copy( ShippedTemplate, InstalledTemplate );
      Licence.AgreeWhenAsked();
      mForm = new VxScanForm();
      Application.DoEvents();
      ProcessManager.Of( ProcessManager.Instance() ).CreateScan( "Scan" ); // the session's scan, as scanning leaves it: a surface of one facet
      // Nine floats are three corners, (0,0,0), (1,0,0) and (0,1,0): one triangle in the z = 0
      // plane, so every test starts with exactly one facet.
      EntityKernel.Section( Section ).mpFacets.Add( new float[] { 0, 0, 0, 1, 0, 0, 0, 1, 0 } );
      mForm.Update();
    }

    /// <summary>
    /// Re-read from the configuration form's current scan on every access rather than cached, and a
    /// raw pointer, which is why the class is unsafe.
    /// </summary>
    void* Section => ((Scan*)mForm.GetConfigurationGuiForm().GetScan())->GetScanSection();

    /// <summary>
    /// Builds a new list on each access, so a count or index taken here reflects the kernel at that
    /// moment.
    /// </summary>
    List<EntityState> Entities => EntityKernel.Section( Section ).mpEntities.Select( entity => EntityKernel.Of( (void*)entity ) ).ToList();

    ToolStripMenuItem Menu( string name ) => Menu( mForm, name );

    /// <summary>
    /// Null when no form of type T is open, which the tests use to assert a wizard closed; throws
    /// if two are open.
    /// </summary>
    static T OpenForm<T>() where T : Form => Application.OpenForms.OfType<T>().SingleOrDefault();

    /// <summary>Answers the next modal form of type T the way a user does, once it is shown.</summary>
    static void Answer<T>( Action<T> answer ) where T : Form
    {
      // Polls every 100 ms; stopping and disposing before calling answer makes the answer run
      // once. If the form never shows, the timer keeps ticking.
      Timer timer = new Timer { Interval = 100 };
      timer.Tick += ( s, e ) =>
      {
        T form = OpenForm<T>();
        // The Visible check skips a form that exists but is not shown yet.
        if( form != null && form.Visible )
        {
          timer.Stop();
          timer.Dispose();
          answer( form );
        }
      };
      timer.Start();
    }

    [Fact]
    public void AddPointBuildsThePointWhereThreePlanesMeet()
    {
      // Position then normal: the planes x = 1, y = 2 and z = 3, entities 0, 1 and 2, which meet
      // at (1, 2, 3).
      EntityKernel.Add( Section, EntityType.Type.Plane, new double[] { 1, 0, 0 }, new double[] { 1, 0, 0 } );
      EntityKernel.Add( Section, EntityType.Type.Plane, new double[] { 0, 2, 0 }, new double[] { 0, 1, 0 } );
      EntityKernel.Add( Section, EntityType.Type.Plane, new double[] { 0, 0, 3 }, new double[] { 0, 0, 1 } );
      mForm.Update();

      Menu( "mpEditAddPointToolStripMenuItem" ).PerformClick();
      EntityFrameWizard wizard = OpenForm<EntityFrameWizard>();
      Assert.NotNull( wizard );
      Assert.Equal( GuiState.EntityCreation, mForm.GetGuiState() );
      Field<ComboBox>( wizard, "mpBuildingModeComboBox" ).SelectedIndex = 4; // three planes
      AddEntityMethodBase method = Field<AddEntityMethodBase>( wizard, "mpAddEntityMethod" );
      Assert.IsType<BuildPoint3PlanesControl>( method );
      // Slot i gets entity i, so the selector's slots follow the plane order above.
      for( int i = 0; i < 3; i++ )
        Field<EntitySelectorControl>( method, "mpPlaneEntitySelectorControl" ).SetSelectedEntity( i, i );
      Button next = Field<Button>( wizard, "mpNextButton" );
      next.PerformClick();
      // Back must return the method to its Selection state; the two Next clicks after it move
      // forward again and finish, closing the wizard.
      Field<Button>( wizard, "mpBackButton" ).PerformClick();
      Assert.Equal( AddEntityMethodBase.ControlState.Selection, method.GetCurrentControlState() );
      next.PerformClick();
      next.PerformClick();
      Application.DoEvents();

      Assert.Null( OpenForm<EntityFrameWizard>() );
      Assert.Equal( GuiState.Stopped, mForm.GetGuiState() );
      EntityState point = Entities.Last();
      // The three planes plus the new point.
      Assert.Equal( 4, Entities.Count );
      Assert.Equal( EntityType.Type.Point, point.mType );
      // Rounding to six places absorbs the floating error of the intersection.
      Assert.Equal( new double[] { 1, 2, 3 }, point.mpPosition.Take( 3 ).Select( v => Math.Round( v, 6 ) ) );
    }

    [Fact]
    public void BestFitPlaneIsBuiltOnTheFacetsDraggedOverInTheView()
    {
      mForm.GetSelectionManager().SetDisplayType( DisplayType.Entities );
      mForm.Update();
      Menu( "mpEditAddPlaneToolStripMenuItem" ).PerformClick();
      EntityFrameWizard wizard = OpenForm<EntityFrameWizard>();
      Field<ComboBox>( wizard, "mpBuildingModeComboBox" ).SelectedIndex = 0; // best fit
      Assert.IsType<BuildEntityBestFitControl>( Field<AddEntityMethodBase>( wizard, "mpAddEntityMethod" ) );
      Button next = Field<Button>( wizard, "mpNextButton" );
      // Next stays disabled until facets have been picked.
      Assert.False( next.Enabled );

      // A rectangle dragged over the whole view with the left button
      Viewer3d.Viewer3dControl viewer = mForm.GetViewer3dControl();
      // Down near the top-left corner, move and up near the bottom-right, so the drag covers the
      // whole view and the one facet inside it.
      Raise( viewer, "OnMouseDown", new MouseEventArgs( MouseButtons.Left, 1, 1, 1, 0 ) );
      Raise( viewer, "OnMouseMove", new MouseEventArgs( MouseButtons.Left, 0, viewer.Width - 2, viewer.Height - 2, 0 ) );
      Raise( viewer, "OnMouseUp", new MouseEventArgs( MouseButtons.Left, 1, viewer.Width - 2, viewer.Height - 2, 0 ) );
      Assert.True( next.Enabled && next.Visible );
      next.PerformClick();
      // The fit's parameters, each in a row of its own
      GroupBox parameters = Field<GroupBox>( Field<AddEntityMethodBase>( wizard, "mpAddEntityMethod" ), "mpParametersGroupBox" );
      List<Control> shown = parameters.Controls.Cast<Control>().Where( control => control.Visible ).ToList();
      // A pairwise check: no visible control's bounds intersect any other visible control's.
      Assert.All( shown, control => Assert.DoesNotContain( shown, other => other != control && other.Bounds.IntersectsWith( control.Bounds ) ) );
      next.PerformClick();
      Application.DoEvents();

      Assert.Null( OpenForm<EntityFrameWizard>() );
      EntityState plane = Entities.Single();
      Assert.Equal( EntityType.Type.Plane, plane.mType );
      // The only facet lies in z = 0; Abs accepts the fitted direction pointing either way.
      Assert.Equal( 1.0, Math.Abs( plane.mpAxes[2] ), 6 );
    }

    [Fact]
    public void AWizardPageTallerThanTheScreenKeepsTheWizardOnTheScreenAtItsSizeShowingThePageEnd()
    {
      mForm.GetSelectionManager().SetDisplayType( DisplayType.Entities );
      mForm.Update();
      Menu( "mpEditBuildReferenceToolStripMenuItem" ).PerformClick();
      EntityFrameWizard wizard = OpenForm<EntityFrameWizard>();
      ComboBox methods = Field<ComboBox>( wizard, "mpBuildingModeComboBox" );
      methods.SelectedIndex = 0; // plane, line, point: three steps, taller than the screen
      // The size is taken with the tall method shown; switching away and back must leave it
      // unchanged rather than grown.
      System.Drawing.Size size = wizard.Size;
      methods.SelectedIndex = 1;
      methods.SelectedIndex = 0;
      Application.DoEvents();

      Assert.Equal( size, wizard.Size );
      Assert.True( wizard.Top >= 0 && wizard.Bottom <= Screen.PrimaryScreen.Bounds.Bottom );
      // The control panel's bottom at the scroll panel's client height means the page is scrolled
      // to its end.
      Assert.Equal( Field<Panel>( wizard, "mpScrollablePanel" ).ClientSize.Height, Field<Panel>( wizard, "mpControlPanel" ).Bottom );
    }

    [Fact]
    public void AlignBuildsAReferenceMovedByTheOffsetTyped()
    {
      mForm.GetSelectionManager().SetDisplayType( DisplayType.Entities );
      mForm.Update();
      Menu( "mpEditAlignToolStripMenuItem" ).PerformClick();
      BuildAlignReferenceForm align = OpenForm<BuildAlignReferenceForm>();
      Assert.NotNull( align );
      // An X offset of 10 should give a reference at x = 10, checked below.
      Field<TextBox>( align, "mpXAxisOffsetTextBox" ).Text = "10";
      Field<Button>( align, "mpOkButton" ).PerformClick();
      Application.DoEvents();

      Assert.Null( OpenForm<BuildAlignReferenceForm>() );
      Assert.Equal( GuiState.Stopped, mForm.GetGuiState() );
      EntityState reference = Entities.Single();
      Assert.Equal( EntityType.Type.Reference, reference.mType );
      Assert.Equal( 10.0, reference.mpPosition[0], 6 );
      // The new reference, entity 0, becomes the section's origin reference.
      Assert.Equal( 0, ((ScanSection*)Section)->GetOriginReferenceIndex() );
    }

    [Fact]
    public void ImportScansAddsTheChosenScanOfAnotherSession()
    {
      string session = Path.Combine( mInstallation, "Other.ses" );
      // Two facets in the other session, so the count grows by exactly two.
      File.WriteAllLines( session, new[] { "[Session]", "Scan=Part", "Facet=0 0 0 1 0 0 0 1 0", "Facet=1 0 0 1 1 0 0 1 0" } );
      int facets = EntityKernel.Section( Section ).mpFacets.Count;

      Menu( "mpFileImportSurfaceToolStripMenuItem" ).PerformClick();
      ImportScansForm import = OpenForm<ImportScansForm>();
      Assert.NotNull( import );
      // Armed before Add Session is clicked, so the timer answers the open dialog that click
      // shows.
      AnswerFileDialog( FileAccessControl.Instance().GetSessionOpenDialog(), session );
      Field<Button>( import, "mpAddSessionButton" ).PerformClick();
      DataGridView scans = Field<DataGridView>( import, "mpSessionsDataGridView" );
      // The last row is taken as the newly added session's scan.
      DataGridViewRow part = scans.Rows.Cast<DataGridViewRow>().Last();
      part.Cells[Field<DataGridViewColumn>( import, "mpImportColumn" ).Index].Value = true;
      Field<Button>( import, "mpImportButton" ).PerformClick();
      Application.DoEvents();

      Assert.Null( OpenForm<ImportScansForm>() );
      Assert.Equal( facets + 2, EntityKernel.Section( Section ).mpFacets.Count );
    }

    // A click on the selected entity's node edits its name: Return renames the entity with the
    // name typed, and refuses an empty one.
    [Fact]
    public void ANameTypedOnTheSelectedEntityNodeRenamesTheEntity()
    {
      EntityKernel.Add( Section, EntityType.Type.Plane, new double[] { 0, 0, 0 }, new double[] { 0, 0, 1 } );
      mForm.Update();
      TreeViewMS view = Field<TreeViewMS>( mForm.GetVxScanTreeView(), "mpSessionTreeView" );
      // A function, not a stored node, so each call finds the Entities node again in case the tree
      // was rebuilt.
      Func<TreeNode> entities = () => view.Nodes[0].Nodes.OfType<VxScanTreeNode>().First( n => n.Type == DisplayType.Entities );
      Click( view, entities() );
      entities().Expand();
      // The second pass types an empty name, which must be refused, leaving Corner.
      foreach( string name in new[] { "Corner", "" } )
      {
        // The first click selects the node; the second, on the selected node, opens its label
        // editor.
        Click( view, entities().Nodes[0] );
        Click( view, entities().Nodes[0] );
        TextBox label = view.Controls.OfType<TextBox>().Single( box => box.Visible );
        label.Text = name;
        // OnKeyDown is protected, so Return is delivered through reflection.
        typeof( Control ).GetMethod( "OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( label, new object[] { new KeyEventArgs( Keys.Return ) } );
        Assert.Equal( "Corner", Entities[0].mpName );
      }
    }

    [Fact]
    public void RenameGivesTheSelectedEntityTheNameTyped()
    {
      EntityKernel.Add( Section, EntityType.Type.Plane, new double[] { 0, 0, 0 }, new double[] { 0, 0, 1 } );
      EntityKernel.Add( Section, EntityType.Type.Point, new double[] { 1, 1, 1 }, null );
      mForm.SetDisplayMode( DisplayMode.EditReferenceWithParameters );
      // Entity 1, the point, is selected, so the rename must touch it and not entity 0.
      mForm.GetEntitiesSelection().SelectEntity( new[] { 1 } );
      mForm.Update();

      // Armed before the rename button is clicked, so the form it shows is answered.
      Answer<RenameEntityForm>( form =>
      {
        Field<TextBox>( form, "mpReferenceTypeTextBox" ).Text = "Corner";
        Field<Button>( form, "mpOkButton" ).PerformClick();
      } );
      Field<Button>( mForm.GetVxScanExpando(), "mpRenameReferenceButton" ).PerformClick();

      Assert.Equal( "Corner", Entities[1].mpName );
      Assert.NotEqual( "Corner", Entities[0].mpName );
    }
  }
}
