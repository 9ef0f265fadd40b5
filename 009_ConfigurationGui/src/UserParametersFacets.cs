/*
 * Holds the facets settings of the configuration GUI: one flag, five values bounded to 0.0 to 1.0,
 * and an unmanaged pointer to a BoundariesFillType object. Each setter stores its value as given
 * and then calls SetParametersChanged(true). That call marks the category changed and asks the
 * owning UserParametersManager to raise FacetsUserParametersChanged. Out-of-range values are
 * corrected only later, when ValidateParameters or a per-value Validate method clamps them. The
 * unmanaged object is released through the Dispose pattern.
 */
using System;
using System.Resources;
using System.Windows.Forms;
using UtilitiesGui;

namespace ConfigurationGui
{
  /// <summary>
  /// class to hold the facets parameters
  /// </summary>
  public partial class UserParametersFacets : UserParametersBase, IDisposable
  {
    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="ppConfigurationGuiForm">associated configuration form</param>
    /// <param name="ppManager">associated configuration manager</param>
    unsafe internal UserParametersFacets(ConfigurationGuiForm ppConfigurationGuiForm, UserParametersManager ppManager)
      : base(ppConfigurationGuiForm, ppManager)
    {
      // The base constructor has already stored the form and the manager, so this reset runs with
      // mpManager set.
      ResetFacetsParameters();
    }

    private unsafe void ReleaseBoundariesFillType()
    {
      // Copying the field to a local, deleting only when it is non-null and then nulling the field
      // lets a second call, such as a repeated Dispose, skip Delete instead of freeing the same
      // object twice.
      BoundariesFillType* pBoundariesFillType = mpBoundariesFillType;
      if (pBoundariesFillType != null)
      {
        BoundariesFillType.Delete(pBoundariesFillType);
      }
      mpBoundariesFillType = null;
    }

    /// <summary>
    /// Clamps the spike and decimate values inline, then calls the validators for the other three
    /// thresholds in order, stopping at the first that reports InvalidParameters. Each of those
    /// validators clamps its value and returns ParametersValid, so a fill-holes threshold of 1.7
    /// becomes 1.0 and the result is ParametersValid. Clamping writes the fields directly and does
    /// not call SetParametersChanged, so no change event is raised.
    /// </summary>
    public unsafe override UserParametersBase.UpdateResults ValidateParameters()
    {
      // check each parameter
      if (mSpikeFilterLevel < 0.0)
      {
        mSpikeFilterLevel = 0.0;
      }
      else if (mSpikeFilterLevel > 1.0)
      {
        mSpikeFilterLevel = 1.0;
      }

      if (mDecimateTriangleThreshold < 0.0)
      {
        mDecimateTriangleThreshold = 0.0;
      }
      else if (mDecimateTriangleThreshold > 1.0)
      {
        mDecimateTriangleThreshold = 1.0;
      }

      if (ValidateRemoveIsolatedPatchesThreshold() == UpdateResults.InvalidParameters)
      {
        return UpdateResults.InvalidParameters;
      }
      if (ValidateBorderFilteringThreshold() == UpdateResults.InvalidParameters)
      {
        return UpdateResults.InvalidParameters;
      }
      if (ValidateFillHolesThreshold() == UpdateResults.InvalidParameters)
      {
        return UpdateResults.InvalidParameters;
      }

      return UpdateResults.ParametersValid;
    }

    //Positioning features filling
    public bool GetPositioningFeaturesFilling()
    {
      return(mFillPositionningFeatures);
    }
    /// <summary>
    /// Like every setter here, it raises the change notification even when the value is unchanged,
    /// because it never compares with the old value.
    /// </summary>
    public void SetPositioningFeaturesFilling(bool pFill)
    {
      mFillPositionningFeatures = pFill;

      SetParametersChanged(true);
    }

    //spike filter
    public double GetSpikeFilterLevel()
    {
      return (mSpikeFilterLevel);
    }
    public void SetSpikeFilterLevel(double pLevel)
    {
      mSpikeFilterLevel = pLevel;

      SetParametersChanged(true);
    }
    /// <summary>
    /// These bounds match the 0.0 and 1.0 limits that ValidateSpikeFilter clamps to, so a control
    /// that takes its range from them stays inside what validation keeps.
    /// </summary>
    public double GetSpikeFilterMinimum()
    {
      return (0.0);
    }
    public double GetSpikeFilterMaximum()
    {
      return (1.0);
    }
    /// <summary>
    /// Clamps into [0.0, 1.0]: -0.2 becomes 0.0, 1.5 becomes 1.0, and 0.4 is left as is. It always
    /// returns ParametersValid.
    /// </summary>
    public UpdateResults ValidateSpikeFilter()
    {
      if (mSpikeFilterLevel < 0.0)
      {
        mSpikeFilterLevel = 0.0;
      }
      else if (mSpikeFilterLevel > 1.0)
      {
        mSpikeFilterLevel = 1.0;
      }
      return UpdateResults.ParametersValid;
    }

    //decimate triangle threshold
    public double GetDecimateTriangleThreshold()
    {
      return (mDecimateTriangleThreshold);
    }
    public void SetDecimateTriangleThreshold(double pThreshold)
    {
      mDecimateTriangleThreshold = pThreshold;

      SetParametersChanged(true);
    }
    public double GetDecimateTriangleThresholdMinimum()
    {
      return (0.0);
    }
    public double GetDecimateTriangleThresholdMaximum()
    {
      return (1.0);
    }
    public UpdateResults ValidateDecimateTriangleThreshold()
    {
      if (mDecimateTriangleThreshold < 0.0)
      {
        mDecimateTriangleThreshold = 0.0;
      }
      else if (mDecimateTriangleThreshold > 1.0)
      {
        mDecimateTriangleThreshold = 1.0;
      }
      return UpdateResults.ParametersValid;
    }

    //remove isolated patches threshold
    public double GetRemoveIsolatedPatchesThreshold()
    {
      return (mRemoveIsolatedPatchesThreshold);
    }
    /// <summary>
    /// Values outside 0.0 to 1.0 are accepted here and stay until
    /// ValidateRemoveIsolatedPatchesThreshold or ValidateParameters runs.
    /// </summary>
    public void SetRemoveIsolatedPatchesThreshold(double pThreshold)
    {
      mRemoveIsolatedPatchesThreshold = pThreshold;

      SetParametersChanged(true);
    }
    public double GetRemoveIsolatedPatchesThresholdMinimum()
    {
      return (0.0);
    }
    public double GetRemoveIsolatedPatchesThresholdMaximum()
    {
      return (1.0);
    }
    public UpdateResults ValidateRemoveIsolatedPatchesThreshold()
    {
      if (mRemoveIsolatedPatchesThreshold < 0.0)
      {
        mRemoveIsolatedPatchesThreshold = 0.0;
      }
      else if (mRemoveIsolatedPatchesThreshold > 1.0)
      {
        mRemoveIsolatedPatchesThreshold = 1.0;
      }
      return UpdateResults.ParametersValid;
    }

    //border filtering threshold
    public double GetBorderFilteringThreshold()
    {
      return (mBorderFilteringThreshold);
    }
    public void SetBorderFilteringThreshold(double pThreshold)
    {
      mBorderFilteringThreshold = pThreshold;

      SetParametersChanged(true);
    }
    public double GetBorderFilteringThresholdMinimum()
    {
      return (0.0);
    }
    public double GetBorderFilteringThresholdMaximum()
    {
      return (1.0);
    }
    public UpdateResults ValidateBorderFilteringThreshold()
    {
      if (mBorderFilteringThreshold < 0.0)
      {
        mBorderFilteringThreshold = 0.0;
      }
      else if (mBorderFilteringThreshold > 1.0)
      {
        mBorderFilteringThreshold = 1.0;
      }
      return UpdateResults.ParametersValid;
    }

    //Fill holes threshold
    public double GetFillHolesThreshold()
    {
      return(mFillHolesThreshold);
    }
    public void SetFillHolesThreshold(double pThreshold)
    {
      mFillHolesThreshold = pThreshold;

      SetParametersChanged(true);
    }
    public double GetFillHolesThresholdMinimum()
    {
      return (0.0);
    }
    public double GetFillHolesThresholdMaximum()
    {
      return (1.0);
    }
    public UpdateResults ValidateFillHolesThreshold()
    {
      if (mFillHolesThreshold < 0.0)
      {
        mFillHolesThreshold = 0.0;
      }
      else if (mFillHolesThreshold > 1.0)
      {
        mFillHolesThreshold = 1.0;
      }
      return UpdateResults.ParametersValid;
    }

    //Fill boundaries type
    unsafe public int GetBoundaryCount()
    {
      // Reads miCount directly from the BoundariesFillType object that mpBoundariesFillType points
      // to.
      return(mpBoundariesFillType->miCount);
    }

    /// <summary>
    /// Sets the flag from pChanged and notifies the manager in both cases. Clearing the flag
    /// therefore also raises FacetsUserParametersChanged, unless the manager is blocking events as
    /// it does during ResetAllParameters.
    /// </summary>
    internal override void SetParametersChanged(bool pChanged)
    {
      if (pChanged)
      {
        mParametersChanged = true;
      }
      else
      {
        mParametersChanged = false;
      }

      mpManager.Send_FacetsParametersChanged();
    }

    /// <summary>
    /// Only the disposing path frees the unmanaged object; a false argument does nothing.
    /// </summary>
    protected virtual void Dispose(bool pDisposing)
    {
      if (pDisposing)
      {
        ReleaseBoundariesFillType();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    private bool mFillPositionningFeatures;
    private double mSpikeFilterLevel;
    private double mDecimateTriangleThreshold;
    private double mRemoveIsolatedPatchesThreshold;
    private double mBorderFilteringThreshold;
    private double mFillHolesThreshold;
    /// <summary>
    /// Unmanaged BoundariesFillType object owned by this instance and freed by
    /// ReleaseBoundariesFillType; GetBoundaryCount reads through it.
    /// </summary>
    private unsafe BoundariesFillType* mpBoundariesFillType;
  }
}
