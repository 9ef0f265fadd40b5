/*
 * Tests the shared process GUI pieces: the DLL chooser, both exception dialogs, the colour map,
 * the point editor and the progress and waiting forms. Modal dialogs block the calling code, so a
 * WinForms timer on the test thread is started before each dialog. The timer ticks inside the
 * dialog's message loop, inspects the visible controls, then clicks a button or closes the form.
 * Pump and DoEvents let a non-modal form process its pending messages before the test reads it.
 * Files written next to the program and static event subscriptions are undone in finally blocks.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Engine;
using ProcessGui;
using UtilitiesGui;
using Xunit;

namespace Program.Tests
{
  public unsafe class ProcessGuiTests
  {
    static T Get<T>( Control parent, string name ) where T : Control => (T)parent.Controls.Find( name, true )[0];

    // Runs the handler on each tick of the test thread's message loop until it returns true.
    static Timer Every( int interval, Func<bool> handler )
    {
      // The handler runs only while a message loop on this thread is pumping, for example inside
      // ShowDialog or DoEvents.
      Timer timer = new Timer { Interval = interval };
      // Returning true stops the timer, so the handler acts once. Returning false keeps it
      // polling.
      timer.Tick += delegate { if( handler() ) timer.Stop(); };
      timer.Start();
      return timer;
    }

    static void Pump( int milliseconds )
    {
      // Busy-waits for wall-clock time while handling messages, so timer ticks and repaints happen
      // during the wait.
      DateTime end = DateTime.Now.AddMilliseconds( milliseconds );
      while( DateTime.Now < end )
        Application.DoEvents();
    }

    [Fact]
    public void DllChangeFormListsTheProcessDllsOfTheProgramFolderAndReturnsTheChosenOne()
    {
      // Four empty files with a shared prefix. Only the A and B files are expected in the list, so
      // the Gui and Xml files must be filtered out.
      string[] names = { "Zz001ProcessA", "Zz001ProcessB", "Zz001ProcessGui", "Zz001ProcessXml" };
      foreach( string name in names )
        File.WriteAllText( Path.Combine( Application.StartupPath, name + ".dll" ), "" );
      try
      {
        using( DllChangeForm form = new DllChangeForm() )
        {
          string[] listed = null;
          string chosen = null;
          using( Every( 50, () =>
          {
            // Keeps polling until SelectDll has shown the dialog.
            if( !form.Visible )
              return false;
            ListBox list = form.Controls.OfType<ListBox>().Single();
            listed = list.Items.Cast<string>().ToArray();
            list.SelectedIndex = 1;
            // The chosen name is read back from the list, so the test does not depend on the
            // listing order.
            chosen = (string)list.SelectedItem;
            form.Controls.OfType<Button>().Single( b => b.Text == "OK" ).PerformClick();
            return true;
          } ) )
          {
            // Blocks until the timer clicks OK.
            Assert.Equal( DialogResult.OK, form.SelectDll( "Zz001Process" ) );
          }
          // Sorted before comparing, because the form's listing order is not part of the check.
          Assert.Equal( new[] { "Zz001ProcessA", "Zz001ProcessB" }, listed.OrderBy( n => n ) );
          Assert.Equal( chosen, form.DllName );
        }
      }
      finally
      {
        foreach( string name in names )
          File.Delete( Path.Combine( Application.StartupPath, name + ".dll" ) );
      }
    }

    [Fact]
    public void DllChangeFormReportsCancelAndOkWithoutDllsGivesTheEmptyProcess()
    {
      using( DllChangeForm form = new DllChangeForm() )
      {
        // The first dialog is cancelled. Returning false then keeps the timer alive for the second
        // dialog, and setting click to OK makes that click the last one.
        string click = "Cancel";
        using( Every( 50, () =>
        {
          if( !form.Visible )
            return false;
          form.Controls.OfType<Button>().Single( b => b.Text == click ).PerformClick();
          return click == "OK";
        } ) )
        {
          Assert.Equal( DialogResult.Cancel, form.SelectDll( "Zz001None" ) );
          // After a cancel the chosen name is empty.
          Assert.Equal( "", form.DllName );
          click = "OK";
          Assert.Equal( DialogResult.OK, form.SelectDll( "Zz001None" ) );
        }
        // With no matching DLLs, OK yields the prefix followed by "EmptyProcess": "Zz001None"
        // becomes "Zz001NoneEmptyProcess".
        Assert.Equal( "Zz001NoneEmptyProcess", form.DllName );
      }
    }

    // Both exception forms run their dialog on a thread of their own; the test thread's timer
    // reads the open dialog and closes it through its thread.
    static string ReadAndClose<TForm>( Action show, string control ) where TForm : Form
    {
      string text = null;
      using( Every( 50, () =>
      {
        // Takes the first visible dialog of the requested type. None may be shown yet, which keeps
        // the timer polling.
        TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault( f => f.Visible );
        if( form == null )
          return false;
        // Invoke runs the read and the close on the dialog's own thread, which owns its controls.
        form.Invoke( (MethodInvoker)delegate { text = Get<Control>( form, control ).Text; form.Close(); } );
        return true;
      } ) )
      {
        show();
      }
      // Stays null if no visible dialog was found while show ran.
      return text;
    }

    [Fact]
    public void ExceptionFormShowsTheMessageGiven()
    {
      string text = ReadAndClose<ExceptionForm>( () => ExceptionForm.Show( "Could not save the session.", "System.IO.IOException: disk full", null ), "mpCatchMessageLabel" );
      Assert.Equal( "Could not save the session.", text );
    }

    [Fact]
    public void UnhandledExceptionFormHoldsTheStackTraceGiven()
    {
      // The trace is built from an exception that is never thrown, so it is a fixed, known string
      // to compare against.
      string trace = new InvalidOperationException( "boom" ).ToString();
      Assert.Equal( trace, ReadAndClose<UnhandledExceptionForm>( () => UnhandledExceptionForm.Show( trace, null ), "mpStackTraceTextBox" ) );
    }

    [Fact]
    public void ColorMapKeepsItsLimitsOrderedWhenALimitIsTypedPastAnother()
    {
      using( Form form = new Form() )
      {
        ColorMapControl map = new ColorMapControl();
        form.Controls.Add( map );
        form.Show();
        map.SetValue( 1.0f, -1.0f, 0.5f, -0.5f );
        ErrorBoundaries* told = null;
        int count = 0;
        // Records the pointer it is given and counts calls, to check one event and the identity of
        // the boundaries.
        ColorMapControl.ValueChangedDelegate listener = p => { told = (ErrorBoundaries*)p; count++; };
        // ValueChanged is static, so the listener is removed in finally to keep it from seeing
        // other tests' maps.
        ColorMapControl.ValueChanged += listener;
        try
        {
          TextBox lowerNominal = Get<TextBox>( map, "mpLowerNominalTextBox" );
          // The value is given in millimetres and converted to the display unit. 0.8 lies above
          // the upper nominal 0.5, so the control raises the upper nominal to 0.8 as well.
          lowerNominal.Text = UnitsManager.MillimeterToLengthUnit( 0.8 ).ToString();
          // Text that is not a number raises no event and changes no limit, so count stays 1 and
          // the text is left as typed.
          lowerNominal.Text = "x";
          ErrorBoundaries* b = (ErrorBoundaries*)map.Boundaries;
          Assert.Equal( 1, count );
          Assert.True( told == b );
          // Float values after unit conversion are compared within 1e-4.
          Assert.Equal( new[] { -1.0f, 0.8f, 0.8f, 1.0f }, new[] { b->mLowerCritical, b->mLowerNominal, b->mUpperNominal, b->mUpperCritical }, new ToleranceComparer() );
          Assert.Equal( UnitsManager.MillimeterToLengthUnit( 0.8f ).ToString( UnitsManager.LengthUnitMicroFormat() ), Get<TextBox>( map, "mpUpperNominalTextBox" ).Text );
          Assert.Equal( "x", lowerNominal.Text );
        }
        finally
        {
          ColorMapControl.ValueChanged -= listener;
        }
      }
    }

    class ToleranceComparer : System.Collections.Generic.IEqualityComparer<float>
    {
      public bool Equals( float a, float b ) => Math.Abs( a - b ) < 1e-4;
      /// <summary>
      /// Every value hashes to 0. Values equal within the tolerance must hash alike, and a constant
      /// hash meets that for any pair.
      /// </summary>
      public int GetHashCode( float a ) => 0;
    }

    [Fact]
    public void ZentenoPointFieldsTakeOnlyNumbers()
    {
      using( Form form = new Form() )
      {
        ZentenoPointControl point = new ZentenoPointControl { ReadOnly = false };
        form.Controls.Add( point );
        form.Show();
        TextBox x = point.Controls.OfType<TextBox>().Single( t => t.Name == "mpXTextBox" );
        x.Focus();
        // The box already holds one decimal separator, as text "1.5" in the current culture.
        x.Text = "1" + System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator + "5";
        Application.DoEvents();
        // Calls the private key handler directly with fresh event args. The result is Handled,
        // where true means the key was swallowed.
        Func<string, char, bool> swallowed = ( handler, key ) =>
        {
          KeyPressEventArgs e = new KeyPressEventArgs( key );
          typeof( ZentenoPointControl ).GetMethod( handler, BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( point, new object[] { x, e } );
          return e.Handled;
        };
        char separator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator[0];
        Assert.False( swallowed( "mpTextBox_KeyPress", '7' ) );
        Assert.False( swallowed( "mpTextBox_KeyPress", '-' ) );
        Assert.False( swallowed( "mpTextBox_KeyPress", '\b' ) );
        Assert.True( swallowed( "mpTextBox_KeyPress", 'a' ) );
        // Rejected because the text already contains a separator.
        Assert.True( swallowed( "mpTextBox_KeyPress", separator ) );
        x.SelectionStart = x.Text.Length;
        // With the caret at the end instead of the start, the minus sign is now rejected.
        Assert.True( swallowed( "mpTextBox_KeyPress", '-' ) );
        Assert.True( swallowed( "mpTextBox_Int_KeyPress", '-' ) );
        Assert.False( swallowed( "mpTextBox_Int_KeyPress", '4' ) );
      }
    }

    [Fact]
    public void ProgressFormShowsOneRowPerRunningOperationWithItsStepCount()
    {
      using( ProgressUpdateForm form = new ProgressUpdateForm( true ) )
      {
        // Writes into the list held by the form's own indicator, so the form displays these
        // entries.
        var indicators = Native.Of<ProgressIndicator.State>( form.GetProgressIndicator() ).mpIndicators;
        indicators.Add( new ProgressIndicator.Indicator { mOperation = ProgressIndicator.OperationId.Type.PROCESS_MANAGER_SAVING_SCAN, mProgress = 2, mMaxProgress = 4 } );
        // The progress of 7 exceeds the maximum of 5. The row reads "5 of 5" and its bar shows 5,
        // so the progress is capped at the maximum.
        indicators.Add( new ProgressIndicator.Indicator { mOperation = ProgressIndicator.OperationId.Type.XML_FILE_WRITING_DATA, mProgress = 7, mMaxProgress = 5 } );
        form.ShowFormStoppable( "Saving", null, false );
        Pump( 300 );
        var labels = form.Controls.OfType<Label>().Where( l => l.Visible ).Select( l => l.Text ).ToArray();
        var bars = form.Controls.OfType<ProgressBar>().Where( b => b.Visible ).ToArray();
        Assert.Equal( new[] { "Process manager saving scan 2 of 4", "Xml file writing data 5 of 5" }, labels );
        Assert.Equal( new[] { 2, 5 }, bars.Select( b => b.Value ) );
        Button stop = Get<Button>( form, "mpStopTaskButton" );
        Assert.True( stop.Visible );
        // Each row takes 55 pixels. Two rows plus the stop button and 10 pixels give the client
        // height.
        Assert.Equal( 2 * 55 + stop.Height + 10, form.ClientSize.Height );
        stop.PerformClick();
        // GetStopRequested returns a pointer to the flag, and [0] reads it.
        Assert.True( form.GetStopRequested()[0] );
        Assert.False( stop.Enabled );
        form.CloseForm();
      }
    }

    [Fact]
    public void ProgressFormClosedCanStillBeDisposed()
    {
      using( ProgressUpdateForm form = new ProgressUpdateForm( true ) )
      {
        form.ShowFormStoppable( "Saving", null, false );
        Pump( 300 );
        // Closing directly is followed by Dispose at the end of the using block, which must not
        // throw.
        form.Close();
      }
    }

    [Fact]
    public void WaitingFormStopButtonRaisesTheStopFlagOnce()
    {
      using( WaitingForm form = new WaitingForm( true ) )
      {
        form.ShowFormStoppable( "Waiting", null, false );
        Application.DoEvents();
        Assert.False( *form.GetStopRequested() );
        Button stop = Get<Button>( form, "mpStopButton" );
        stop.PerformClick();
        Assert.True( *form.GetStopRequested() );
        // The click disables the button, so the flag can be raised only once.
        Assert.False( stop.Enabled );
        form.CloseForm();
      }
    }

    [Fact]
    public void WaitingFormDialogShowsAgainAfterItWasClosed()
    {
      using( WaitingForm form = new WaitingForm( true ) )
      {
        // Runs twice to show that a closed dialog can be shown again.
        for( int i = 0; i < 2; i++ )
        {
          form.ShowFormDialog( "Waiting", null, false );
          DateTime end = DateTime.Now.AddSeconds( 3 );
          // ShowFormDialog returns before the form is visible, so the test polls for up to three
          // seconds.
          while( !form.Visible && DateTime.Now < end )
            Pump( 50 );
          Assert.True( form.Visible );
          form.CloseForm();
          Assert.False( form.Visible );
        }
      }
    }
  }
}
