using System;

using static VxScanApiBase;
using IxviMex;
using ConfigurationGui;

internal partial class Module1
{
	/*
	 * <summary>
	 * OpenPositioningFeatures(UnicodeString ppFileName) with Unicode String interface.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="ppFileName"> A the name of the positioning features file.</param>
	 * <returns> A function result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type up(VxScanApiImplementation* e,
		System.Char* ppFileName)
	{
		string fileName;
		VxScanApiBase.FunctionResult.Type result;
		ConfigurationGuiForm.FunctionResult guiResult;

		// The wide-character string constructor reads UTF-16 up to the first null character, so
		// the caller's buffer must be null terminated.
		fileName = new string(ppFileName);
		guiResult = VxScanApiBridge.Instance(e->PApi)
			.GetConfigurationGuiForm().OpenPositioningFeatures(fileName);

		// Each form result is translated one to one into the API result type; CanceledByUser is reported
		// to the client as OperatorAction.
		switch(guiResult)
		{
			case ConfigurationGuiForm.FunctionResult.Ok:
			{
				result = VxScanApiBase.FunctionResult.Type.Success;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
			{
				result = VxScanApiBase.FunctionResult.Type.Fail;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
			{
				result = VxScanApiBase.FunctionResult.Type.FileDontExist;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.LicenseNotFound:
			{
				result = VxScanApiBase.FunctionResult.Type.OperatorNotLogged;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoValidScan:
			{
				result = VxScanApiBase.FunctionResult.Type.NoDocumentOpened;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
			{
				result = VxScanApiBase.FunctionResult.Type.NoScanWindowOpened;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
			{
				result = VxScanApiBase.FunctionResult.Type.ScanIsMeasuring;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
			{
				result = VxScanApiBase.FunctionResult.Type.ScanIsMoving;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.Error:
			{
				result = VxScanApiBase.FunctionResult.Type.BadFileContent;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoPositioningObject:
			{
				result = VxScanApiBase.FunctionResult.Type.TooManyFeatures;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoSensorSupport:
			{
				result = VxScanApiBase.FunctionResult.Type.UnSupported;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.CanceledByUser:
			{
				result = VxScanApiBase.FunctionResult.Type.OperatorAction;
			}
			break;

			// Any form result not listed above is reported as Success.
			default:
			{
				result = VxScanApiBase.FunctionResult.Type.Success;
			}
			break;
		}

		return result;

	}
	/*
	 * <summary>
	 * OpenPositioningFeatures(String ppFileName).
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="ppFileName"> A the name of the positioning features file.</param>
	 * <returns> A function result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type up(
		VxScanApiImplementation* e,
		System.SByte* ppFileName)
	{
		string fileName;
		VxScanApiBase.FunctionResult.Type result;
		ConfigurationGuiForm.FunctionResult guiResult;

		// The sbyte* string constructor reads bytes up to the first zero byte and decodes them
		// with the system's default ANSI code page, so non-ASCII names depend on the machine's
		// code page.
		fileName = new string(ppFileName);
		guiResult = VxScanApiBridge.Instance(e->PApi)
			.GetConfigurationGuiForm().OpenPositioningFeatures(fileName);

		switch(guiResult)
		{
			case ConfigurationGuiForm.FunctionResult.Ok:
			{
				result = VxScanApiBase.FunctionResult.Type.Success;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
			{
				result = VxScanApiBase.FunctionResult.Type.Fail;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
			{
				result = VxScanApiBase.FunctionResult.Type.FileDontExist;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.LicenseNotFound:
			{
				result = VxScanApiBase.FunctionResult.Type.OperatorNotLogged;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoValidScan:
			{
				result = VxScanApiBase.FunctionResult.Type.NoDocumentOpened;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
			{
				result = VxScanApiBase.FunctionResult.Type.NoScanWindowOpened;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
			{
				result = VxScanApiBase.FunctionResult.Type.ScanIsMeasuring;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
			{
				result = VxScanApiBase.FunctionResult.Type.ScanIsMoving;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.Error:
			{
				result = VxScanApiBase.FunctionResult.Type.BadFileContent;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoPositioningObject:
			{
				result = VxScanApiBase.FunctionResult.Type.TooManyFeatures;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoSensorSupport:
			{
				result = VxScanApiBase.FunctionResult.Type.UnSupported;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.CanceledByUser:
			{
				result = VxScanApiBase.FunctionResult.Type.OperatorAction;
			}
			break;

			default:
			{
				result = VxScanApiBase.FunctionResult.Type.Success;
			}
			break;
		}

		return result;

	}

	/*
	 * <summary>
	 * SavePositioningFeatures().
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> A function result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type uq(
		VxScanApiImplementation* e)
	{
		VxScanApiBase.FunctionResult.Type result;
		ConfigurationGuiForm.FunctionResult guiResult;

		// This overload passes no file name; which file is written is left to the form.
		guiResult = VxScanApiBridge.Instance(e->PApi)
			.GetConfigurationGuiForm().SavePositioningFeatures();

		switch(guiResult)
		{
			case ConfigurationGuiForm.FunctionResult.Ok:
			{
				result = VxScanApiBase.FunctionResult.Type.Success;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
			{
				result = VxScanApiBase.FunctionResult.Type.Fail;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
			{
				result = VxScanApiBase.FunctionResult.Type.FileDontExist;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.LicenseNotFound:
			{
				result = VxScanApiBase.FunctionResult.Type.OperatorNotLogged;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoValidScan:
			{
				result = VxScanApiBase.FunctionResult.Type.NoDocumentOpened;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
			{
				result = VxScanApiBase.FunctionResult.Type.NoScanWindowOpened;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
			{
				result = VxScanApiBase.FunctionResult.Type.ScanIsMeasuring;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
			{
				result = VxScanApiBase.FunctionResult.Type.ScanIsMoving;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.Error:
			{
				result = VxScanApiBase.FunctionResult.Type.BadFileContent;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoPositioningObject:
			{
				result = VxScanApiBase.FunctionResult.Type.TooManyFeatures;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoSensorSupport:
			{
				result = VxScanApiBase.FunctionResult.Type.UnSupported;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.CanceledByUser:
			{
				result = VxScanApiBase.FunctionResult.Type.OperatorAction;
			}
			break;

			default:
			{
				result = VxScanApiBase.FunctionResult.Type.Success;
			}
			break;
		}

		return result;

	}
	/*
	 * <summary>
	 * SavePositioningFeatures(String ppFileName).
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="ppFileName"> A the name of the positioning features file.</param>
	 * <returns> A function result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type uq(
		VxScanApiImplementation* e,
		System.SByte* ppFileName)
	{
		string fileName;
		VxScanApiBase.FunctionResult.Type result;
		ConfigurationGuiForm.FunctionResult guiResult;

		// The name is decoded with the system's default ANSI code page, read up to the first zero
		// byte.
		fileName = new string(ppFileName);
		guiResult = VxScanApiBridge.Instance(e->PApi)
			.GetConfigurationGuiForm().SavePositioningFeatures(fileName);

		switch(guiResult)
		{
			case ConfigurationGuiForm.FunctionResult.Ok:
			{
				result = VxScanApiBase.FunctionResult.Type.Success;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
			{
				result = VxScanApiBase.FunctionResult.Type.Fail;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
			{
				result = VxScanApiBase.FunctionResult.Type.FileDontExist;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.LicenseNotFound:
			{
				result = VxScanApiBase.FunctionResult.Type.OperatorNotLogged;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoValidScan:
			{
				result = VxScanApiBase.FunctionResult.Type.NoDocumentOpened;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
			{
				result = VxScanApiBase.FunctionResult.Type.NoScanWindowOpened;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
			{
				result = VxScanApiBase.FunctionResult.Type.ScanIsMeasuring;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
			{
				result = VxScanApiBase.FunctionResult.Type.ScanIsMoving;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.Error:
			{
				result = VxScanApiBase.FunctionResult.Type.BadFileContent;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoPositioningObject:
			{
				result = VxScanApiBase.FunctionResult.Type.TooManyFeatures;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoSensorSupport:
			{
				result = VxScanApiBase.FunctionResult.Type.UnSupported;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.CanceledByUser:
			{
				result = VxScanApiBase.FunctionResult.Type.OperatorAction;
			}
			break;

			default:
			{
				result = VxScanApiBase.FunctionResult.Type.Success;
			}
			break;
		}

		return result;

	}
	/*
	 * <summary>
	 * SavePositioningFeatures(UnicodeString ppFileName) with Unicode String interface.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="ppFileName"> A the name of the positioning features file.</param>
	 * <returns> A function result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type uq(
		VxScanApiImplementation* e,
		System.Char* ppFileName)
	{
		string fileName;
		VxScanApiBase.FunctionResult.Type result;
		ConfigurationGuiForm.FunctionResult guiResult;

		// The name is read as UTF-16 up to the first null character.
		fileName = new string(ppFileName);
		guiResult = VxScanApiBridge.Instance(e->PApi)
			.GetConfigurationGuiForm().SavePositioningFeatures(fileName);

		switch(guiResult)
		{
			case ConfigurationGuiForm.FunctionResult.Ok:
			{
				result = VxScanApiBase.FunctionResult.Type.Success;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorWritingFile:
			{
				result = VxScanApiBase.FunctionResult.Type.Fail;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorReadingFile:
			{
				result = VxScanApiBase.FunctionResult.Type.FileDontExist;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.LicenseNotFound:
			{
				result = VxScanApiBase.FunctionResult.Type.OperatorNotLogged;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoValidScan:
			{
				result = VxScanApiBase.FunctionResult.Type.NoDocumentOpened;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoValidTriangleModel:
			{
				result = VxScanApiBase.FunctionResult.Type.NoScanWindowOpened;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.SensorNotInitialized:
			{
				result = VxScanApiBase.FunctionResult.Type.ScanIsMeasuring;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.ErrorProcessMode:
			{
				result = VxScanApiBase.FunctionResult.Type.ScanIsMoving;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.Error:
			{
				result = VxScanApiBase.FunctionResult.Type.BadFileContent;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoPositioningObject:
			{
				result = VxScanApiBase.FunctionResult.Type.TooManyFeatures;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.NoSensorSupport:
			{
				result = VxScanApiBase.FunctionResult.Type.UnSupported;
			}
			break;

			case ConfigurationGuiForm.FunctionResult.CanceledByUser:
			{
				result = VxScanApiBase.FunctionResult.Type.OperatorAction;
			}
			break;

			default:
			{
				result = VxScanApiBase.FunctionResult.Type.Success;
			}
			break;
		}

		return result;

	}

	/*
	 * <summary>
	 * CopyPositioningFeatures().
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns></returns>
	 */
	internal unsafe static void ur(VxScanApiImplementation* e)
	{
		VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.CopyPositioningFeatures();
		return;
	}

	/*
	 * <summary>
	 * IsPositioningFeatureSelected.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="pIndex"> An index of the positioning feature.</param>
	 * <returns> Is positioning feature selected.</returns>
	 */
	internal unsafe static System.Boolean us(
		VxScanApiImplementation* e,
		System.UInt32 pIndex)
	{
		// The unsigned index is cast to int, so values above Int32.MaxValue arrive as negative
		// indices.
		return VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetSelectionManager().GetFeaturesSelection()
			.IsScanFeatureSelected((int)pIndex);
	}

	/*
	 * <summary>
	 * SelectPositioningFeature.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="pIndex"> An index of the positioning feature.</param>
	 * <param name="pSelected"> Is feature selected in gui.</param>
	 * <returns></returns>
	 */
	internal unsafe static void ut(VxScanApiImplementation* e,
		System.UInt32 pIndex,
		System.Boolean pSelected)
	{
		// One call either adds or removes the single feature; other selected features keep their
		// state.
		if(pSelected)
		{
			VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
				.GetSelectionManager().GetFeaturesSelection()
				.SelectScanFeature((int)pIndex);
		}
		else
		{
			VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
				.GetSelectionManager().GetFeaturesSelection()
				.UnselectScanFeature((int)pIndex);
		}

		if(0 != e->IsGl)
		{
			// The current device and rendering contexts are captured before the refresh because
			// redrawing the scan screens may make another OpenGL context current on this thread;
			// they are put back afterwards so the caller keeps drawing into its own context. This
			// happens only when IsGl is nonzero.
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		// The refresh runs after the selection change so the scan screens show the new state. It
		// sits between the capture and the restore of the caller's context.
		VxScanApiBridge.Instance(e->PApi).RefreshFeaturesInScanGui(true);

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				// A null rendering context means the caller had none current, so nothing is
				// restored and whatever the refresh left current stays current.
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return;
	}

	/*
	 * <summary>
	 * GetSelectedPositioningFeatures.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="ppFeaturesIndex"> A list of selected positioning feature's index ( this memory storage is client's memory ) ( allready allocated ).</param>
	 * <param name="prCount"> A count of the selected positioning features ( a size in integers ).</param>
	 * <param name="pMaximumCount"> A maximum possible count of the selected positioning features ( a size in integers ).</param>
	 * <returns></returns>
	 */
	internal unsafe static void uu(VxScanApiImplementation* e,
		System.Int32* ppFeaturesIndex,
		System.Int32* prCount,
		System.Int32 pMaximumCount)
	{
		uint maximumCount;
		uint numberFeatures;
		uint number;

		maximumCount = (uint)VxScanApiBridge.Instance(e->PApi)
			.GetConfigurationGuiForm().GetSelectionManager()
			.GetFeaturesSelection().GetScanFeaturesCount();

		// The scan is limited to the smaller of the feature count and pMaximumCount, so that many
		// indices are tested starting from 0. A selected feature at an index at or past
		// pMaximumCount is never reported, even when fewer than pMaximumCount features are
		// selected in total.
		if(maximumCount > (uint)pMaximumCount)
		{
			numberFeatures = (uint)pMaximumCount;
		}
		else
		{
			numberFeatures = maximumCount;
		}

		number = 0;
		*prCount = 0;

		// With no features, or a maximum of 0, the do-while body is skipped: the buffer is not
		// touched and *prCount stays 0.
		if(0 < numberFeatures)
		{
			do
			{
				if(VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
					.GetSelectionManager().GetFeaturesSelection()
					.IsScanFeatureSelected((int)number))
				{
					*(ppFeaturesIndex + *prCount) = (int)number;
					*prCount = *prCount + 1;
				}

				number = number + 1;
			} while(number < numberFeatures);
		}

		return;
	}

	/*
	 * <summary>
	 * SelectPositioningFeatures.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="ppFeaturesIndex"> A list of selected positioning feature's index ( this memory storage is client's memory ) ( allready allocated ).</param>
	 * <param name="prCount"> A count of the selected positioning features ( a size ).</param>
	 * <returns></returns>
	 */
	internal unsafe static void uv(VxScanApiImplementation* e,
		System.Int32* ppFeaturesIndex,
		System.Int32 prCount)
	{
		// Each of the prCount indices is selected in turn; the buffer must hold at least prCount
		// integers.
		for(int index = 0; index < prCount; index++) VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetSelectionManager().GetFeaturesSelection()
			.SelectScanFeature(ppFeaturesIndex[index]);

		if(0 != e->IsGl)
		{
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		VxScanApiBridge.Instance(e->PApi).RefreshFeaturesInScanGui(true);

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return;
	}

	/*
	 * <summary>
	 * ClearPositioningFeaturesSelection.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns></returns>
	 */
	internal unsafe static void uw(VxScanApiImplementation* e)
	{
		VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetSelectionManager().GetFeaturesSelection()
			.ClearFeaturesSelection();

		if(0 != e->IsGl)
		{
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		VxScanApiBridge.Instance(e->PApi).RefreshFeaturesInScanGui(true);

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return;
	}

	/*
	 * <summary>
	 * GetPositioningFeatureState.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="pIndex"> An index of the positioning feature.</param>
	 * <returns> A state of the positioning feature.</returns>
	 */
	internal unsafe static VxScanApiBase.PositioningFeatureState.Type ux(
		VxScanApiImplementation* e,
		System.UInt32 pIndex)
	{
		int state;
		VxScanApiBase.PositioningFeatureState.Type featureState;

		var feature = (ScanFeature*)VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetSelectionManager().GetFeaturesSelection()
			.GetScanFeature((int)pIndex);
		// The feature is read through the returned pointer without a null check, so pIndex must
		// name an existing feature.
		state = (int)feature->State;

		// Only states 0 and 4 have their own meaning. Every other value, including ones added
		// later, is reported as Active.
		switch(state)
		{
			case 0:
			{
				featureState = VxScanApiBase.PositioningFeatureState.Type.Inactive;
			}
			break;

			case 4:
			{
				featureState = VxScanApiBase.PositioningFeatureState.Type.IsLost;
			}
			break;

			default:
			{
				featureState = VxScanApiBase.PositioningFeatureState.Type.Active;
			}
			break;
		}

		return featureState;
	}

	/*
	 * <summary>
	 * ActivateSelectedPositioningFeatures.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns></returns>
	 */
	internal unsafe static void uy(VxScanApiImplementation* e)
	{
		VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetSelectionManager().GetFeaturesSelection()
			.ActivateSelectedScanFeatures();

		if(0 != e->IsGl)
		{
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		// This refresh passes false, while the selection-only changes above pass true.
		VxScanApiBridge.Instance(e->PApi).RefreshFeaturesInScanGui(false);

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return;
	}

	/*
	 * <summary>
	 * DeactivateSelectedPositioningFeatures.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns></returns>
	 */
	internal unsafe static void uz(VxScanApiImplementation* e)
	{
		VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetSelectionManager().GetFeaturesSelection()
			.DeactivateSelectedScanFeatures();

		if(0 != e->IsGl)
		{
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		VxScanApiBridge.Instance(e->PApi).RefreshFeaturesInScanGui(false);

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return;
	}

	/*
	 * <summary>
	 * DeleteSelectedPositioningFeatures.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns></returns>
	 */
	internal unsafe static void va(VxScanApiImplementation* e)
	{
		VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetSelectionManager().GetFeaturesSelection()
			.DeleteSelectedScanFeatures();

		if(0 != e->IsGl)
		{
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		VxScanApiBridge.Instance(e->PApi).RefreshFeaturesInScanGui(false);

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return;
	}

	/*
	 * <summary>
	 * OptimizePositioningFeatures.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns></returns>
	 */
	internal unsafe static void vb(VxScanApiImplementation* e)
	{
		VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.OptimizePositioningFeatures();
		return;
	}

	/*
	 * <summary>
	 * IsPositioningFeaturesParameterChanged.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> Is the positioning features parameters changed.</returns>
	 */
	internal unsafe static System.Boolean vc(VxScanApiImplementation* e)
	{
		bool result;

		// This returns the form's flag as it is; nothing is reset by reading it.
		if(VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetParametersManager().IsFeaturesParametersChanged())
		{
			result = true;
		}
		else
		{
			result = false;
		}

		return result;
	}

	/*
	 * <summary>
	 * GetSupportedPositioningFeatureTypeCount.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> Count of positioning feature supported.</returns>
	 */
	internal unsafe static System.UInt32 vd(VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetParametersManager().GetFeaturesParameters()
			.GetSupportedPositioningFeatureTypeCount();
	}

	/*
	 * <summary>
	 * GetSupportedPositioningFeatureType.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="pIndex"> Index of the positioning feature supported.</param>
	 * <returns> A type of the positioning feature supported by the client.</returns>
	 */
	internal unsafe static VxScanApiBase.PositioningFeatureType.Type ve(
		VxScanApiImplementation* e,
		System.UInt32 pIndex)
	{
		int supportedType;
		long localTypeInt;
		long type;
		VxScanApiBase.PositioningFeatureType.Type featureType;

		supportedType = (int)VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetParametersManager().GetFeaturesParameters()
			.GetSupportedPositioningFeatureType(pIndex);

		localTypeInt = supportedType;
		// The parameters layer numbers feature types from 1, while this switch counts from 0. For
		// example, 2 becomes 1 and gives Target, and 6 becomes 5 and gives Calibration. A raw
		// value of 5 (shifted to 4) has no case and falls to Unknow, like any other value outside
		// the listed ones.
		type = localTypeInt + -1;

		switch(type)
		{
			case 0:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Base;
			}
			break;

			case 1:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Target;
			}
			break;

			case 2:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Line;
			}
			break;

			case 3:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Plane;
			}
			break;

			case 5:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Calibration;
			}
			break;

			case 6:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Velocity;
			}
			break;

			default:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Unknow;
			}
			break;
		}

		return featureType;
	}

	/*
	 * <summary>
	 * GetPositioningFeatureType.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> A type of positioning feature selected by the operator.</returns>
	 */
	internal unsafe static VxScanApiBase.PositioningFeatureType.Type vf(
		VxScanApiImplementation* e)
	{
		int selectedType;
		long localIntType;
		long type;
		VxScanApiBase.PositioningFeatureType.Type featureType;

		selectedType = (int)VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetParametersManager().GetFeaturesParameters()
			.GetPositioningFeatureType();

		localIntType = selectedType;
		// This uses the same shift by one as the supported-type lookup, so a raw 1 gives Base and
		// a raw 7 gives Velocity. Both switches must stay in step if the numbering changes.
		type = localIntType + -1;

		switch(type)
		{
			case 0:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Base;
			}
			break;

			case 1:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Target;
			}
			break;

			case 2:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Line;
			}
			break;

			case 3:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Plane;
			}
			break;

			case 5:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Calibration;
			}
			break;

			case 6:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Velocity;
			}
			break;

			default:
			{
				featureType = VxScanApiBase.PositioningFeatureType.Type.Unknow;
			}
			break;
		}

		return featureType;
	}

	/*
	 * <summary>
	 * ApplyPositioningFeaturesParameters.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns></returns>
	 */
	internal unsafe static void vh(VxScanApiImplementation* e)
	{
		// Applying pushes the edited feature parameters; after this the changed flag reported by
		// vc depends on the parameters manager.
		VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetParametersManager().GetFeaturesParameters()
			.ApplyParameters();
		return;
	}

	/*
	 * <summary>
	 * ResetPositioningFeaturesParameters.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns></returns>
	 */
	internal unsafe static void vi(VxScanApiImplementation* e)
	{
		VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetParametersManager().GetFeaturesParameters()
			.ResetParameters();
		return;
	}

	/*
	 * <summary>
	 * IsIconStationSupported.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> Is the icon module supported.</returns>
	 */
	internal unsafe static System.Boolean vj(VxScanApiImplementation* e)
	{
		bool result;

		if(VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.IsAiconSupported())
		{
			result = true;
		}
		else
		{
			result = false;
		}

		return result;
	}
	/*
	 * <summary>
	 * OpenDigitalTargetsReadingGui.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> A Function Result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type vk(
		VxScanApiImplementation* e)
	{
		VxScanApiBase.FunctionResult.Type result;

		// The target-reading form is only shown when that module is supported; otherwise
		// UnSupported is returned and no form opens.
		if(VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.IsAiconSupported())
		{
			VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
				.ShowAiconForm(VxScanApiBridge.Instance(e->PApi)
					 .GetNavigationMode());
			result = VxScanApiBase.FunctionResult.Type.Success;
		}
		else
		{
			result = VxScanApiBase.FunctionResult.Type.UnSupported;
		}

		return result;
	}

	/*
	 * <summary>
	 * IsEntityCreationSupported.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> Is the entity creation is supported.</returns>
	 */
	internal unsafe static System.Boolean vl(VxScanApiImplementation* e)
	{
		bool result;

		if(VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.IsEntityCreationSupported())
		{
			result = true;
		}
		else
		{
			result = false;
		}

		return result;
	}

	/*
	 * <summary>
	 * IsAlignSupported.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> Is the align is supported.</returns>
	 */
	internal unsafe static System.Boolean vm(VxScanApiImplementation* e)
	{
		bool result;

		if(VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.IsAlignSupported())
		{
			result = true;
		}
		else
		{
			result = false;
		}

		return result;
	}

	/*
	 * <summary>
	 * GetReferenceCount.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> A count of reference.</returns>
	 */
	internal unsafe static System.UInt32 vn(VxScanApiImplementation* e)
	{
		// Entity type 0 is the code used here for references; SelectEntityOfType below uses the
		// same code, so counts and selection indices refer to the same list.
		return (uint)VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetSelectionManager().GetEntitiesSelection()
			.GetEntitiesOfTypeCount(0);
	}

	/*
	 * <summary>
	 * GetReferenceName.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="pReference"> A index of the reference.</param>
	 * <returns> A name of reference.</returns>
	 */
	internal unsafe static System.SByte* vp(VxScanApiImplementation* e,
		System.UInt32 pReference)
	{
		// The returned pointer is produced by the bridge; how long it stays valid is decided
		// there, not here.
		return VxScanApiBridge.Instance(e->PApi)
			.GetReferenceName(pReference);
	}
	/*
	 * <summary>
	 * GetReferenceName with Unicode String interface.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="pReference"> A index of the reference.</param>
	 * <returns> A name of reference.</returns>
	 */
	internal unsafe static System.Char* vq(VxScanApiImplementation* e,
		System.UInt32 pReference)
	{
		return VxScanApiBridge.Instance(e->PApi)
			.GetReferenceNameUnicode(pReference);
	}

	/*
	 * <summary>
	 * RenameReference.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="ppOldName"> A current of reference.</param>
	 * <param name="ppNewName"> A new name of reference.</param>
	 * <returns> A function result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type vr(
		VxScanApiImplementation* e,
		System.SByte* ppOldName,
		System.SByte* ppNewName)
	{
		VxScanApiBase.FunctionResult.Type result;

		// Renaming may redraw the scan screens, so the caller's OpenGL context is saved around it
		// like the selection calls.
		if(0 != e->IsGl)
		{
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		result = VxScanApiBridge.Instance(e->PApi)
			 .RenameReference(ppOldName, ppNewName);

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return result;
	}
	/*
	 * <summary>
	 * RenameReference with Unicode String interface.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="ppOldName"> A current of reference.</param>
	 * <param name="ppNewName"> A new name of reference.</param>
	 * <returns> A function result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type vr(
		VxScanApiImplementation* e,
		System.Char* ppOldName,
		System.Char* ppNewName)
	{
		VxScanApiBase.FunctionResult.Type result;

		if(0 != e->IsGl)
		{
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		result = VxScanApiBridge.Instance(e->PApi)
			 .RenameReference(ppOldName, ppNewName);

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return result;
	}

	/*
	 * <summary>
	 * RenameSelectedReference.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="ppNewName"> A new name of reference.</param>
	 * <returns> A function result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type vr(
		VxScanApiImplementation* e,
		System.SByte* ppNewName)
	{
		string newName;
		VxScanApiBase.FunctionResult.Type result;

		// The new name is decoded before the context is captured, so a decoding failure leaves the
		// GL state untouched.
		newName = new string(ppNewName);

		if(0 != e->IsGl)
		{
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		result = VxScanApiBridge.Instance(e->PApi).RenameReference(newName);

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return result;
	}
	/*
	 * <summary>
	 * RenameSelectedReference with Unicode String interface.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="ppNewName"> A new name of reference.</param>
	 * <returns> A function result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type vr(
		VxScanApiImplementation* e,
		System.Char* ppNewName)
	{
		string newName;
		VxScanApiBase.FunctionResult.Type result;

		// The new name is read as UTF-16 up to the first null character.
		newName = new string(ppNewName);

		if(0 != e->IsGl)
		{
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		result = VxScanApiBridge.Instance(e->PApi).RenameReference(newName);

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return result;
	}

	/*
	 * <summary>
	 * AddReferenceWizard.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> A Function result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type vs(
		VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(e->PApi)
			.AddReferenceWizardWithScanGui();
	}

	/*
	 * <summary>
	 * AlignReference.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> A Function result.</returns>
	 */
	internal unsafe static VxScanApiBase.FunctionResult.Type vt(
		VxScanApiImplementation* e)
	{
		return VxScanApiBridge.Instance(e->PApi)
			.AlignReferenceWithScanGui();
	}

	/*
	 * <summary>
	 * SelectReference.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <param name="ppReferencesIndex"> A list of reference indexes.</param>
	 * <param name="pCount"> A count of reference indexes.</param>
	 * <returns></returns>
	 */
	internal unsafe static void vv(VxScanApiImplementation* e,
		System.Int32* ppReferencesIndex,
		System.Int32 pCount)
	{
		VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetSelectionManager().GetEntitiesSelection()
			.SelectEntityOfType(ppReferencesIndex, pCount, 0);
		return;
	}

	/*
	 * <summary>
	 * DeleteSelectedReference.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns></returns>
	 */
	internal unsafe static void vw(VxScanApiImplementation* e)
	{
		// Deleting the selected reference may redraw the scan screens, so the caller's context is
		// captured first and restored after.
		if(0 != e->IsGl)
		{
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		VxScanApiBridge.Instance(e->PApi).DeleteSelectedReference();

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return;
	}

	/*
	 * <summary>
	 * SetSelectedReferenceAsOrigin.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns></returns>
	 */
	internal unsafe static void vx(VxScanApiImplementation* e)
	{
		// Changing the origin may redraw the scan screens, so the caller's context is saved and
		// restored around the call.
		if(0 != e->IsGl)
		{
			e->OpenGlDeviceContext = wglGetCurrentDC();
			e->OpenGlRenderingContext = wglGetCurrentContext();
		}

		VxScanApiBridge.Instance(e->PApi).SetSelectedReferenceAsOrigin();

		if(0 != e->IsGl)
		{
			HGLRC__* renderingContext;

			renderingContext = e->OpenGlRenderingContext;

			if(null != renderingContext)
			{
				wglMakeCurrent(e->OpenGlDeviceContext, renderingContext);
			}
		}

		return;
	}

	/*
	 * <summary>
	 * UnselectAllReferences.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns></returns>
	 */
	internal unsafe static void vy(VxScanApiImplementation* e)
	{
		// No refresh or context restore follows here, unlike the feature selection calls.
		VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.GetSelectionManager().GetEntitiesSelection()
			.ClearEntitiesSelection();
		return;
	}

	/*
	 * <summary>
	 * IsCreationSupported.
	 * </summary>
	 * <param name="e"> A pointer to the Api Implementation.</param>
	 * <returns> Is the entity creation is supported.</returns>
	 */
	internal unsafe static System.Boolean wa(VxScanApiImplementation* e)
	{
		bool result;

		// This gives the same answer as IsEntityCreationSupported, since both query the same form
		// method.
		if(VxScanApiBridge.Instance(e->PApi).GetConfigurationGuiForm()
			.IsEntityCreationSupported())
		{
			result = true;
		}
		else
		{
			result = false;
		}

		return result;
	}
}
