/*
 * Owns one parameter object per configuration category and relays their change notifications to
 * the form as events. The constructor creates each category and passes itself, so that a category
 * such as UserParametersFacets can call back into the matching Send_ method. The tracking category
 * is instead fetched from the tracker manager GUI, and the manager subscribes to its events. Every
 * Send_ method and tracking handler raises its event only while mBlockEvent is false, which
 * ResetAllParameters uses to silence events during a bulk reset. UserParametersBase supplies the
 * shared changed flag, pop-up switch and string resources each category builds on.
 */
using System;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using TrackerGui;
using PhotoDisplay;

namespace ConfigurationGui
{
  /// <summary>
  /// class to hold the configuration parameters for Photogrammetry
  /// </summary>
  public class UserParametersManager : IDisposable
  {
    /// <summary>
    /// Nulling every field first means that categories not yet created read as null while the
    /// category constructors run with this partly built manager.
    /// </summary>
    public UserParametersManager(ConfigurationGuiForm ppConfigurationGuiForm)
    {
      mBlockEvent = false;
      mpParametersFeatures = null;
      mpParametersEntities = null;
      mpParametersSurface = null;
      mpParametersFacets = null;
      mpParametersTexture = null;
      mpParametersTracking = null;
      mpParametersModel = null;
      mpParametersModelFeatures = null;

      mpConfigurationGuiForm = ppConfigurationGuiForm;

      //create each parameters class
      mpParametersFeatures = new UserParametersFeatures(ppConfigurationGuiForm, this);
      mpParametersEntities = new UserParametersEntities(ppConfigurationGuiForm, this);
      mpParametersSurface = new UserParametersSurface(ppConfigurationGuiForm, this);
      mpParametersFacets = new UserParametersFacets(ppConfigurationGuiForm, this);
      mpParametersTexture = new UserParametersTexture(ppConfigurationGuiForm, this);
      // This needs mpConfigurationGuiForm, assigned above. The tracking parameters come from the
      // tracker manager rather than being created here, so this manager only subscribes to their
      // events, and Dispose unsubscribes.
      mpParametersTracking = mpConfigurationGuiForm.GetTrackerManagerGui().GetUserParametersTracking();
      mpParametersModel = new UserParametersModel(ppConfigurationGuiForm, this);
      mpParametersModelFeatures = new UserParametersModelFeatures(ppConfigurationGuiForm, this);

      mpParametersTracking.ParametersChanged += new UserParametersTracking.ParametersChangedDelegate(mpParametersTracking_ParametersChanged);
      mpParametersTracking.ParametersUpdated += new UserParametersTracking.ParametersUpdatedDelegate(mpParametersTracking_ParametersUpdated);
    }

    /// <summary>
    /// Removing a newly built delegate works because delegate equality compares target and method,
    /// so this detaches exactly the handlers added in the constructor.
    /// </summary>
    private void DetachTrackingEvents()
    {
      mpParametersTracking.ParametersChanged -= new UserParametersTracking.ParametersChangedDelegate(mpParametersTracking_ParametersChanged);
      mpParametersTracking.ParametersUpdated -= new UserParametersTracking.ParametersUpdatedDelegate(mpParametersTracking_ParametersUpdated);
    }

    /// <summary>
    /// Raised both by outside calls and by the tracking ParametersUpdated handler. Like every Send_
    /// method, it does nothing while mBlockEvent is true or while nobody is subscribed.
    /// </summary>
    public void Send_ParametersUpdated()
    {
      if (!mBlockEvent)
      {
        if (UserParametersUpdated != null)
        {
          UserParametersUpdated();
        }
      }
    }

    //Features user parameters
    public bool IsFeaturesParametersChanged()
    {
      return (mpParametersFeatures.IsParametersChanged());
    }

    public UserParametersFeatures GetFeaturesParameters()
    {
      return mpParametersFeatures;
    }

    public void Send_FeaturesParametersChanged()
    {
      if (!mBlockEvent)
      {
        if (FeaturesUserParametersChanged != null)
        {
          FeaturesUserParametersChanged();
        }
      }
    }

    //Entities user parameters
    public UserParametersEntities GetEntitiesParameters()
    {
      return mpParametersEntities;
    }

    //Surface user parameters
    public bool IsSurfaceParametersChanged()
    {
      return (mpParametersSurface.IsParametersChanged());
    }

    public UserParametersSurface GetSurfaceParameters()
    {
      return mpParametersSurface;
    }

    public void Send_SurfaceParametersChanged()
    {
      if (!mBlockEvent)
      {
        if (SurfaceUserParametersChanged != null)
        {
          SurfaceUserParametersChanged();
        }
      }
    }

    //Facets user parameters
    public bool IsFacetsParametersChanged()
    {
      return (mpParametersFacets.IsParametersChanged());
    }

    public UserParametersFacets GetFacetsParameters()
    {
      return mpParametersFacets;
    }

    public void Send_FacetsParametersChanged()
    {
      if (!mBlockEvent)
      {
        if (FacetsUserParametersChanged != null)
        {
          FacetsUserParametersChanged();
        }
      }
    }

    //Texture user parameters
    public bool IsTextureParametersChanged()
    {
      return (mpParametersTexture.IsParametersChanged());
    }

    public UserParametersTexture GetTextureParameters()
    {
      return mpParametersTexture;
    }

    public void Send_TextureParametersChanged()
    {
      if (!mBlockEvent)
      {
        if (TextureUserParametersChanged != null)
        {
          TextureUserParametersChanged();
        }
      }
    }

    public void Send_TextureContrastBrightnessApplied()
    {
      if (!mBlockEvent)
      {
        if (TextureContrastBrightnessApplied != null)
        {
          TextureContrastBrightnessApplied();
        }
      }
    }

    //Tracking user parameters
    public bool IsTrackingParametersChanged()
    {
      return (mpParametersTracking.IsParametersChanged());
    }

    public UserParametersTracking GetTrackingParameters()
    {
      return mpParametersTracking;
    }

    /// <summary>
    /// Raises SequencesUserParametersChanged, the same event the tracking ParametersChanged handler
    /// raises, so direct calls and tracking-side changes reach the same subscribers.
    /// </summary>
    public void Send_TrackingParametersChanged()
    {
      if (!mBlockEvent)
      {
        if (SequencesUserParametersChanged != null)
        {
          SequencesUserParametersChanged();
        }
      }
    }

    //Model user parameters
    public bool IsModelParametersChanged()
    {
      return (mpParametersModel.IsParametersChanged());
    }

    public UserParametersModel GetModelParameters()
    {
      return mpParametersModel;
    }

    public void Send_ModelParametersChanged()
    {
      if (!mBlockEvent)
      {
        if (ModelUserParametersChanged != null)
        {
          ModelUserParametersChanged();
        }
      }
    }

    //Model Features user parameters
    public bool IsModelFeaturesParametersChanged()
    {
      return (mpParametersModelFeatures.IsParametersChanged());
    }

    public UserParametersModelFeatures GetModelFeaturesParameters()
    {
      return mpParametersModelFeatures;
    }

    public void Send_ModelFeaturesParametersChanged()
    {
      if (!mBlockEvent)
      {
        if (ModelFeaturesUserParametersChanged != null)
        {
          ModelFeaturesUserParametersChanged();
        }
      }
    }

    //reset all parameters class
    public void ResetAllParameters()
    {
      // mBlockEvent is held true across all seven resets so that any Send_ call they make raises
      // no event; the entities category is not reset here.
      mBlockEvent = true;
      mpParametersFeatures.ResetParameters();
      mpParametersSurface.ResetParameters();
      mpParametersFacets.ResetParameters();
      mpParametersTexture.ResetParameters();
      mpParametersTracking.ResetParameters();
      mpParametersModel.ResetParameters();
      mpParametersModelFeatures.ResetParameters();
      mBlockEvent = false;
    }

    /// <summary>
    /// Toggles pop-ups for six categories; the entities and tracking objects are not called, so
    /// their pop-up setting is left as is.
    /// </summary>
    public void EnablePopUps()
    {
      mpParametersFeatures.EnablePopUps();
      mpParametersSurface.EnablePopUps();
      mpParametersFacets.EnablePopUps();
      mpParametersTexture.EnablePopUps();
      mpParametersModel.EnablePopUps();
      mpParametersModelFeatures.EnablePopUps();
    }

    public void DisablePopUps()
    {
      mpParametersFeatures.DisablePopUps();
      mpParametersSurface.DisablePopUps();
      mpParametersFacets.DisablePopUps();
      mpParametersTexture.DisablePopUps();
      mpParametersModel.DisablePopUps();
      mpParametersModelFeatures.DisablePopUps();
    }

    /// <summary>
    /// Forwards the tracking category's change to the form as SequencesUserParametersChanged,
    /// subject to the same mBlockEvent check as the Send_ methods.
    /// </summary>
    private void mpParametersTracking_ParametersChanged()
    {
      // send a SequencesUserParametersChanged event to the form
      // to properly update the timeline
      if (!mBlockEvent)
      {
        if (SequencesUserParametersChanged != null)
        {
          SequencesUserParametersChanged();
        }
      }
    }

    private void mpParametersTracking_ParametersUpdated()
    {
      // send a UserParametersUpdated event to the form
      // to properly update the timeline
      if (!mBlockEvent)
      {
        if (UserParametersUpdated != null)
        {
          UserParametersUpdated();
        }
      }
    }

    /// <summary>
    /// Detaching matters because the tracking object comes from the tracker manager rather than
    /// being created here, and its event subscriptions would otherwise keep a reference to this
    /// manager.
    /// </summary>
    protected virtual void Dispose(bool pDisposing)
    {
      if (pDisposing)
      {
        DetachTrackingEvents();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    
    /// <summary>
    /// Each event takes no arguments, so subscribers learn only which category changed.
    /// </summary>
    public delegate void UserParametersUpdatedDelegate();
    public event UserParametersUpdatedDelegate UserParametersUpdated;

    public delegate void FeaturesUserParametersChangedDelegate();
    public event FeaturesUserParametersChangedDelegate FeaturesUserParametersChanged;
    public delegate void SurfaceUserParametersChangedDelegate();
    public event SurfaceUserParametersChangedDelegate SurfaceUserParametersChanged;
    public delegate void FacetsUserParametersChangedDelegate();
    public event FacetsUserParametersChangedDelegate FacetsUserParametersChanged;
    public delegate void TextureUserParametersChangedDelegate();
    public event TextureUserParametersChangedDelegate TextureUserParametersChanged;
    public delegate void TextureContrastBrightnessAppliedDelegate();
    public event TextureContrastBrightnessAppliedDelegate TextureContrastBrightnessApplied;
    public delegate void SequencesUserParametersChangedDelegate();
    public event SequencesUserParametersChangedDelegate SequencesUserParametersChanged;
    public delegate void ModelUserParametersChangedDelegate();
    public event ModelUserParametersChangedDelegate ModelUserParametersChanged;
    public delegate void ModelFeaturesUserParametersChangedDelegate();
    public event ModelFeaturesUserParametersChangedDelegate ModelFeaturesUserParametersChanged;

    /// <summary>
    /// True only inside ResetAllParameters; while it is set, every Send_ method and both tracking
    /// handlers stay silent.
    /// </summary>
    private bool mBlockEvent;
    private UserParametersFeatures mpParametersFeatures;
    private UserParametersEntities mpParametersEntities;
    private UserParametersSurface mpParametersSurface;
    private UserParametersFacets mpParametersFacets;
    private UserParametersTexture mpParametersTexture;
    private UserParametersTracking mpParametersTracking;
    private UserParametersModel mpParametersModel;
    private UserParametersModelFeatures mpParametersModelFeatures;

    private ConfigurationGuiForm mpConfigurationGuiForm;
  }

  /// <summary>
  /// abstract class to hold a category of configuration parameters
  /// </summary>
  public abstract class UserParametersBase
  {
    /// <summary>
    /// The numeric values are explicit, so casting a level to int yields 10, 9 or 8 rather than 0
    /// to 2.
    /// </summary>
    public enum ResolutionLevel
    {
      High = 10,
      Medium = 9,
      Low = 8,
    }

    /// <summary>
    /// Indices 0 to 5 pair a minimum and a maximum for each axis, in X, Y, Z order.
    /// </summary>
    public enum ClippingPlanesType
    {
      MinimumX = 0,
      MaximumX = 1,
      MinimumY = 2,
      MaximumY = 3,
      MinimumZ = 4,
      MaximumZ = 5,
    }

    public enum FitVolumeMode
    {
      FitAllCurves = 0,
      FitSelection = 1,
    }

    /// <summary>
    /// A new category starts unchanged with pop-ups on. The resource manager reads the
    /// ConfigurationGui.StringTable resources from this assembly and looks strings up on demand.
    /// </summary>
    public UserParametersBase(ConfigurationGuiForm ppConfigurationGuiForm, UserParametersManager ppManager)
    {
      mParametersChanged = false;

      mShowPopUps = true;

      mpConfigurationGuiForm = ppConfigurationGuiForm;
      mpManager = ppManager;

      mpResourceManager = null;
      mpResourceManager = new ResourceManager("ConfigurationGui.StringTable",
                                              Assembly.GetExecutingAssembly());
    }

    /// <summary>
    /// InvalidParameters is 0, so a default UpdateResults value reads as invalid.
    /// </summary>
    public enum UpdateResults
    {
      InvalidParameters = 0,
      ParametersValid = 1,
      ParametersIdentical = 2,
    }

    abstract public UpdateResults ValidateParameters();

    abstract public bool ApplyParameters();

    abstract public void ResetParameters();

    /// <summary>
    /// Abstract so that each category chooses which manager notification to raise;
    /// UserParametersFacets calls Send_FacetsParametersChanged.
    /// </summary>
    abstract internal void SetParametersChanged(bool pChanged);

    internal virtual bool IsParametersChanged()
    {
      return mParametersChanged;
    }

    internal virtual void EnablePopUps()
    {
      mShowPopUps = true;
    }

    internal virtual void DisablePopUps()
    {
      mShowPopUps = false;
    }

    /// <summary>
    /// Shows a modal OK box owned by the parent form; while pop-ups are disabled the message is
    /// dropped, not queued.
    /// </summary>
    internal void PopMessageBoxOk(string pMessage, string pTitle)
    {
      if (mShowPopUps)
      {
        MessageBox.Show( mpConfigurationGuiForm.GetParentForm()
          , pMessage, pTitle
          , MessageBoxButtons.OK
        );
      }
    }

    /// <summary>
    /// Set through SetParametersChanged and read by IsParametersChanged, which the manager's
    /// Is...ParametersChanged methods forward to.
    /// </summary>
    protected bool mParametersChanged;

    protected bool mShowPopUps;

    protected ConfigurationGuiForm mpConfigurationGuiForm;
    protected UserParametersManager mpManager;

    /// <summary>
    /// Created per category instance in the constructor, so each category has its own
    /// ResourceManager over the same string table.
    /// </summary>
    protected ResourceManager mpResourceManager;
  }
}
