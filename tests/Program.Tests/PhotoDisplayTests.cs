/*
 * Drives a photo display control and a photo browser control inside a real, shown form. Each test
 * gets its own temp folder, form and 200 x 100 display from the constructor, and Dispose removes
 * them. Mouse input is simulated by calling the picture box's protected On* methods through
 * reflection, so screen points go through the display's own zoom and offset mapping. Helpers
 * either write solid-colour picture files or push a 100 x 50 gray buffer, and GrayAt reads the
 * gray level back at chosen screen x positions. The browser tests pump the message loop until the
 * thumbnail-completed event has fired.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PhotoDisplay;
using Xunit;

namespace Program.Tests
{
  // A 200 x 100 photo display in a shown form; mouse events go through the picture box's own handlers.
  public class PhotoDisplayTests : IDisposable
  {
    /// <summary>
    /// Non-public instance members: the private fields and protected On* methods that the tests
    /// reach by reflection.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
    /// <summary>
    /// The Guid suffix gives each test instance its own folder, so files written by one test never
    /// show up when another browses.
    /// </summary>
    readonly string folder = Path.Combine( Path.GetTempPath(), "PhotoDisplayTests." + Guid.NewGuid() );
    readonly Form form = new Form();
    /// <summary>
    /// AutoZoomFit makes each DisplayImage pick the zoom that fits the whole photo into this 200 x
    /// 100 area, and every zoom and offset figure asserted below depends on this size.
    /// </summary>
    readonly PhotoDisplayControl display = new PhotoDisplayControl { Size = new Size( 200, 100 ), AutoZoomFit = true };
    readonly PictureBox picture;

    public PhotoDisplayTests()
    {
      Directory.CreateDirectory( folder );
      form.Controls.Add( display );
      // The form must be shown and pumped once, so that handles and layout exist before the
      // picture box is read and events are raised on it.
      form.Show();
      Application.DoEvents();
      picture = (PictureBox)typeof( PhotoDisplayControl ).GetField( "mpPictureBox", Private ).GetValue( display );
    }

    /// <summary>
    /// xUnit calls this after each test; the recursive delete removes every picture the test wrote.
    /// </summary>
    public void Dispose()
    {
      form.Close();
      form.Dispose();
      Directory.Delete( folder, true );
    }

    /// <summary>
    /// Looks up the protected Control overload whose single parameter matches the argument's exact
    /// type, e.g. OnMouseMove(MouseEventArgs). Invoking it runs the control's handlers with no real
    /// window message involved.
    /// </summary>
    static void Raise( Control control, string on, EventArgs e )
    {
      typeof( Control ).GetMethod( on, Private, null, new[] { e.GetType() }, null ).Invoke( control, new object[] { e } );
    }

    /// <summary>
    /// No button, no clicks and no wheel delta: only the position matters, and the display takes
    /// its mouse position from it.
    /// </summary>
    void MoveTo( int x, int y )
    {
      Raise( picture, "OnMouseMove", new MouseEventArgs( MouseButtons.None, 0, x, y, 0 ) );
    }

    /// <summary>
    /// The file holds PNG data whatever its name says, as with blue.jpg below.
    /// </summary>
    string Picture( string name, int width, int height, Color color )
    {
      string file = Path.Combine( folder, name );
      using( Bitmap bitmap = new Bitmap( width, height ) )
      {
        using( Graphics graphics = Graphics.FromImage( bitmap ) )
          graphics.Clear( color );
        bitmap.Save( file, ImageFormat.Png );
      }
      return file;
    }

    // 100 x 50 gray levels: 100 on the left half, 200 on the right half (fit zoom 2 in 200 x 100)
    unsafe void ShowGrayHalves()
    {
      // Row-major, 100 columns: i % 100 is the column, so on every row columns 0–49 hold 100 and
      // columns 50–99 hold 200.
      byte[] levels = new byte[100 * 50];
      for( int i = 0; i < levels.Length; i++ )
        levels[i] = (byte)( i % 100 < 50 ? 100 : 200 );
      // fixed pins the array, so the pointer stays valid for the whole DisplayImage call.
      fixed( byte* p = levels )
        display.DisplayImage( p, 100, 50, "halves" );
    }

    /// <summary>
    /// Every reading is taken at y 20. At zoom 2 with no offset, x 20 falls on column 10 (left
    /// half) and x 120 on column 60 (right half).
    /// </summary>
    string[] GrayAt( params int[] screenXs )
    {
      return screenXs.Select( x => { MoveTo( x, 20 ); return display.getGrayUnderMouse(); } ).ToArray();
    }

    [Fact]
    public void ZoomFitCentresThePhoto_SubsamplesBelowOneOverTheRatio_AndClampsTheZoom()
    {
      var subsampled = new List<bool>();
      // Each paint reports whether it subsampled, and the list keeps them in order, so Last is the
      // most recent paint.
      display.DisplayPaintCompleted += ( s, e, usingSubSampling ) => subsampled.Add( usingSubSampling );

      display.DisplayImage( Picture( "tall.png", 250, 1000, Color.Red ) );
      Assert.Equal( 10, display.GetZoomFactor() ); // min(100 / 1000, 200 / 250)
      Assert.Equal( 87.5, display.GetDisplayOffsetX() ); // (200 - 250 * 0.1) / 2
      Assert.Equal( 0, display.GetDisplayOffsetY() );
      Assert.Equal( new Size( 250, 1000 ), display.GetPhotoDimension() );
      Application.DoEvents(); // paints
      Assert.True( subsampled.Last() ); // 0.1 < 1 / 4

      // At 50 the photo is 125 x 500 on screen, far taller than the 100-pixel display, so it has
      // to scroll.
      display.SetZoomFactor( 50 );
      Assert.Equal( 50, display.GetZoomFactor() );
      Assert.Equal( 28.5, display.GetDisplayOffsetX() ); // narrower: centred in 200 - 17 (the vertical scroll bar shows), 183 / 2 - 62.5
      Application.DoEvents();
      // 0.5 is not below the 1 / 4 threshold from above, so this paint draws at full detail.
      Assert.False( subsampled.Last() );

      display.SetZoomFactor( 100000 );
      Assert.Equal( 25000, display.GetZoomFactor() ); // max(250 / 4, 1000 / 4)
    }

    [Fact]
    public void PixelUnderTheMouse_AndClicksMapScreenToPhotoPixels()
    {
      ShowGrayHalves();
      // The 100 x 50 buffer fills 200 x 100 exactly at twice its size, reported as 200, with no
      // offset.
      Assert.Equal( 200, display.GetZoomFactor() );

      // Divided by the zoom of 2, the screen point (120, 21) becomes (60, 10.5).
      MoveTo( 120, 21 );
      Assert.True( display.IsMouseOverPhoto() );
      Assert.Equal( 60, display.GetMousePositionX() );
      Assert.Equal( 10, display.GetMousePositionY() ); // 10.5 rounds to even
      Assert.Equal( "200, 200, 200", display.GetRGBUnderMouse() );

      MoveTo( 1, 1 ); // pixel 0 counts as off the photo
      Assert.False( display.IsMouseOverPhoto() );
      Assert.Equal( "0, 0, 0", display.GetRGBUnderMouse() );

      // The double click stores negated coordinates, so the single list shows which event fired
      // and in what order.
      var clicks = new List<Point>();
      display.PictureClick += ( x, y, buttons ) => clicks.Add( new Point( x, y ) );
      display.PictureDoubleClick += ( x, y, buttons ) => clicks.Add( new Point( -x, -y ) );
      // The same screen point comes out as 11 for the click but as 10 for the double click, as the
      // final assert shows.
      Raise( picture, "OnMouseClick", new MouseEventArgs( MouseButtons.Left, 1, 21, 21, 0 ) );
      Raise( picture, "OnMouseDoubleClick", new MouseEventArgs( MouseButtons.Left, 2, 21, 21, 0 ) );
      Raise( picture, "OnMouseClick", new MouseEventArgs( MouseButtons.Left, 1, 199, 99, 0 ) ); // rounds to 100, 50: outside
      // Only two entries: the third click lands outside the photo and raises nothing.
      Assert.Equal( new[] { new Point( 11, 11 ), new Point( -10, -10 ) }, clicks );
    }

    [Fact]
    public void BrightnessThenContrastRemapTheGrayLevels_WithinMinusOneToOne()
    {
      ShowGrayHalves();
      Assert.Equal( new[] { "100", "200" }, GrayAt( 20, 120 ) );

      // Each level moves half-way toward 255 and the result is truncated: 100 + 155 × 0.5 = 177.5
      // → 177, and 200 + 55 × 0.5 = 227.5 → 227.
      display.Brightness = 0.5f;
      Assert.Equal( new[] { "177", "227" }, GrayAt( 20, 120 ) ); // toward 255 by half
      // Each level moves half-way toward 0: 100 × 0.5 = 50 and 200 × 0.5 = 100.
      display.Brightness = -0.5f;
      Assert.Equal( new[] { "50", "100" }, GrayAt( 20, 120 ) ); // toward 0 by half
      // Out-of-range values are clamped to 1, which turns every level into 255.
      display.Brightness = 3;
      Assert.Equal( 1, display.Brightness );
      Assert.Equal( new[] { "255", "255" }, GrayAt( 20, 120 ) );

      display.Brightness = 0;
      display.Contrast = 0.5f;
      Assert.Equal( new[] { "12", "252" }, GrayAt( 20, 120 ) ); // S-curve around 127
      display.Contrast = -0.5f;
      Assert.Equal( new[] { "125", "133" }, GrayAt( 20, 120 ) ); // flattened toward the middle
      display.Contrast = -2;
      Assert.Equal( -1, display.Contrast );
    }

    [Fact]
    public void ContextMenuContrastAndBrightnessSteps_ApplyAndShowTheValue()
    {
      display.ShowContrastMenu = true;
      display.ShowBrightnessMenu = true;
      ToolStripItemCollection items = picture.ContextMenuStrip.Items;
      // The items are found by their full text, which carries the current value, so this also
      // proves that both start at 0%.
      var contrast = items.OfType<ToolStripMenuItem>().Single( i => i.Text == "Contrast - 0%" );
      var brightness = items.OfType<ToolStripMenuItem>().Single( i => i.Text == "Brightness - 0%" );
      Assert.Equal( new[] { "0%", "25%", "50%", "75%", "100%" }, contrast.DropDownItems.Cast<ToolStripItem>().Select( i => i.Text ) );

      // Index 3 is "75%" and index 1 is "25%" in the list asserted above. Each click sets the
      // property and relabels its parent item.
      contrast.DropDownItems[3].PerformClick();
      brightness.DropDownItems[1].PerformClick();
      Assert.Equal( 0.75f, display.Contrast );
      Assert.Equal( "Contrast - 75%", contrast.Text );
      Assert.Equal( 0.25f, display.Brightness );
      Assert.Equal( "Brightness - 25%", brightness.Text );
    }

    [Fact]
    public unsafe void ToolTipShowsTheChosenPixelValuesAndTheCallersText()
    {
      ToolTip toolTip = (ToolTip)typeof( PhotoDisplayControl ).GetField( "mpImageToolTip", Private ).GetValue( display );
      display.ShowPixelCorrdinate = true;
      display.ShowGrayLevel = true;
      // The handler is handed a pointer to the auto-pop delay and may overwrite it; the string it
      // returns becomes the tooltip's last line.
      display.ToolTipNeeded += autoPopDelay => { *autoPopDelay = 5000; return "feature 7"; };
      ShowGrayHalves();

      // (20, 20) maps to pixel (10, 10) in the left half, whose gray level is 100.
      MoveTo( 20, 20 );
      Raise( picture, "OnMouseHover", EventArgs.Empty );
      Assert.Equal( "Pixel: 10, 10 (100 x 50)\nGray: 100\nfeature 7", toolTip.GetToolTip( picture ) );
      Assert.Equal( 5000, toolTip.AutoPopDelay );

      display.ShowRGBValue = true;
      // The RGB line is switched on, yet off the photo no pixel lines appear at all.
      MoveTo( 1, 1 ); // off the photo: the caller's text alone
      Raise( picture, "OnMouseHover", EventArgs.Empty );
      Assert.Equal( "feature 7", toolTip.GetToolTip( picture ) );
    }

    [Fact]
    public void OnlyReadablePicturesAreShownOrBrowsed()
    {
      display.DisplayImage( Picture( "red.png", 40, 20, Color.Red ) );
      string notes = Path.Combine( folder, "notes.txt" );
      File.WriteAllText( notes, "not a photo" );
      // Neither the text file nor the missing file replaces the shown photo, so the dimension
      // stays at red.png's 40 x 20.
      display.DisplayImage( notes );
      display.DisplayImage( Path.Combine( folder, "missing.png" ) );
      Assert.Equal( new Size( 40, 20 ), display.GetPhotoDimension() );

      Picture( "blue.jpg", 200, 100, Color.Blue );
      var browser = new ZentenoPhotoBrowserControl();
      var selected = new List<string>();
      bool thumbnailsDone = false;
      browser.ImageSelectionChanged += name => selected.Add( Path.GetFileName( name ) );
      browser.ThumbnailCreationCompleted += () => thumbnailsDone = true;
      form.Controls.Add( browser );

      // The folder holds red.png, notes.txt and blue.jpg; only the two pictures are counted.
      Assert.True( browser.PopulateBrowser( folder ) );
      Assert.Equal( 2, browser.Count );
      Assert.False( browser.PopulateBrowser( folder ) ); // nothing new
      // Waits up to 500 × 10 ms, pumping messages between sleeps so the completion event can be
      // delivered.
      for( int i = 0; i < 500 && !thumbnailsDone; i++ )
      {
        Application.DoEvents();
        System.Threading.Thread.Sleep( 10 );
      }
      Assert.True( thumbnailsDone );
      // Population raises exactly one selection change, but which picture gets it is not fixed, so
      // either name is accepted.
      Assert.Single( selected );
      Assert.Contains( selected[0], new[] { "red.png", "blue.jpg" } );

      // landscape 200 x 100 in the 120 x 120 thumbnail: 60 rows high from row 30
      var thumbnail = (Bitmap)typeof( ZentenoPhotoBrowserControl ).GetMethod( "CreateThumbnail", Private )
        .Invoke( browser, new object[] { Path.Combine( folder, "blue.jpg" ) } );
      // Scaled to 120 wide, the 200 x 100 picture is 60 rows high, filling rows 30–89. Rows 31 and
      // 88 fall inside that band; rows 20 and 100 fall outside it and show no blue.
      Assert.True( thumbnail.GetPixel( 60, 31 ).B > 200 && thumbnail.GetPixel( 60, 88 ).B > 200 );
      Assert.Equal( 0, thumbnail.GetPixel( 60, 20 ).B );
      Assert.Equal( 0, thumbnail.GetPixel( 60, 100 ).B );
    }

    [Fact]
    public void ACorruptPictureDoesNotKeepTheNextOnesFromTheirThumbnails()
    {
      // The file has a .png name but text content, so decoding it fails.
      string corrupt = Path.Combine( folder, "corrupt.png" );
      File.WriteAllText( corrupt, "not a png" );
      string blue = Picture( "blue.png", 40, 40, Color.Blue );
      var browser = new ZentenoPhotoBrowserControl();
      bool thumbnailsDone = false;
      browser.ThumbnailCreationCompleted += () => thumbnailsDone = true;
      form.Controls.Add( browser );

      Assert.True( browser.PopulateBrowser( new StringCollection { corrupt, blue } ) );
      for( int i = 0; i < 500 && !thumbnailsDone; i++ )
      {
        Application.DoEvents();
        System.Threading.Thread.Sleep( 10 );
      }
      Assert.True( thumbnailsDone );
      // The image list is keyed by file path, which is why the blue picture's path indexes it.
      var images = (ImageList)typeof( ZentenoPhotoBrowserControl ).GetField( "mpImageList", Private ).GetValue( browser );
      // (60, 60) is the centre of the 120 x 120 thumbnail, and the square 40 x 40 photo covers it.
      Color middle = ( (Bitmap)images.Images[blue] ).GetPixel( 60, 60 );
      Assert.True( middle.B > 200 && middle.R < 50, middle.ToString() ); // the photo's thumbnail, not the placeholder
    }
  }
}
