/*
 * Holds a pair made of a 3D viewer control and a model control, a native positioning model
 * pointer, and a set of Color3d values. The colours cover four background corners and the green,
 * yellow, red and inactive feature states. A static sub-path string is shared by every instance.
 * IDisposable lets callers release an instance with using or an explicit Dispose, which runs
 * Dispose(true) and then suppresses finalization.
 */
using System;
using Microsoft.Win32;
using Viewer3d;

namespace PositioningHandyScanGui
{
  public class AiconViewer : IDisposable
  {
    #region Members
    /// <summary>
    /// Internal rather than private, so other types in this assembly can reach the viewer and the
    /// model control directly.
    /// </summary>
    internal Viewer3dControl mpViewer;
    internal AiconModelControl mpControl;
    private bool mRunning;
    /// <summary>
    /// Native model pointer. The constructor sets it to null and nothing in this class allocates
    /// it.
    /// </summary>
    private unsafe PositioningModel* mpPositioningModel;
    private Color3d mpBackgroundTopLeftColor3d;
    private Color3d mpBackgroundTopRightColor3d;
    private Color3d mpBackgroundBottomLeftColor3d;
    private Color3d mpBackgroundBottomRightColor3d;
    private Color3d mpGreenFeaturesColor3d;
    private Color3d mpYellowFeaturesColor3d;
    private Color3d mpRedFeaturesColor3d;
    private Color3d mpInactiveFeaturesColor3d;
    /// <summary>
    /// Static, so every AiconViewer reads the same sub-path value, and changing it affects all
    /// instances.
    /// </summary>
    private static String spSubRegistryPath="AiconViewerColor";
    #endregion

    #region Constructors and Destructors

      /// <summary>
      /// Only the references, the pointer and mRunning are reset here. The colour fields keep their
      /// default values.
      /// </summary>
      public unsafe AiconViewer()
      {//Constructor (Version 1)
        mpViewer=null;
        mpControl=null;
        mRunning=false;
        mpPositioningModel=null;
      }//AiconViewer() 
      
      private void Initialize()
      {//Initialize()
      }//Initialize()

    #endregion

    #region Accessors and Mutators
      public void AttachViewer3d(Viewer3dControl ppViewer, AiconModelControl ppControl)
      {//Attach()
      }//Attach() 
      
      public void UpdateInterface()
      {//UpdateInterface()
      }//UpdateInterface()

      public void RefreshViewer3d()
      {//UpdateViewer()
      }//UpdateViewer() 

      public void ClearViewer3d()
      {//ClearViewer3d()
      }//ClearViewer3d() 

    #endregion

    #region Methods
    
    public void Update()
    {//Update()
    }//Update() 
    
    public void UpdateViewer3dCommands(bool pClearViewer)
    {//UpdateViewer3dCommands()
    }//UpdateViewer3dCommands() 
    
    internal void CreateViewpointCommand()
    {//CreateViewpointCommand()
    }//CreateViewpointCommand() 

    private void CreateInactiveFeaturesCommand()
    {//CreateInactiveFeaturesCommand()
    }//CreateInactiveFeaturesCommand() 
    
    private void CreateReferenceCrossCommand()
    {//CreateReferenceCrossCommand()
    }//CreateReferenceCrossCommand() 

    private void CreateScaleBarCommand()
    {//CreateScaleBarCommand()
    }//CreateScaleBarCommand() 

    private void CreateCodedFeaturesCommand()
    {//CreateCodedFeaturesCommand()
    }//CreateCodedFeaturesCommand() 

    private void CreateUncodedFeaturesCommand()
    {//CreateUncodedFeaturesCommand()
    }//CreateUncodedFeaturesCommand() 

    private void InitializeColor3d()
    {//InitializeColor3d()
    }//InitializeColor3d()
    #endregion

    #region Destructors
    
      //Dispose
      protected virtual void Dispose(Boolean disposing)
      {//Dispose()
      }//Dispose()
      
      // Disposed
      public void Dispose()
      {//Disposed()
        // Runs the managed clean-up path through the virtual overload, so a subclass that
        // overrides Dispose(Boolean) is included.
        Dispose(true);
        // Tells the garbage collector not to run a finalizer for this object, because
        // Dispose(true) has already done the clean-up.
        System.GC.SuppressFinalize(this);
      }//Disposed()
     
    #endregion
  }//public class AiconViewer
}//namespace PositioningHandyScanGui
