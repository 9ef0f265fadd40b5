using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ConfigurationGui
{
    /// <summary>
    /// User parameters for texture
    /// </summary>
    public partial class UserParametersTexture : UserParametersBase, IDisposable
    {
        #region Class Variables

        /// <summary>
        /// Enable texture
        /// </summary>
        private bool mEnableTexture;

        /// <summary>
        /// Texture resolution
        /// </summary>
        private float mTextureResolution;

        /// <summary>
        /// Red component of the empty color
        /// </summary>
        private int mEmptyRed;

        /// <summary>
        /// Green component of the empty color
        /// </summary>
        private int mEmptyGreen;
        
        /// <summary>
        /// Blue component of the empty color
        /// </summary>
        private int mEmptyBlue;

        /// <summary>
        /// Texture contrast
        /// </summary>
        private double mTextureContrast;
        
        /// <summary>
        /// Texture brightness
        /// </summary>
        private double mTextureBrightness;
        
        /// <summary>
        /// Texture contrast changed
        /// </summary>
        private bool mTextureContrastChanged;

        /// <summary>
        /// Texture brightness changed
        /// </summary>
        private bool mTextureBrightnessChanged;

        /// <summary>
        /// Previous texture contrast
        /// </summary>
        private double mOldTextureContrast;

        /// <summary>
        /// Previous texture brightness
        /// </summary>
        private double mOldTextureBrightness;

        /// <summary>
        /// Paint positioning features
        /// </summary>
        private bool mPaintPositioningFeatures;

        /// <summary>
        /// Pointer to the texture projection primitive
        /// </summary>
        unsafe private TextureProjectionPrimitive* mpTextureProjectionPrimitive;
        
        /// <summary>
        /// Maximum texture size
        /// </summary>
        private int mMaximumTextureSize;
        
        /// <summary>
        /// Moving texture projection
        /// </summary>
        private bool mMovingTextureProjectionPrimitive;

        #endregion
        #region Destructor

        /// <summary>
        /// Destructor method for the user parameters
        /// </summary>
        unsafe private void DestroyParameters()
        {
            // delete the primitive
            TextureProjectionPrimitive* spPrimitive = mpTextureProjectionPrimitive;
            // The primitive is freed only when non-null. The field is cleared afterwards, so a
            // second call does nothing.
            if (spPrimitive != null)
            {
                // Destruct runs before Delete so the object is torn down before its memory is
                // released.
                ConfigurationGuiNative.TextureProjectionPrimitive_Destruct(spPrimitive);
                ConfigurationGuiNative.TextureProjectionPrimitive_Delete(spPrimitive);
                mpTextureProjectionPrimitive = null;
            }

        }

        #endregion
        #region Validate Methods

        /// <summary>
        /// The checks run in this order and stop at the first failure, so at most one error or
        /// warning box is shown per attempt. Resolution is checked first, then colour, card size,
        /// lengths and position.
        /// </summary>
        public override UpdateResults ValidateParameters()
        {
            // Check if the texture resolution is in range           
            if (ValidateTextureResolution() == UpdateResults.InvalidParameters)
            {
                return (UpdateResults.InvalidParameters);
            }
            // Check if the color empty has correct value
            if (ValidateEmptyColor() == UpdateResults.InvalidParameters)
            {
                return (UpdateResults.InvalidParameters);
            }
            
            // if the texture projection is enabled, check if its size is not too big for the graphic card. a warning will be make if it is too big.
            if (ValidateTextureProjectionSize() == UpdateResults.InvalidParameters)
            {
				return (UpdateResults.InvalidParameters);
            }

            // Check if the projection primitive dimensions are correct
            if (ValidateTextureProjectionLength() == UpdateResults.InvalidParameters)
            {
                return (UpdateResults.InvalidParameters);
            }

            // Check if the projection primitive position is valid
            if (ValidateTextureProjectionPosition() == UpdateResults.InvalidParameters)
            {
                return (UpdateResults.InvalidParameters);
            }

            // Repeats the resolution check from the start of the method, so the result equals
            // ParametersValid at this point.
            return ((ValidateTextureResolution() != UpdateResults.InvalidParameters) ? UpdateResults.ParametersValid : UpdateResults.InvalidParameters);
        }

        #endregion
        #region Accessor methods

        // Texture control
        /// <summary>
        /// Get method for the enable texture parameter
        /// </summary>
        /// <returns>True to enable the texture, false otherwise</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetEnableTexture()
        {
            return (mEnableTexture);
        }

        /// <summary>
        /// Set method for the enable texture parameter
        /// </summary>
        /// <param name="pEnable">True to enable the texture, false otherwise</param>
        public void SetEnableTexture([MarshalAs(UnmanagedType.U1)] bool pEnable)
        {
            mEnableTexture = pEnable;
            // Every setter marks the parameters changed, and that also notifies the manager
            // immediately, even when the value is unchanged.
            SetParametersChanged(true);
        }

        // Texture Resolution
        /// <summary>
        /// Get method for the texture resolution
        /// </summary>
        /// <returns>The texture resolution</returns>
        public Single GetTextureResolution()
        {
            return (mTextureResolution);
        }

        /// <summary>
        /// Set method for the resolution
        /// </summary>
        /// <param name="pResolution">The texture resolution to set</param>
        public void SetTextureResolution(Single pResolution)
        {
            mTextureResolution = pResolution;
            SetParametersChanged(true);
        }

        // Empty color
        /// <summary>
        /// Get method for the empty color red component
        /// </summary>
        /// <returns>The empty color red component</returns>
        public Int32 GetEmptyColorRed()
        {
            return (mEmptyRed);
        }

        /// <summary>
        /// Set method for the empty color red component
        /// </summary>
        /// <param name="pRed">The empty color red component to set</param>
        public void SetEmptyColorRed(Int32 pRed)
        {
            mEmptyRed = pRed;
            SetParametersChanged(true);
        }

        /// <summary>
        /// Get method for the empty color green component
        /// </summary>
        /// <returns>The empty color green component</returns>
        public Int32 GetEmptyColorGreen()
        {
            return (mEmptyGreen);
        }

        /// <summary>
        /// Set method for the empty color green component
        /// </summary>
        /// <param name="pGreen">The empty color green component to set</param>
        public void SetEmptyColorGreen(Int32 pGreen)
        {
            mEmptyGreen = pGreen;
            SetParametersChanged(true);
        }

        /// <summary>
        /// Get method for the empty color blue component
        /// </summary>
        /// <returns>The empty color blue component</returns>
        public Int32 GetEmptyColorBlue()
        {
            return (mEmptyBlue);
        }

        /// <summary>
        /// Set method for the empty color blue component
        /// </summary>
        /// <param name="pBlue">The empty color blue component to set</param>
        public void SetEmptyColorBlue(Int32 pBlue)
        {
            mEmptyBlue = pBlue;
            SetParametersChanged(true);
        }

        /// <summary>
        /// Return the minimum value for the empty color fields. It is the same for every field.
        /// </summary>
        /// <returns>The minimum value for this field</returns>
        public Int32 GetEmptyColorMinimum()
        {
            return (0);
        }

        /// <summary>
        /// Return the maximum value for the empty color fields. It is the same for every field.
        /// </summary>
        /// <returns>The maximum value for this field</returns>
        public Int32 GetEmptyColorMaximum()
        {
            return (255);
        }

        /// <summary>
        /// Validate the empty color
        /// </summary>
        /// <returns>The status of the validation</returns>
        public UpdateResults ValidateEmptyColor()
        {
            // Get the validation
            if ((mEmptyRed < 0) || (mEmptyRed > 255) || (mEmptyGreen < 0) || (mEmptyGreen > 255) || (mEmptyBlue < 0) || (mEmptyBlue > 255))
            {
                // Show the error message
                PopMessageBoxOk(mpResourceManager.GetString("UserParametersTextureColorInvalid"),
                UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("UserParametersTitleInvalidParameters"));

                return (UpdateResults.InvalidParameters);
            }
            return (UpdateResults.ParametersValid);
        }

        // Texture Contrast
        /// <summary>
        /// Get method for the texture contrast
        /// </summary>
        /// <returns>The texture contrast</returns>
        public double GetTextureContrast()
        {
            return (mTextureContrast);
        }

        /// <summary>
        /// Get method for the texture contrast minimum
        /// </summary>
        /// <returns>The texture contrast minimum</returns>
        public Single GetTextureContrastMinimum()
        {
            return (-1.0f);
        }

        /// <summary>
        /// Get method for the texture contrast maximum
        /// </summary>
        /// <returns>The texture contrast maximum</returns>
        public Single GetTextureContrastMaximum()
        {
            return (1.0f);
        }

         /// <summary>
        /// Validate the texture contrast
        /// </summary>
        /// <returns>The status of the validation</returns>
        public UpdateResults ValidateTextureContrast()
        {	
             // Contrast and brightness are never range-checked here; their -1..1 limits are only
             // exposed to the UI.
             return (UpdateResults.ParametersValid);
        }

        // Texture Brightness
        /// <summary>
        /// Get method for the texture brightness
        /// </summary>
        /// <returns>The texture brightness</returns>
        public double GetTextureBrightness()
        {
            return (mTextureBrightness);
        }

        /// <summary>
        /// Get method for the texture brightness minimum
        /// </summary>
        /// <returns>The texture brightness minimum</returns>
        public Single GetTextureBrightnessMinimum()
        {
            return (-1.0f);
        }

        /// <summary>
        /// Get method for the texture brightness maximum
        /// </summary>
        /// <returns>The texture brightness maximum</returns>
        public Single GetTextureBrightnessMaximum()
        {
            return (1.0f);
        }

        /// <summary>
        /// Validate the texture brightness
        /// </summary>
        /// <returns>The status of the validation</returns>
        public UpdateResults ValidateTextureBrightness()
        {
            return (UpdateResults.ParametersValid);
        }

        // Paint positioning features
        /// <summary>
        /// Get method for the paint positioning features parameter
        /// </summary>
        /// <returns>True to enable painting of the positioning features, false otherwise</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool GetPaintPositioningFeatures()
        {
            return (mPaintPositioningFeatures);
        }

        /// <summary>
        /// Set method for the paint positioning features parameter
        /// </summary>
        /// <param name="pPaint">True to enable painting of the positioning features, false otherwise</param>
        public void SetPaintPositioningFeatures([MarshalAs(UnmanagedType.U1)] bool pPaint)
        {
            mPaintPositioningFeatures = pPaint;
            SetParametersChanged(true);
        }

        // Texture projection primitive
        /// <summary>
        /// Get method for the texture projection primitive
        /// </summary>
        /// <returns>The pointer to the texture projection primitive</returns>
        unsafe public void* GetTextureProjectionPrimitive()
        {
            return (mpTextureProjectionPrimitive);
        }

        /// <summary>
        /// Set method for the texture projection primitive size
        /// </summary>
        /// <param name="pSize">The texture size to set</param>
        unsafe public void SetTextureProjectionSize(Int32 pSize)
        {
            // Set the texture size
            ConfigurationGuiNative.TextureProjectionPrimitive_ApplyPixelSize(mpTextureProjectionPrimitive, (TextureProjectionPrimitive.TextureSize.Type)pSize);

            SetParametersChanged(true);
        }

        // Texture projection primitive properties
        
        /// <summary>
        /// Get method for the texture projection maximum size
        /// </summary>
        /// <returns>The maximum size the texture projection primitive can have</returns>
        public Int32 GetTextureProjectionSizeMaximum()
        {
            return (mMaximumTextureSize);
        }

        /// <summary>
        /// Set method for the texture projection maximum size
        /// </summary>
        /// <param name="pSize">The maximum size the texture projection primitive can have</param>
        public void SetTextureProjectionSizeMaximum(Int32 pSize)
        {
            // Stores the largest texture size the graphics card reports. Zero or a negative value
            // switches off the card size check.
            if (mMaximumTextureSize != pSize)
            {
                mMaximumTextureSize = pSize;
            }
        }
        
        /// <summary>
        /// Checks that the current Projection Size is valid
        /// </summary>
        /// <returns>The result of the verification</returns>
        unsafe public UpdateResults ValidateTextureProjectionSize()
        {
            // Runs only when a projection type is active (the engine's types have no "none": a value
            // outside them) and the card limit is known.
            if (ConfigurationGuiNative.TextureProjectionPrimitive_GetProjectionType(mpTextureProjectionPrimitive) != (TextureProjectionPrimitive.ProjectionType.Type)(-1) && 
                mMaximumTextureSize > 0)
            {
                bool sizeSupported;
                switch (ConfigurationGuiNative.TextureProjectionPrimitive_GetPixelSize(mpTextureProjectionPrimitive))
                {
                case TextureProjectionPrimitive.TextureSize.Type.Size8192x8192:
                    // Each named size must not exceed the card limit; for example Size4096x4096
                    // with a limit of 2048 is unsupported.
                    sizeSupported = (mMaximumTextureSize >= 8192);
                    break;
                case TextureProjectionPrimitive.TextureSize.Type.Size4096x4096:
                    sizeSupported = (mMaximumTextureSize >= 4096);
                    break;
                case TextureProjectionPrimitive.TextureSize.Type.Size2048x2048:
                    sizeSupported = (mMaximumTextureSize >= 2048);
                    break;
                case TextureProjectionPrimitive.TextureSize.Type.Size1024x1024:
                    sizeSupported = (mMaximumTextureSize >= 1024);
                    break;
                default:
                    // Sizes not listed here are assumed to fit.
                    sizeSupported = true;
                    break;
                }

                // The size is too large for the detected card, show a warning
                if (!sizeSupported && mShowPopUps && (MessageBox.Show(mpConfigurationGuiForm.GetParentForm() , mpResourceManager.GetString("UserParametersTextureTooBig"),
                        UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + 
                        mpResourceManager.GetString("UserParametersTitleInvalidParameters"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes))
                {
                    return (UpdateResults.InvalidParameters);
                }
            }

            // The size is valid.
            return (UpdateResults.ParametersValid);
        }

        /// <summary>
        /// Get method for the texture projection length parameter in X
        /// </summary>
        /// <returns>The value of the texture projection length in X</returns>
        unsafe public double GetTextureProjectionLengthX()
        {
			// The UI shows full lengths while the native primitive stores other measures. Sphere X
			// is dimension 2 as is, Cylinder X is dimension 2 doubled, and Box X is the
			// half-length doubled.
			switch(ConfigurationGuiNative.TextureProjectionPrimitive_GetProjectionType(mpTextureProjectionPrimitive))
			{
            case TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE:
                return (ConfigurationGuiNative.TextureProjectionPrimitive_GetDimensionLength(mpTextureProjectionPrimitive, 2));
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER:
				return (ConfigurationGuiNative.TextureProjectionPrimitive_GetDimensionLength(mpTextureProjectionPrimitive, 2) * 2);
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX:
				return (ConfigurationGuiNative.TextureProjectionPrimitive_GetHalfLengthX(mpTextureProjectionPrimitive) * 2);
			// With no projection type, every length reads as 0.
			default: return (0.0);
			}

        }

        /// <summary>
        /// Set method for the texture projection length in X
        /// </summary>
        /// <param name="pLengthX">the length in X to set</param>
        unsafe public void SetTextureProjectionLengthX(double pLengthX)
        {
			// Reverses the getter scaling. A cylinder X of 50 stores 25 in dimension 2, while a
			// sphere stores 50 as is. With no projection type nothing is stored, but the change is
			// still signalled.
			switch(ConfigurationGuiNative.TextureProjectionPrimitive_GetProjectionType(mpTextureProjectionPrimitive))
			{
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE:
                ConfigurationGuiNative.TextureProjectionPrimitive_SetDimensionLength(mpTextureProjectionPrimitive, 2, pLengthX);
				break;
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER:
                ConfigurationGuiNative.TextureProjectionPrimitive_SetDimensionLength(mpTextureProjectionPrimitive, 2, pLengthX * 0.5);
				break;
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX:
                ConfigurationGuiNative.TextureProjectionPrimitive_SetHalfLengthX(mpTextureProjectionPrimitive, pLengthX * 0.5);
				break;
			}
            SetParametersChanged(true);
        }
        /// <summary>
        /// Get method for the texture projection Length in Y
        /// </summary>
        /// <returns>The value of the texture projection Length in Y</returns>
        unsafe public double GetTextureProjectionLengthY()
        {
			switch(ConfigurationGuiNative.TextureProjectionPrimitive_GetProjectionType(mpTextureProjectionPrimitive))
			{
			// Cylinder Y is dimension 0 with no scaling, and spheres have no Y length, so Y reads
			// 0 for them.
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER:
				return (ConfigurationGuiNative.TextureProjectionPrimitive_GetDimensionLength(mpTextureProjectionPrimitive, 0));
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX:
				return (ConfigurationGuiNative.TextureProjectionPrimitive_GetHalfLengthY(mpTextureProjectionPrimitive) * 2);
			default: return (0.0);
			}
        }

        /// <summary>
        /// Set method for the texture projection length in Y
        /// </summary>
        /// <param name="pLengthY">the length in Y to set</param>
        unsafe public void SetTextureProjectionLengthY(double pLengthY)
        {
			switch(ConfigurationGuiNative.TextureProjectionPrimitive_GetProjectionType(mpTextureProjectionPrimitive))
			{
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER:
				ConfigurationGuiNative.TextureProjectionPrimitive_SetDimensionLength(mpTextureProjectionPrimitive, 0, pLengthY);
				break;
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX:
				ConfigurationGuiNative.TextureProjectionPrimitive_SetHalfLengthY(mpTextureProjectionPrimitive, pLengthY * 0.5);
				break;
			}
            SetParametersChanged(true);
        }

        /// <summary>
        /// Get method for the texture projection length parameter in Z
        /// </summary>
        /// <returns>The value of the texture projection length in Z</returns>
        unsafe public double GetTextureProjectionLengthZ()
        {
			switch(ConfigurationGuiNative.TextureProjectionPrimitive_GetProjectionType(mpTextureProjectionPrimitive))
			{
			// Only a box has a Z length.
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX:
				return (ConfigurationGuiNative.TextureProjectionPrimitive_GetHalfLengthZ(mpTextureProjectionPrimitive) * 2);
			default: return (0.0);
			}
			
        }
        
        /// <summary>
        /// Set method for the texture projection length in Z
        /// </summary>
        /// <param name="pLengthZ">the length in Z to set</param>
        unsafe public void SetTextureProjectionLengthZ(double pLengthZ)
        {
			switch(ConfigurationGuiNative.TextureProjectionPrimitive_GetProjectionType(mpTextureProjectionPrimitive))
			{
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX:
				ConfigurationGuiNative.TextureProjectionPrimitive_SetHalfLengthZ(mpTextureProjectionPrimitive, pLengthZ * 0.5);
				break;
			}
			SetParametersChanged(true);
        }

        /// <summary>
        /// Lengths must be greater than this minimum, so zero itself is rejected.
        /// </summary>
        public double GetTextureProjectionLengthMinimum()
        {
            return (0.0);
        }

        public double GetTextureProjectionLengthMaximum()
        {
            return (10000.0);
        }

        /// <summary>
        /// Checks the stored native values, so half-lengths are compared with half the maximum. A
        /// box half-length of 5000 passes and 5000.1 fails, which means a full length of up to
        /// 10000.
        /// </summary>
        unsafe public UpdateResults ValidateTextureProjectionLength()
        {
			switch(ConfigurationGuiNative.TextureProjectionPrimitive_GetProjectionType(mpTextureProjectionPrimitive))
			{
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_BOX:
				if ((ConfigurationGuiNative.TextureProjectionPrimitive_GetHalfLengthX(mpTextureProjectionPrimitive) <= GetTextureProjectionLengthMinimum()) ||
					(ConfigurationGuiNative.TextureProjectionPrimitive_GetHalfLengthX(mpTextureProjectionPrimitive) > GetTextureProjectionLengthMaximum() * 0.5) ||
					(ConfigurationGuiNative.TextureProjectionPrimitive_GetHalfLengthY(mpTextureProjectionPrimitive) <= GetTextureProjectionLengthMinimum()) ||
					(ConfigurationGuiNative.TextureProjectionPrimitive_GetHalfLengthY(mpTextureProjectionPrimitive) > GetTextureProjectionLengthMaximum() * 0.5) ||
					(ConfigurationGuiNative.TextureProjectionPrimitive_GetHalfLengthZ(mpTextureProjectionPrimitive) <= GetTextureProjectionLengthMinimum()) ||
					(ConfigurationGuiNative.TextureProjectionPrimitive_GetHalfLengthZ(mpTextureProjectionPrimitive) > GetTextureProjectionLengthMaximum() * 0.5))
				{
                    StringBuilder spDisplayUnitLengthMaximum = new StringBuilder();
                    // The message shows the limits in the user's length unit. The limits are kept
                    // in millimetres and converted only for display.
                    spDisplayUnitLengthMaximum.AppendFormat(mpResourceManager.GetString("UserParametersCubicLengthInvalid"), 
                        UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetTextureProjectionLengthMinimum()).ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat()),
                        UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetTextureProjectionLengthMaximum()).ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat()),
                        UtilitiesGui.UnitsManager.LengthUnitSymbol());
                    PopMessageBoxOk(spDisplayUnitLengthMaximum.ToString(),
                        UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("UserParametersTitleInvalidParameters"));

					return (UpdateResults.InvalidParameters);
				}
				break;
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_CYLINDER:
				// Cylinder dimension 2 is the stored half of the X length, so it is limited to
				// 5000 while dimension 0 allows the full 10000.
				if ((ConfigurationGuiNative.TextureProjectionPrimitive_GetDimensionLength(mpTextureProjectionPrimitive, 2) <= GetTextureProjectionLengthMinimum()) ||
					(ConfigurationGuiNative.TextureProjectionPrimitive_GetDimensionLength(mpTextureProjectionPrimitive, 2) > GetTextureProjectionLengthMaximum() * 0.5))
				{
                    StringBuilder spDisplayUnitLengthMaximum = new StringBuilder();
                    spDisplayUnitLengthMaximum.AppendFormat(mpResourceManager.GetString("UserParametersCylinderAxeInvalid"), 
                        UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetTextureProjectionLengthMinimum()).ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat()),
                        UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetTextureProjectionLengthMaximum()).ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat()),
                        UtilitiesGui.UnitsManager.LengthUnitSymbol());
                    PopMessageBoxOk(spDisplayUnitLengthMaximum.ToString(),
                        UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("UserParametersTitleInvalidParameters"));

					return (UpdateResults.InvalidParameters);
				}
				if ((ConfigurationGuiNative.TextureProjectionPrimitive_GetDimensionLength(mpTextureProjectionPrimitive, 0) <= GetTextureProjectionLengthMinimum()) ||
					(ConfigurationGuiNative.TextureProjectionPrimitive_GetDimensionLength(mpTextureProjectionPrimitive, 0) > GetTextureProjectionLengthMaximum()))
				{
                    StringBuilder spDisplayUnitLengthMaximum = new StringBuilder();
                    spDisplayUnitLengthMaximum.AppendFormat(mpResourceManager.GetString("UserParametersCylinderRadiusAxeInvalid"), 
                        UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetTextureProjectionLengthMinimum()).ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat()),
                        UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetTextureProjectionLengthMaximum()).ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat()),
                        UtilitiesGui.UnitsManager.LengthUnitSymbol());
                    PopMessageBoxOk(spDisplayUnitLengthMaximum.ToString(),
                        UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("UserParametersTitleInvalidParameters"));

					return (UpdateResults.InvalidParameters);
				}
				break;
			case TextureProjectionPrimitive.ProjectionType.Type.TPST_SPHERE:
				// The sphere's dimension 2 is checked against the full maximum with no halving.
				if ((ConfigurationGuiNative.TextureProjectionPrimitive_GetDimensionLength(mpTextureProjectionPrimitive, 2) <= GetTextureProjectionLengthMinimum()) ||
					(ConfigurationGuiNative.TextureProjectionPrimitive_GetDimensionLength(mpTextureProjectionPrimitive, 2) > GetTextureProjectionLengthMaximum()))
				{
					StringBuilder spDisplayUnitLengthMaximum = new StringBuilder();
					spDisplayUnitLengthMaximum.AppendFormat(mpResourceManager.GetString("UserParametersSphereRadiusInvalid"), 
						UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetTextureProjectionLengthMinimum()).ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat()),
						UtilitiesGui.UnitsManager.MillimeterToLengthUnit(GetTextureProjectionLengthMaximum()).ToString(UtilitiesGui.UnitsManager.LengthUnitLargeFormat()),
						UtilitiesGui.UnitsManager.LengthUnitSymbol());
					PopMessageBoxOk(spDisplayUnitLengthMaximum.ToString(),
						UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("UserParametersTitleInvalidParameters"));

					return (UpdateResults.InvalidParameters);
				}
				break;
            }
            return (UpdateResults.ParametersValid);
        }

        /// <summary>
        /// Return the minimum value for the texture projection position values. It is the same for every value.
        /// </summary>
        /// <returns>The minimum value for this field</returns>
        public Single GetTextureProjectionPositionMinimum()
        {
            return ((Single)(-10000));
        }

        /// <summary>
        /// Return the maximum value for the texture projection position values. It is the same for every value.
        /// </summary>
        /// <returns>The maximum value for this field</returns>
        public Single GetTextureProjectionPositionMaximum()
        {
            return (10000);
        }

        /// <summary>
        /// Get method for the texture projection primitive angle
        /// </summary>
        /// <param name="pX">X angle value</param>
        /// <param name="pY">Y angle value</param>
        /// <param name="pZ">Z angle value</param>
        unsafe public void GetTextureProjectionAngle(Single* pX, Single* pY, Single* pZ)
        {
            // The angle values are read from and written to the location of the primitive's
            // Position3d, so the same three numbers serve as the angle.
            ConfigurationGuiNative.Position3d_GetLocation(ConfigurationGuiNative.TextureProjectionPrimitive_GetPosition3d(mpTextureProjectionPrimitive), pX, pY, pZ);
        }

        /// <summary>
        /// Set method for the texture projection primitive angle
        /// </summary>
        /// <param name="pX">X angle value</param>
        /// <param name="pY">Y angle value</param>
        /// <param name="pZ">Z angle value</param>
        unsafe public void SetTextureProjectionAngle(Single pX, Single pY, Single pZ)
        {
            ConfigurationGuiNative.Position3d_SetLocation(ConfigurationGuiNative.TextureProjectionPrimitive_GetPosition3d(mpTextureProjectionPrimitive), pX, pY, pZ);
            SetParametersChanged(true);
        }

        /// <summary>
        /// Get the Is Moving Texture Projection Primitive property
        /// </summary>
        /// <returns>The Is Moving Texture Projection Primitive property</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsMovingTextureProjectionPrimitive()
        {
            return (mMovingTextureProjectionPrimitive);
        }

        /// <summary>
        /// Sets the Moving Texture Projection Primitive to the given value
        /// </summary>
        /// <param name="pMoving">The value to set</param>
        public void SetMovingTextureProjectionPrimitive([MarshalAs(UnmanagedType.U1)] bool pMoving)
        {
            mMovingTextureProjectionPrimitive = pMoving;
            SetParametersChanged(true);
        }
        /// <summary>
        /// Toggle the the Moving Texture Projection Primitive
        /// </summary>
        public void SetMovingTextureProjectionPrimitive()
        {
			// Toggle: the byte flips the current flag, so true becomes false and false becomes
			// true.
			byte btemp = (byte)(mMovingTextureProjectionPrimitive == true ? 0 : 1);
            mMovingTextureProjectionPrimitive = (btemp != 0);
            SetParametersChanged(true);
        }
        #endregion

        /// <summary>
        /// Method to fit the projection primitive on the current scan shape, when the user ask for it
        /// </summary>
        unsafe public void FitTextureProjection()
        {
            // With no scan or no section nothing is fitted, yet the change is still signalled to
            // the manager.
            if (mpConfigurationGuiForm.GetScan() != null)
            {
                ScanSection* spScanSection = (ScanSection*)ConfigurationGuiNative.Scan_GetCScanSectionMaybe((Scan*)mpConfigurationGuiForm.GetScan());
                if (spScanSection != null)
                {
                    ConfigurationGuiNative.ScanSection_FitTextureProjection(spScanSection, mpTextureProjectionPrimitive);
                }
            }
            SetParametersChanged(true);

        }

        internal override void SetParametersChanged([MarshalAs(UnmanagedType.U1)] bool pChanged)
        {
            if (pChanged)
            {
                mParametersChanged = true;
            }
            else
            {
                mParametersChanged = false;
            }
            // The manager is notified on every call, including when the flag is reset to false.
            mpManager.Send_TextureParametersChanged();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
        {
            if (e)
            {
                // Disposing frees the native primitive, so pointers obtained earlier from
                // GetTextureProjectionPrimitive must not be used afterwards.
                DestroyParameters();
            }
        }
        #region IDisposable Members

        /// <summary>
        /// Implementation of the Dispose pattern
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
        
    }
}
