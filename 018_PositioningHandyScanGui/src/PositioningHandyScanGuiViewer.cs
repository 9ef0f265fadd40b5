/*
 * Builds the 3D viewer's command list for a positioning session: a four-corner background first,
 * then the positioning model and sensor-travel curves when both pointers are attached. Colors are
 * created only in AttachViewer3d, and drawing needs that same viewer, so the viewer must be
 * attached before anything appears. AttachData, SetRunning and AttachProcess replace the viewpoint
 * command, and most of them also rebuild the list. A clear rebuild flushes the viewer cache and
 * leaves only the background. The running flag feeds the viewpoint and, when it goes from running
 * to stopped, also clears the cache.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
// using Utilities; (no such namespace: nothing of it is used here)
using Viewer3d;

namespace PositioningHandyScanGui
{
  public unsafe class PositioningHandyScanGuiViewer : IDisposable
  {
    public PositioningHandyScanGuiViewer()
    {
      mpViewer = null;
      mRunning = false;
      mpPositioningModel = null;
      mpSensorTravel = null;
      // Overrides the field initializer of 0. This value is passed unchanged to every
      // DrawCurves3dCommand built.
      mCurve3dDistanceThreshold = 100.0f;
      return;
    }

    //Destructor
    void Destroy()
    {
    }

   #region Viewer3d members

    /// <summary>
    /// A null argument is ignored, so any earlier viewer and its colors stay in place. Colors are
    /// built before the first rebuild because the background command reads them.
    /// </summary>
    public void AttachViewer3d(Viewer3dControl ppViewer)
    {
      if (ppViewer != null)
      {
        mpViewer = ppViewer;
        InitializeColor3d();
        //
        if (mpViewer != null)
        {
          UpdateViewer3dCommands(false);
        }
      }
    }

    /// <summary>
    /// Stores the pointer and reissues only the viewpoint command. The command list is not rebuilt
    /// here.
    /// </summary>
    public void AttachProcess(PositioningHandyScan* ppProcess)
    {
      mpProcess = ppProcess;
      CreateViewpointCommand();
    }

    /// <summary>
    /// Both pointers must be non-null to be kept. If either is null, both are cleared, so a
    /// half-attached pair never reaches the drawing commands. For example, (model, null) clears
    /// both and rebuilds with clear set, leaving only the background.
    /// </summary>
    public void AttachData(j* ppPositioningModel, y* ppSensorTravel)
    {
      if (ppPositioningModel != null && ppSensorTravel != null)
      {
        mpPositioningModel = ppPositioningModel;
        mpSensorTravel = ppSensorTravel;

        CreateViewpointCommand();
        UpdateViewer3dCommands(false);
      }
      else
      {
        mpPositioningModel = null;
        mpSensorTravel = null;

        CreateViewpointCommand();
        UpdateViewer3dCommands(true);
      }

      if (mpViewer != null)
      {
        mpViewer.RefreshRequested(true);
      }
    }

    public void UpdateInterface()
    {
      if (mpViewer != null)
      {
        UpdateViewer3dCommands(false);
      }
    }

    public void RefreshViewer3d()
    {
      if (mpViewer != null)
      {
        mpViewer.RefreshRequested(true);
      }
    }

    public void ClearViewer3d()
    {
      if (mpViewer != null)
      {
        UpdateViewer3dCommands(true);
      }
    }

    public void Update()
    {
      if (mpViewer != null)
      {
        UpdateViewer3dCommands(false);
      }
    }

    /// <summary>
    /// Whenever a viewer is attached, the list is rebuilt from scratch between BeginUpdateCommands
    /// and EndUpdateCommands, with the background command always added first.
    /// </summary>
    public void UpdateViewer3dCommands([MarshalAs(UnmanagedType.U1)] bool pClearViewer)
    {
      if (mpViewer != null)
      {
        mpViewer.BeginUpdateCommands();
        mpViewer.ClearCommands();
        mpViewer.ClearSelectionCommands();
        mpViewer.AddCommand(new DrawBackgroundCommand(mpBackgroundTopLeftColor3d, mpBackgroundTopRightColor3d, mpBackgroundBottomLeftColor3d, mpBackgroundBottomRightColor3d));
        //
        if (pClearViewer == false)
        {
          CreatePositioningModelCommand();
          CreateCurve3dCommand();
        }
        else
        {
          // Clearing skips the model and curve commands and drops the viewer's cached data
          // instead.
          mpViewer.ClearViewerCache();
        }
        //
        mpViewer.EndUpdateCommands();
      }
    }

    public void SetRunning([MarshalAs(UnmanagedType.U1)] bool pRunning)
    {
      bool lRunning = true;
      // The cache is cleared only on a change from running to stopped. Starting, or staying in the
      // same state, keeps it.
      if (mRunning == lRunning && !pRunning && mpViewer != null)
      {
        mpViewer.ClearViewerCache();
      }
      mRunning = pRunning;
      // The viewpoint is built from mRunning, so it is replaced after the flag changes.
      CreateViewpointCommand();

      if (mpViewer != null)
      {
        UpdateViewer3dCommands(false);
      }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsRunning()
    {
      return mRunning;
    }

    internal void CreateViewpointCommand()
    {
      if (mpViewer != null)
      {
        // With a model attached, the viewpoint uses the model, the travel and the running flag.
        // Otherwise a plain SetViewpointCommand is used.
        if (mpPositioningModel != null)
        {
          mpViewer.ChangeViewpointCommand(new SetViewpointPositioningModelCommand(mpPositioningModel, mpSensorTravel, mRunning));
        }
        else
        {
          mpViewer.ChangeViewpointCommand(new SetViewpointCommand(true));
        }
      }
    }

    /// <summary>
    /// These two helpers dereference mpViewer without a check. They are only called from
    /// UpdateViewer3dCommands, inside its null test.
    /// </summary>
    void CreatePositioningModelCommand()
    {
      j* lpPositioningModel = mpPositioningModel;
      if (lpPositioningModel != null)
      {
        mpViewer.AddCommand(new DrawSet3dCommand(lpPositioningModel, mpPositioningModelColor3d, true));
      }
    }

    void CreateCurve3dCommand()
    {
      y* lpSensorTravel = mpSensorTravel;
      if (lpSensorTravel != null)
      {
        mpViewer.AddCommand(new DrawCurves3dCommand(lpSensorTravel, mpSensorTravelColor3d, mCurve3dDistanceThreshold));
      }
    }

    /// <summary>
    /// Each color gets a display name, a default, spSubRegistryPath and its own key. Both top
    /// corners share one default, and both bottom corners share a darker one.
    /// </summary>
    void InitializeColor3d()
    {
      if (mpViewer != null)
      {
        Color lColor;

        lColor = Color.FromArgb(255, 191, 191, 255);
        mpBackgroundTopLeftColor3d = new Color3d("Background Top Left", lColor, spSubRegistryPath, "ColorOfBackgroundTopLeft");

        lColor = Color.FromArgb(255, 191, 191, 255);
        mpBackgroundTopRightColor3d = new Color3d("Background Top Right", lColor, spSubRegistryPath, "ColorOfBackgroundTopRight");

        lColor = Color.FromArgb(255, 64, 64, 255);
        mpBackgroundBottomLeftColor3d = new Color3d("Background Bottom Left", lColor, spSubRegistryPath, "ColorOfBackgroundBottomLeft");

        lColor = Color.FromArgb(255, 64, 64, 255);
        mpBackgroundBottomRightColor3d = new Color3d("Background Bottom Right", lColor, spSubRegistryPath, "ColorOfBackgroundBottomRight");

        lColor = Color.FromArgb(255, 255, 255, 0);
        mpPositioningModelColor3d = new Color3d("Positioning Model", lColor, spSubRegistryPath, "ColorOfPositioningModel");

        lColor = Color.FromArgb(255, 0, 0, 0);
        mpSensorTravelColor3d = new Color3d("Sensor Travel", lColor, spSubRegistryPath, "ColorOfSensorTravel");
      }
    }

    internal Viewer3dControl mpViewer;
    #endregion

    #region IDisposable members
    /// <summary>
    /// Destroy runs only when called through the public Dispose, which passes true.
    /// </summary>
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
    {
      if (e)
      {
        Destroy();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion

    unsafe PositioningHandyScan* mpProcess = null;
    bool mRunning = false;
    unsafe j* mpPositioningModel = null;
    unsafe y* mpSensorTravel = null;

    float mCurve3dDistanceThreshold = 0;

    Viewer3d.Color3d mpBackgroundTopLeftColor3d = null;
    Viewer3d.Color3d mpBackgroundTopRightColor3d = null;
    Viewer3d.Color3d mpBackgroundBottomLeftColor3d = null;
    Viewer3d.Color3d mpBackgroundBottomRightColor3d = null;
    Viewer3d.Color3d mpPositioningModelColor3d = null;
    Viewer3d.Color3d mpSensorTravelColor3d = null;

    /// <summary>
    /// Common path argument shared by all six Color3d instances.
    /// </summary>
    static string spSubRegistryPath = "PositioningHandyScanGuiViewerColor";
  };
}
