#pragma warning disable 1591

namespace AcquisitionHandyScanGui
{
  using System.Resources;
  using System.Windows.Forms;

  partial class AcquisitionHandyScanGui
  {
    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        try
        {
          Dispose();
        }
        finally
        {
          base.Dispose( true );
        }
      } // if( disposing )
      else
      {
        base.Dispose( false );
      }
    } // AcquisitionHandyScanGui.Dispose
  } // AcquisitionHandyScanGui
} // AcquisitionHandyScanGui

#pragma warning restore 1591
