/*
 * Composes the main form's title and keeps its minimize and maximize boxes in step with the
 * configuration GUI's state. AttachVxScanForm must run first, since it stores the form and
 * configuration GUI and reads the localized application title. Each Update then either applies a
 * title set through SetTitleBarText or rebuilds one from the software name, application title,
 * sensor, session, license and diagnostic-mode parts, refreshing each part through its helper.
 * SetControlBoxVisible and SetControlBoxCloseButtonOnly change the control box at once and record
 * flags that decide whether Update may turn the boxes back on.
 */
using System;
using System.Text;

using System.IO;
using System.Reflection;

namespace IxviMex
{
	/// <summary>
	/// Class VxScanTitleBar.
	/// </summary>
	public partial class VxScanTitleBar
	{

		private VxScanForm mpVxScanForm = null;
		private bool mTerminated;
		/// <summary>
		/// Mirrors the form's ControlBox; while it is false, Update leaves the minimize and
		/// maximize boxes alone.
		/// </summary>
		private bool mControlBoxVisible;
		/// <summary>
		/// While true, maximize and minimize stay hidden and Update does not turn them back on.
		/// </summary>
		private bool mCloseButtonOnly;
		/// <summary>
		/// Set by SetTitleBarText; while non-null it replaces the composed title, and setting it
		/// back to null restores composition on the next Update.
		/// </summary>
		private string mpOverwritingTitle = null;

		private string mpSoftwareName = null;
		private string mpAppTitleText = null;
		private string mpSensorText = null;
		private string mpSessionText = null;
		private string mpLicenseText = null;
		private string mpDiagnosticModeText = null;

		private System.Resources.ResourceManager mpResourceManager = null;

		private ConfigurationGui.ConfigurationGuiForm mpConfigurationGuiForm = null;

		public VxScanTitleBar()
		{
			mTerminated = false;
			mControlBoxVisible = true;
			mCloseButtonOnly = false;

			// The strings are read from the IxviMex.StringTable resource in this assembly, so
			// they follow the current UI culture.
			mpResourceManager = new System.Resources.ResourceManager("IxviMex.StringTable", Assembly.GetExecutingAssembly() );
		}

		/// <summary>
		/// Attach VxScanForm.
		/// </summary>
		/// <param name="ppVxScanForm"></param>
		public void AttachVxScanForm(VxScanForm ppVxScanForm)
		{
			mpVxScanForm = ppVxScanForm;
			mpConfigurationGuiForm = ppVxScanForm.GetConfigurationGuiForm();

			mpAppTitleText = mpResourceManager.GetString("SoftwareFormTitle");
		}

		/// <summary>
		/// Update.
		/// </summary>
		public void Update()
		{
			if (!this.mTerminated)
			{
				if (mpConfigurationGuiForm != null)
				{
					if (mpOverwritingTitle != null)
						mpVxScanForm.Text = mpOverwritingTitle;
					else
					{
						mpSoftwareName = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName();

						this.UpdateSensorText();
						this.UpdateSessionText();
						this.UpdateLicenseText();
						this.UpdateDiagnosticModeText();

						// Parts are joined with a spaced dash and empty parts are skipped, e.g.
						// name, title, sensor S 12 and session part give Name - Title - S 12 -
						// part.
						string pTitle = mpSoftwareName;

						
						if (!string.IsNullOrEmpty(mpAppTitleText))
							pTitle = pTitle + " - " + mpAppTitleText;

						if (!string.IsNullOrEmpty(mpSensorText))
							pTitle = pTitle + " - " + mpSensorText;

						if (!string.IsNullOrEmpty(mpSessionText))
							pTitle = pTitle + " - " + mpSessionText;

						if (!string.IsNullOrEmpty(mpLicenseText))
							pTitle = pTitle + " - " + mpLicenseText;

						if (!string.IsNullOrEmpty(mpDiagnosticModeText))
							pTitle = pTitle + " - " + mpDiagnosticModeText;

						mpVxScanForm.Text = pTitle;
					}

					// Boxes are only ever turned on here, never off; EntityCreation leaves them as
					// they are, and only Running also restores the maximize box.
					if (mControlBoxVisible && mCloseButtonOnly == false)
					{
						switch(mpConfigurationGuiForm.GetGuiState())
						{
							case ConfigurationGui.ConfigurationGuiForm.GuiState.AllEnabled: 
								if (mpVxScanForm.MinimizeBox == false)
									mpVxScanForm.MinimizeBox = true;
								break;
							case ConfigurationGui.ConfigurationGuiForm.GuiState.AllDisabled: 
								if (mpVxScanForm.MinimizeBox == false)
									mpVxScanForm.MinimizeBox = true;
								break;
							case ConfigurationGui.ConfigurationGuiForm.GuiState.EntityCreation: 
								break;
							case ConfigurationGui.ConfigurationGuiForm.GuiState.Stopped: 
								if (mpVxScanForm.MinimizeBox == false)
									mpVxScanForm.MinimizeBox = true;
								break;
							case ConfigurationGui.ConfigurationGuiForm.GuiState.Running: 
								if (mpVxScanForm.MinimizeBox == false)
									mpVxScanForm.MinimizeBox = true;
								if (mpVxScanForm.MaximizeBox == false)
									mpVxScanForm.MaximizeBox = true;

								break;
							case ConfigurationGui.ConfigurationGuiForm.GuiState.Suspended: 
								if (mpVxScanForm.MinimizeBox == false)
									mpVxScanForm.MinimizeBox = true;
								break;
							case ConfigurationGui.ConfigurationGuiForm.GuiState.Stepping: 
								if (mpVxScanForm.MinimizeBox == false)
									mpVxScanForm.MinimizeBox = true;
								break;
							case ConfigurationGui.ConfigurationGuiForm.GuiState.Preview: 
								if (mpVxScanForm.MinimizeBox == false)
									mpVxScanForm.MinimizeBox = true;
								break;

						
						}
					}
				}
			}
		}

	/// <summary>
	/// SetTitleBarText.
	/// </summary>
	/// <param name="pTitle"></param>
	public void SetTitleBarText(string pTitle)
	{
		mpOverwritingTitle = pTitle;
	}

	/// <summary>
	/// Set control boxes visibility.
	/// </summary>
	/// <param name="pShow"></param>
		public void SetControlBoxVisible(bool pShow)
		{

			mControlBoxVisible = pShow;

			// Takes effect at once; maximize and minimize follow the close-only flag, not pShow.
			mpVxScanForm.ControlBox = pShow;
			mpVxScanForm.MaximizeBox = !mCloseButtonOnly;
			mpVxScanForm.MinimizeBox = !mCloseButtonOnly;
		}

		/// <summary>
		/// Set close button only visibility.
		/// </summary>
		/// <param name="pShow"></param>
		public void SetControlBoxCloseButtonOnly(bool pShow)
		{

			mCloseButtonOnly = pShow;

			// Reapplies the recorded control box visibility, so both setters leave the form
			// consistent with both flags.
			mpVxScanForm.ControlBox = mControlBoxVisible;
			mpVxScanForm.MaximizeBox = !mCloseButtonOnly;
			mpVxScanForm.MinimizeBox = !mCloseButtonOnly;
		}

		/// <summary>
		/// Get control boxes visibility.
		/// </summary>
		public bool GetControlBoxVisible()
		{
			return mControlBoxVisible;
		}

		/// <summary>
		/// The same lookup that Update performs inline before composing the title.
		/// </summary>
		void UpdateSoftwareName()
		{
			mpSoftwareName = UtilitiesGui.GlobalDefinitionsBase.Instance().GetSoftwareName();
		}

		void UpdateSensorText()
		{
			// Uses the type alone when there is no id and nothing when there is no type, e.g. type
			// X with id 7 gives X 7.
			string tmpSensorType = mpConfigurationGuiForm.GetSensorType();
			string tmpSensorId = null;
			if (mpConfigurationGuiForm.GetSensorParametersGui() != null)
				tmpSensorId = mpConfigurationGuiForm.GetSensorParametersGui().GetSensorId();
			if (string.IsNullOrEmpty(tmpSensorType))
				mpSensorText = "";
			else if (string.IsNullOrEmpty(tmpSensorId))
				mpSensorText = tmpSensorType;
			else
				mpSensorText = tmpSensorType + " " + tmpSensorId;

			if (mpConfigurationGuiForm.IsPhotogrammetryCreated() == true)
			{
				string tmpSensorType2 = mpConfigurationGuiForm.GetPhotogrammetryManagerGui().GetSensorType();
				string tmpSensorId2 = mpConfigurationGuiForm.GetPhotogrammetryManagerGui().GetSensorId();
				// A null photogrammetry sensor type adds nothing. The MaxSHOT part is
				// added only when that type is exactly "MaxShot" and it has an id.
				if (string.Equals(tmpSensorType2, "MaxShot") && !string.IsNullOrEmpty(tmpSensorId2))
				{
					// Separated from a non-empty first sensor part, e.g. X 7 - MaxSHOT 42.
					if (!string.IsNullOrEmpty(mpSensorText))
						mpSensorText += " - ";
					mpSensorText += "MaxSHOT " + tmpSensorId2;
				}
			}
		}

		void UpdateSessionText()
		{
			// Without a session file, the localized new-session text is shown; otherwise the file
			// name without folder or extension, e.g. part for scans/part.ses.
			if (string.IsNullOrEmpty(mpConfigurationGuiForm.GetSessionFileName()))
				mpSessionText = mpResourceManager.GetString("VxScanTitleBarNewSession");
			else
				mpSessionText = Path.GetFileNameWithoutExtension(mpConfigurationGuiForm.GetSessionFileName());
		}

		/// <summary>Names an unlicensed installation in the title; a licensed one adds nothing.</summary>
		void UpdateLicenseText()
		{
			// Filled by reference from the entity manager; only licenseOption is read.
			VersionInfo lInfo = new VersionInfo();
			mpVxScanForm.GetFromToEntityManager().GetVersionInfo(ref lInfo);
			mpLicenseText = lInfo.licenseOption < 0 ? "Unlicensed Version" : "";
		}

		void UpdateDiagnosticModeText()
		{
			// Adds the localized diagnostic-mode text only while that mode is on.
			if (mpConfigurationGuiForm.IsDiagnosticModeEnable())
				mpDiagnosticModeText = mpResourceManager.GetString("VxScanDiagnosticMode");
			else
				mpDiagnosticModeText = "";
		}

	}
}
