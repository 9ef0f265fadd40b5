/*
 * Drives the texture-details expando: one updater decides from the display type, display mode,
 * scan and texture settings whether the whole expando shows and is enabled. It also builds three
 * label updaters as children through AddChild, each given the same boxed height.
 */
using System;
using System.Windows.Forms;

namespace IxviMex
{
  internal class TextureDetailsExpandoUpdate :
    VxScanExpandoControlUpdateBase
  {
    #region Constructor

    public TextureDetailsExpandoUpdate
    (
      VxScanForm ppVxScanForm,
      VxScanExpando ppVxScanExpando,
      XPExplorerBar.Expando ppExpando
    )
      : base(ppVxScanForm, ppVxScanExpando)
    {
      mpExpando = ppExpando;
      // The int 32 boxed as ValueType; the same boxed value is handed to each of the three label
      // updaters.
      mpExpandoHeight = 0x20;
      AddChild
      (
        new TextureDetailsResolutionLabelUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpTextureDetailsResolutionLabel,
          mpExpandoHeight
        )
      );
      AddChild
      (
        new TextureDetailsCurrentTextureSizeLabelUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpTextureDetailsCurrentSizeLabel,
          mpExpandoHeight
        )
      );
      AddChild
      (
        new TextureDetailsMaximumTextureSizeLabelUpdate
        (
          ppVxScanForm,
          ppVxScanExpando,
          ppExpando,
          ppVxScanExpando.mpTextureDetailsMaximumSizeLabel,
          mpExpandoHeight
        )
      );
    }

    #endregion

    #region Public Methods

    public override void SetEnabled()
    {
      // Enabled only in the Stopped or AllDisabled GUI states; the expando's Enabled is written
      // only when it changes.
      bool lNextEnabled =
        GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped ||
        GetGuiState() == ConfigurationGui.ConfigurationGuiForm.GuiState.AllDisabled;

      if (mpExpando.Enabled != lNextEnabled)
      {
        mpExpando.Enabled = lNextEnabled;
      }
    }

    public override void SetVisible()
    {
      // Shown for project display when a scan name exists and texture is enabled, for texture
      // display, or in edit-facets-with-parameters mode. Example: project display, a named scan,
      // texture disabled and another mode gives false.
      bool lNextVisible =
        (
          GetDisplayType() == ConfigurationGui.DisplayType.Project &&
          GetConfigurationGuiForm().GetScanName() != null &&
          GetTextureParameters().GetEnableTexture()
        ) ||
        (
          GetDisplayType() == ConfigurationGui.DisplayType.Texture
        );

      lNextVisible =
        lNextVisible || (GetDisplayMode() == DisplayMode.EditFacetsWithParameters);

      // The scan validity and texture support checks are ANDed in last, so either being false
      // hides the expando whatever the display settings.
      lNextVisible =
        GetConfigurationGuiForm().IsScanValid() &&
        lNextVisible;

      lNextVisible =
        GetConfigurationGuiForm().IsTextureSupported() &&
        lNextVisible;

      if (mpExpando.Visible != lNextVisible)
      {
        mpExpando.Visible = lNextVisible;
      }
    }

    #endregion

    #region Private Fields

    private XPExplorerBar.Expando mpExpando;
    private ValueType mpExpandoHeight;

    #endregion
  }
}
