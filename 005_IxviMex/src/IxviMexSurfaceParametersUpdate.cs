/*
 * Keeps the surface-parameter controls of a scan expando in step with the stored surface
 * parameters and the configuration form. Each class wraps one control or one row of controls and
 * overrides some of SetState, SetVisible, SetEnabled and SetLocation from
 * VxScanExpandoControlUpdateBase, reading GetSurfaceParameters, GetConfigurationGuiForm and
 * UtilitiesGui.UnitsManager and writing the controls' properties. Two group-box updaters, one for
 * automatic octree mode and one for manual mode, build their rows as children through AddChild and
 * follow opposite values of GetUseAutomaticOctree. Vertical offsets travel as ints boxed in
 * ValueType and are unboxed with (int) where a top is computed or applied. Updaters of editable
 * controls share the mCurrentlyEditing flag, which makes one SetState call skip its refresh.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
  /// <summary>
  /// The checkbox is checked when the automatic octree is on, as GetUseAutomaticOctree gives.
  /// </summary>
  internal class SurfaceParametersUseAutomaticOctreeUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// Stores the controls and puts this updater in the checkbox's Tag, so the checkbox can be
    /// traced back to the object that refreshes it; the box starts enabled, and SetVisible later
    /// decides whether it shows.
    /// </summary>
    public SurfaceParametersUseAutomaticOctreeUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      CheckBox ppCheckBox,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpando = ppExpando;
      mpExpandoHeight = ppExpandoHeight;
      mpCheckBox = ppCheckBox;
      mpCheckBox.Tag = this;
      mpCheckBox.Enabled = true;
    }

    #endregion

    #region Public Methods

    public override void SetState()
    {
      // When mCurrentlyEditing is set, this call only clears it and leaves the checkbox as the
      // user left it, so the value just chosen is not overwritten by the stored one; the next call
      // is the first to refresh again.
      if (mCurrentlyEditing)
      {
        mCurrentlyEditing = false;
        return;
      }

      // Checked is written on every refresh that is not skipped, without comparing first.
      bool lNextChecked = GetSurfaceParameters().GetUseAutomaticOctree();

      mpCheckBox.Checked = lNextChecked;
    }

    public override void SetVisible()
    {
      // Shown only when the configuration form reports automatic octree support; Visible is
      // written only when it differs from the current value.
      bool lNextVisible =
        GetConfigurationGuiForm().IsAutomaticOctreeSupported();

      if (mpCheckBox.Visible != lNextVisible)
      {
        mpCheckBox.Visible = lNextVisible;
      }
    }

    #endregion

    #region Private Fields

    private XPExplorerBar.Expando mpExpando;
    private ValueType mpExpandoHeight;
    private CheckBox mpCheckBox;

    #endregion
  }

  /// <summary>
  /// Drives the volume resolution row of the automatic-octree group: a caption label, the editable
  /// text box and a unit label.
  /// </summary>
  internal class SurfaceParametersVolumeResolutionUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// All three controls start visible and the text box enabled; Tag links the text box back to
    /// this updater.
    /// </summary>
    public SurfaceParametersVolumeResolutionUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      Label ppLabelLeft,
      TextBox ppTextBox,
      Label ppLabelRight,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpando = ppExpando;
      mpExpandoHeight = ppExpandoHeight;
      mpLabelLeft = ppLabelLeft;
      mpLabelRight = ppLabelRight;
      mpTextBox = ppTextBox;
      mpTextBox.Tag = this;
      mpLabelLeft.Visible = true;
      mpTextBox.Visible = true;
      mpLabelRight.Visible = true;
      mpTextBox.Enabled = true;
    }

    #endregion

    #region Public Methods

    public override void SetEnabled()
    {
      // The result is always true, so the text box is always enabled; the comparison only avoids
      // writing Enabled when it already holds true.
      bool lNextEnabled = true;

      if (mpTextBox.Enabled != lNextEnabled)
      {
        mpTextBox.Enabled = true;
      }
    }

    public override void SetState()
    {
      // Same one-shot skip as the octree checkbox: the first refresh after an edit clears the flag
      // instead of replacing the text the user entered.
      if (mCurrentlyEditing)
      {
        mCurrentlyEditing = false;
        return;
      }

      // GetOctreeResolution's value goes through MillimeterToLengthUnit, so the box shows it in
      // whatever length unit the units manager currently uses.
      Double lVolumeResolution =
        UtilitiesGui.UnitsManager.MillimeterToLengthUnit
        (
          GetSurfaceParameters().GetOctreeResolution()
        );

      // Formatted with the small-length format, unlike the volume size row, which uses the large
      // one.
      mpTextBox.Text =
        lVolumeResolution.ToString(UtilitiesGui.UnitsManager.LengthUnitSmallFormat());

      // The unit symbol is refreshed in the same call as the number, so the value and its unit
      // label change together when the length unit changes.
      mpLabelRight.Text = UtilitiesGui.UnitsManager.LengthUnitSymbol();
    }

    #endregion

    #region Private Fields

    private XPExplorerBar.Expando mpExpando;
    private ValueType mpExpandoHeight;
    private Label mpLabelLeft;
    private Label mpLabelRight;
    private TextBox mpTextBox;

    #endregion
  }

  /// <summary>
  /// Shows the automatic-octree group box and owns its resolution row.
  /// </summary>
  internal class SurfaceParametersAutomaticVolumeUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// The group box starts enabled, and its single row, the volume resolution updater, is created
    /// with the expando's resolution controls and registered through AddChild.
    /// </summary>
    public SurfaceParametersAutomaticVolumeUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      GroupBox ppGroupBox,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpando = ppExpando;
      mpExpandoHeight = ppExpandoHeight;
      mpGroupBox = ppGroupBox;
      mpGroupBox.Enabled = true;
      // The int 14 boxed as ValueType; the resolution row receives this offset instead of the
      // expando height passed in. Any (int) cast on it unboxes, and a boxed value of another type
      // would make that cast throw InvalidCastException.
      mpGroupBoxHeight = 0x0E;

      AddChild
      (
        new SurfaceParametersVolumeResolutionUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpSurfaceResolutionLabel,
          ppVxScanExpando.mpSurfaceResolutionTextBox,
          ppVxScanExpando.mpSurfaceVolumeResolutionRightLabel,
          mpGroupBoxHeight
        )
      );
    }

    #endregion

    #region Public Methods

    public override void SetVisible()
    {
      // Visible exactly when automatic octree is on; the manual group box uses the negation of the
      // same flag, so once both have refreshed only one of the two groups shows.
      bool lNextVisible = GetSurfaceParameters().GetUseAutomaticOctree();

      if (mpGroupBox.Visible != lNextVisible)
      {
        mpGroupBox.Visible = lNextVisible;
      }
    }

    #endregion

    #region Private Fields

    private XPExplorerBar.Expando mpExpando;
    private ValueType mpExpandoHeight;
    private ValueType mpGroupBoxHeight;
    private GroupBox mpGroupBox;

    #endregion
  }

  /// <summary>
  /// Drives the volume size row of the manual group, built the same way as the resolution row.
  /// </summary>
  internal class SurfaceParametersVolumeSizeUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// Caption, text box and unit label all start visible and the text box enabled; Tag links the
    /// text box to this updater.
    /// </summary>
    public SurfaceParametersVolumeSizeUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      Label ppLabelLeft,
      TextBox ppTextBox,
      Label ppLabelRight,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpando = ppExpando;
      mpExpandoHeight = ppExpandoHeight;
      mpLabelLeft = ppLabelLeft;
      mpLabelRight = ppLabelRight;
      mpTextBox = ppTextBox;
      mpTextBox.Tag = this;
      mpLabelLeft.Visible = true;
      mpTextBox.Visible = true;
      mpLabelRight.Visible = true;
      mpTextBox.Enabled = true;
    }

    #endregion

    #region Public Methods

    public override void SetEnabled()
    {
      // Always true, as for the resolution row.
      bool lNextEnabled = true;

      if (mpTextBox.Enabled != lNextEnabled)
      {
        mpTextBox.Enabled = true;
      }
    }

    public override void SetState()
    {
      // Skips one refresh after an edit, keeping the typed size in the box for that call.
      if (mCurrentlyEditing)
      {
        mCurrentlyEditing = false;
        return;
      }

      // The volume size from GetVolumeSize goes through MillimeterToLengthUnit and is printed with
      // LengthUnitLargeFormat, then the unit label is refreshed beside it.
      Double lVolumeSize =
        UtilitiesGui.UnitsManager.MillimeterToLengthUnit
        (
          GetSurfaceParameters().GetVolumeSize()
        );

      mpTextBox.Text =
        lVolumeSize.ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat());

      mpLabelRight.Text = UtilitiesGui.UnitsManager.LengthUnitSymbol();
    }

    #endregion

    #region Private Fields

    private XPExplorerBar.Expando mpExpando;
    private ValueType mpExpandoHeight;
    private Label mpLabelLeft;
    private Label mpLabelRight;
    private TextBox mpTextBox;

    #endregion
  }

  internal class SurfaceParametersResolutionLevelUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// Unlike the text-box rows, this constructor leaves the label's and combo box's Visible and
    /// Enabled untouched; only Tag is set, linking the combo box to this updater.
    /// </summary>
    public SurfaceParametersResolutionLevelUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      Label ppLabel,
      ComboBox ppComboBox,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpando = ppExpando;
      mpExpandoHeight = ppExpandoHeight;
      mpLabel = ppLabel;
      mpComboBox = ppComboBox;
      mpComboBox.Tag = this;
    }

    #endregion

    #region Public Methods

    public override void SetEnabled()
    {
      // Always true, so the combo box is enabled whenever this runs.
      bool lNextEnabled = true;

      if (mpComboBox.Enabled != lNextEnabled)
      {
        mpComboBox.Enabled = true;
      }
    }

    public override void SetVisible()
    {
      // Visibility goes through the expando's ShowControl and HideControl rather than the
      // controls' Visible property, and both calls run on every refresh without comparing first.
      if (GetConfigurationGuiForm().IsSurfaceResolutionChangeSupported())
      {
        mpExpando.ShowControl(mpLabel);
        mpExpando.ShowControl(mpComboBox);
      }
      else
      {
        mpExpando.HideControl(mpLabel);
        mpExpando.HideControl(mpComboBox);
      }
    }

    #endregion

    #region Private Fields

    private XPExplorerBar.Expando mpExpando;
    private ValueType mpExpandoHeight;
    private Label mpLabel;
    private ComboBox mpComboBox;

    #endregion
  }

  internal class SurfaceXYZLabelUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// Holds the three axis heading labels of the manual group; they start visible, and this class
    /// overrides no SetLocation.
    /// </summary>
    public SurfaceXYZLabelUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      Label ppXLabel,
      Label ppYLabel,
      Label ppZLabel,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpandoHeight = ppExpandoHeight;
      mpXLabel = ppXLabel;
      mpYLabel = ppYLabel;
      mpZLabel = ppZLabel;

      mpXLabel.Visible = true;
      mpYLabel.Visible = true;
      mpZLabel.Visible = true;
    }

    #endregion

    #region Public Methods

    public override void SetVisible()
    {
      // Each label follows the same manual-positioning support flag, which is queried once per
      // label; Visible is written only where it changes.
      bool lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpXLabel.Visible != lNextVisible)
      {
        mpXLabel.Visible = lNextVisible;
      }

      lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpYLabel.Visible != lNextVisible)
      {
        mpYLabel.Visible = lNextVisible;
      }

      lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpZLabel.Visible != lNextVisible)
      {
        mpZLabel.Visible = lNextVisible;
      }
    }

    #endregion

    #region Private Fields

    private ValueType mpExpandoHeight;
    private Label mpXLabel;
    private Label mpYLabel;
    private Label mpZLabel;

    #endregion
  }

  internal class SurfacePositionLabelUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// The height given here is the row's top, which the manual volume group computes as 14 + 3 *
    /// 24 = 86.
    /// </summary>
    public SurfacePositionLabelUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      Label ppPositionLabel,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpandoHeight = ppExpandoHeight;
      mpPositionLabel = ppPositionLabel;
      mpPositionLabel.Visible = true;
    }

    #endregion

    #region Public Methods

    public override void SetVisible()
    {
      // The caption shows only when manual volume positioning is supported.
      bool lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpPositionLabel.Visible != lNextVisible)
      {
        mpPositionLabel.Visible = lNextVisible;
      }
    }

    public override void SetLocation()
    {
      // The row is placed at the height given at construction, which is the row's top when the
      // manual volume group creates it.
      mpPositionLabel.Top = (int)mpExpandoHeight;
    }

    #endregion

    #region Private Fields

    private ValueType mpExpandoHeight;
    private Label mpPositionLabel;

    #endregion
  }

  internal class SurfacePositionXYZTextBoxUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// All three text boxes carry this updater in Tag, so a single object serves the X, Y and Z
    /// position fields.
    /// </summary>
    public SurfacePositionXYZTextBoxUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      TextBox ppPositionXTextBox,
      TextBox ppPositionYTextBox,
      TextBox ppPositionZTextBox,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpandoHeight = ppExpandoHeight;
      mpPositionXTextBox = ppPositionXTextBox;
      mpPositionYTextBox = ppPositionYTextBox;
      mpPositionZTextBox = ppPositionZTextBox;

      mpPositionXTextBox.Tag = this;
      mpPositionYTextBox.Tag = this;
      mpPositionZTextBox.Tag = this;
      mpPositionXTextBox.Visible = true;
      mpPositionYTextBox.Visible = true;
      mpPositionZTextBox.Visible = true;
    }

    #endregion

    #region Public Methods

    public override void SetVisible()
    {
      // The three boxes share the caption's rule: visible only with manual positioning support.
      bool lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpPositionXTextBox.Visible != lNextVisible)
      {
        mpPositionXTextBox.Visible = lNextVisible;
      }

      lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpPositionYTextBox.Visible != lNextVisible)
      {
        mpPositionYTextBox.Visible = lNextVisible;
      }

      lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpPositionZTextBox.Visible != lNextVisible)
      {
        mpPositionZTextBox.Visible = lNextVisible;
      }
    }

    public override void SetLocation()
    {
      // The three boxes share one top, 86 when built by the manual volume group, so they line up
      // with the position caption.
      mpPositionXTextBox.Top = (int)mpExpandoHeight;
      mpPositionYTextBox.Top = (int)mpExpandoHeight;
      mpPositionZTextBox.Top = (int)mpExpandoHeight;
    }

    public override void SetEnabled()
    {
      // Enabled when automatic positioning is off, or when the curve array holds entries. Cases:
      // automatic off gives true whatever the curves; automatic on with an empty curve array gives
      // false; automatic on with curves gives true.
      bool lNextEnabled =
        !GetSurfaceParameters().GetUseAutomaticVolumePositioning();

      lNextEnabled =
        lNextEnabled ||
        !GetConfigurationGuiForm().IsCurveArrayEmpty();

      // One computed value is applied to each box, writing Enabled only where it differs.
      if (mpPositionXTextBox.Enabled != lNextEnabled)
      {
        mpPositionXTextBox.Enabled = lNextEnabled;
      }

      if (mpPositionYTextBox.Enabled != lNextEnabled)
      {
        mpPositionYTextBox.Enabled = lNextEnabled;
      }

      if (mpPositionZTextBox.Enabled != lNextEnabled)
      {
        mpPositionZTextBox.Enabled = lNextEnabled;
      }
    }

    #endregion

    #region Private Fields

    private ValueType mpExpandoHeight;
    private TextBox mpPositionXTextBox;
    private TextBox mpPositionYTextBox;
    private TextBox mpPositionZTextBox;

    #endregion
  }

  internal class SurfacePositionUnitsLabelUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// The unit label of the position row starts visible; it receives the bare group offset (14)
    /// rather than a row top.
    /// </summary>
    public SurfacePositionUnitsLabelUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      Label ppUnitsLabel,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpandoHeight = ppExpandoHeight;
      mpUnitsLabel = ppUnitsLabel;
      mpUnitsLabel.Visible = true;
    }

    #endregion

    #region Public Methods

    public override void SetVisible()
    {
      bool lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpUnitsLabel.Visible != lNextVisible)
      {
        mpUnitsLabel.Visible = lNextVisible;
      }
    }

    public override void SetState()
    {
      // Refreshed on every call with no editing check, since a label holds no user input; a change
      // of length unit shows here on the next refresh.
      mpUnitsLabel.Text = UtilitiesGui.UnitsManager.LengthUnitSymbol();
    }

    #endregion

    #region Private Fields

    private ValueType mpExpandoHeight;
    private Label mpUnitsLabel;

    #endregion
  }

  internal class SurfaceAngleLabelUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// Caption of the angle row, one row below position: the manual group passes 14 + 4 * 24 = 110
    /// as its top.
    /// </summary>
    public SurfaceAngleLabelUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      Label ppAngleLabel,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpandoHeight = ppExpandoHeight;
      mpAngleLabel = ppAngleLabel;
      mpAngleLabel.Visible = true;
    }

    #endregion

    #region Public Methods

    public override void SetVisible()
    {
      bool lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpAngleLabel.Visible != lNextVisible)
      {
        mpAngleLabel.Visible = lNextVisible;
      }
    }

    public override void SetLocation()
    {
      // Unboxes the stored top, 110 when created by the manual volume group.
      mpAngleLabel.Top = (int)mpExpandoHeight;
    }

    #endregion

    #region Private Fields

    private ValueType mpExpandoHeight;
    private Label mpAngleLabel;

    #endregion
  }

  internal class SurfaceAngleXYZTextBoxUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// Same layout as the position boxes; Tag on each of the three boxes points to this updater.
    /// </summary>
    public SurfaceAngleXYZTextBoxUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      TextBox ppAngleXTextBox,
      TextBox ppAngleYTextBox,
      TextBox ppAngleZTextBox,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpandoHeight = ppExpandoHeight;
      mpAngleXTextBox = ppAngleXTextBox;
      mpAngleYTextBox = ppAngleYTextBox;
      mpAngleZTextBox = ppAngleZTextBox;

      mpAngleXTextBox.Tag = this;
      mpAngleYTextBox.Tag = this;
      mpAngleZTextBox.Tag = this;
      mpAngleXTextBox.Visible = true;
      mpAngleYTextBox.Visible = true;
      mpAngleZTextBox.Visible = true;
    }

    #endregion

    #region Public Methods

    public override void SetVisible()
    {
      bool lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpAngleXTextBox.Visible != lNextVisible)
      {
        mpAngleXTextBox.Visible = lNextVisible;
      }

      lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpAngleYTextBox.Visible != lNextVisible)
      {
        mpAngleYTextBox.Visible = lNextVisible;
      }

      lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpAngleZTextBox.Visible != lNextVisible)
      {
        mpAngleZTextBox.Visible = lNextVisible;
      }
    }

    public override void SetLocation()
    {
      // All three angle boxes share the top of 110, aligning with the angle caption.
      mpAngleXTextBox.Top = (int)mpExpandoHeight;
      mpAngleYTextBox.Top = (int)mpExpandoHeight;
      mpAngleZTextBox.Top = (int)mpExpandoHeight;
    }

    public override void SetEnabled()
    {
      // Same rule as the position boxes: editable unless automatic positioning is on and the curve
      // array is empty.
      bool lNextEnabled =
        !GetSurfaceParameters().GetUseAutomaticVolumePositioning();

      lNextEnabled =
        lNextEnabled ||
        !GetConfigurationGuiForm().IsCurveArrayEmpty();

      if (mpAngleXTextBox.Enabled != lNextEnabled)
      {
        mpAngleXTextBox.Enabled = lNextEnabled;
      }

      if (mpAngleYTextBox.Enabled != lNextEnabled)
      {
        mpAngleYTextBox.Enabled = lNextEnabled;
      }

      if (mpAngleZTextBox.Enabled != lNextEnabled)
      {
        mpAngleZTextBox.Enabled = lNextEnabled;
      }
    }

    #endregion

    #region Private Fields

    private ValueType mpExpandoHeight;
    private TextBox mpAngleXTextBox;
    private TextBox mpAngleYTextBox;
    private TextBox mpAngleZTextBox;

    #endregion
  }

  internal class SurfaceAngleUnitsLabelUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// Unit label of the angle row; unlike the position unit label, this class overrides no
    /// SetState, so its text is not set from UnitsManager.LengthUnitSymbol.
    /// </summary>
    public SurfaceAngleUnitsLabelUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      Label ppUnitsLabel,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpandoHeight = ppExpandoHeight;
      mpUnitsLabel = ppUnitsLabel;
      mpUnitsLabel.Visible = true;
    }

    #endregion

    #region Public Methods

    public override void SetVisible()
    {
      bool lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported();

      if (mpUnitsLabel.Visible != lNextVisible)
      {
        mpUnitsLabel.Visible = lNextVisible;
      }
    }

    #endregion

    #region Private Fields

    private ValueType mpExpandoHeight;
    private Label mpUnitsLabel;

    #endregion
  }

  internal class SurfaceParametersManualVolumeUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// Builds the manual-volume group: the box starts enabled and its rows are registered through
    /// AddChild in this order: volume size, resolution level, axis headings, then the position row
    /// and the angle row, each a caption, X/Y/Z boxes and a unit label.
    /// </summary>
    public SurfaceParametersManualVolumeUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      GroupBox ppGroupBox,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpando = ppExpando;
      mpExpandoHeight = ppExpandoHeight;
      mpGroupBox = ppGroupBox;
      mpGroupBox.Enabled = true;
      // Boxed 14; rows that take it directly receive this offset, while the position and angle
      // rows get tops derived from it.
      mpGroupBoxHeight = 0x0E;

      AddChild
      (
        new SurfaceParametersVolumeSizeUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpSurfaceVolumeSizeLeftLabel,
          ppVxScanExpando.mpSurfaceVolumeSizeTextBox,
          ppVxScanExpando.mpSurfaceVolumeSizeRightLabel,
          mpGroupBoxHeight
        )
      );
      AddChild
      (
        new SurfaceParametersResolutionLevelUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpSurfaceResolutionLevelLabel,
          ppVxScanExpando.mpSurfaceResolutionLevelComboBox,
          mpGroupBoxHeight
        )
      );
      AddChild
      (
        new SurfaceXYZLabelUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpSurfaceXLabel,
          ppVxScanExpando.mpSurfaceYLabel,
          ppVxScanExpando.mpSurfaceZLabel,
          mpGroupBoxHeight
        )
      );
      // The position and angle rows get their own tops: the group box offset plus the rows of 24
      // above them (volume size, resolution, the X, Y, Z labels, then the position row).
      AddChild
      (
        new SurfacePositionLabelUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpSurfacePositionLabel,
          (int)mpGroupBoxHeight + 3 * 24
        )
      );
      AddChild
      (
        new SurfacePositionXYZTextBoxUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpSurfacePositionXTextBox,
          ppVxScanExpando.mpSurfacePositionYTextBox,
          ppVxScanExpando.mpSurfacePositionZTextBox,
          (int)mpGroupBoxHeight + 3 * 24
        )
      );
      AddChild
      (
        new SurfacePositionUnitsLabelUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpSurfacePositionUnitsLabel,
          mpGroupBoxHeight
        )
      );
      AddChild
      (
        new SurfaceAngleLabelUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpSurfaceAngleLabel,
          (int)mpGroupBoxHeight + 4 * 24
        )
      );
      AddChild
      (
        new SurfaceAngleXYZTextBoxUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpSurfaceAngleXTextBox,
          ppVxScanExpando.mpSurfaceAngleYTextBox,
          ppVxScanExpando.mpSurfaceAngleZTextBox,
          (int)mpGroupBoxHeight + 4 * 24
        )
      );
      AddChild
      (
        new SurfaceAngleUnitsLabelUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpSurfaceAngleUnitsLabel,
          mpGroupBoxHeight
        )
      );
    }

    #endregion

    #region Public Methods

    public override void SetVisible()
    {
      // Shown only when automatic octree is off, the opposite of the automatic group box.
      bool lNextVisible = !GetSurfaceParameters().GetUseAutomaticOctree();

      if (mpGroupBox.Visible != lNextVisible)
      {
        mpGroupBox.Visible = lNextVisible;
      }
    }

    #endregion

    #region Private Fields

    private XPExplorerBar.Expando mpExpando;
    private ValueType mpExpandoHeight;
    private ValueType mpGroupBoxHeight;
    private GroupBox mpGroupBox;

    #endregion
  }

  internal class SurfaceParametersApplyCancelButtonsUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// Both buttons start visible; SetEnabled always gives them the same Enabled value.
    /// </summary>
    public SurfaceParametersApplyCancelButtonsUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      Button ppApplyButton,
      Button ppCancelButton,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpando = ppExpando;
      mpExpandoHeight = ppExpandoHeight;
      mpApplyButton = ppApplyButton;
      mpCancelButton = ppCancelButton;
      mpApplyButton.Visible = true;
      mpCancelButton.Visible = true;
    }

    #endregion

    #region Public Methods

    public override void SetEnabled()
    {
      // Enabled only while GetSurfaceParametersChange reports a change and neither the volume nor
      // the clipping planes are being moved. For example, a pending change during a volume move
      // leaves both buttons disabled until a refresh after the move ends.
      bool lNextEnabled =
        GetSurfaceParametersChange() &&
        !GetSurfaceParameters().IsMovingVolume() &&
        !GetSurfaceParameters().IsMovingClippingPlanes();

      if (mpApplyButton.Enabled != lNextEnabled)
      {
        mpApplyButton.Enabled = lNextEnabled;
      }
      if (mpCancelButton.Enabled != lNextEnabled)
      {
        mpCancelButton.Enabled = lNextEnabled;
      }
    }

    #endregion

    #region Private Fields

    private XPExplorerBar.Expando mpExpando;
    private ValueType mpExpandoHeight;
    private Button mpApplyButton;
    private Button mpCancelButton;

    #endregion
  }

  internal class SurfaceParametersUseAutomaticVolumePositioningUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    /// <summary>
    /// The checkbox starts enabled and visible, and Tag links it back to this updater.
    /// </summary>
    public SurfaceParametersUseAutomaticVolumePositioningUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando,
      CheckBox ppCheckBox,
      ValueType ppExpandoHeight
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpando = ppExpando;
      mpExpandoHeight = ppExpandoHeight;
      mpCheckBox = ppCheckBox;
      mpCheckBox.Tag = this;
      mpCheckBox.Enabled = true;
      mpCheckBox.Visible = true;
    }

    #endregion

    #region Public Methods

    public override void SetVisible()
    {
      // Needs manual positioning support and automatic octree off; the second condition matches
      // when the manual group box is shown.
      bool lNextVisible =
        GetConfigurationGuiForm().IsManualVolumePositioningSupported() &&
        !GetSurfaceParameters().GetUseAutomaticOctree();

      if (mpCheckBox.Visible != lNextVisible)
      {
        mpCheckBox.Visible = lNextVisible;
      }
    }

    public override void SetState()
    {
      // After an edit, one refresh only clears the flag, so the user's click is not undone by that
      // call.
      if (mCurrentlyEditing)
      {
        mCurrentlyEditing = false;
        return;
      }

      bool lNextChecked = GetSurfaceParameters().GetUseAutomaticVolumePositioning();

      // Unlike the octree checkbox, Checked is written only when it differs from the stored
      // setting.
      if (mpCheckBox.Checked != lNextChecked)
      {
        mpCheckBox.Checked = lNextChecked;
      }
    }

    public override void SetEnabled()
    {
      // The checkbox can change only while the GUI is Stopped or AllDisabled and nothing is being
      // moved; any other GuiState, or a volume or clipping-plane move, disables it.
      bool lNextEnabled =
        GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped ||
        GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllDisabled;

      lNextEnabled =
        lNextEnabled &&
        !GetSurfaceParameters().IsMovingVolume() &&
        !GetSurfaceParameters().IsMovingClippingPlanes();

      if (mpCheckBox.Enabled != lNextEnabled)
      {
        mpCheckBox.Enabled = lNextEnabled;
      }
    }

    #endregion

    #region Private Fields

    private XPExplorerBar.Expando mpExpando;
    private ValueType mpExpandoHeight;
    private CheckBox mpCheckBox;

    #endregion
  }
}
