/*
 * Shows an options dialog that loads application settings from RegistryManager into its controls
 * and writes them back when OK is pressed. The constructor fills the localized item lists, then
 * calls ReadRegistry. The mUpdating flag stays set during this so the user-mode handler ignores
 * selections made by code. Picking a different user mode asks ConfigurationGuiForm to confirm the
 * switch and puts the old choice back if it is refused. If any constructor step throws, the partly
 * built form is disposed.
 */
using System;
using System.Data;
using System.CodeDom;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;

using UtilitiesGui;
using RegistryManager = UtilitiesGui.RegistryManager;

namespace IxviMex
{
	public class VxScanOptionsForm : Form
	{
		//-------------------------------------------------------------------------
		// Members
		//-------------------------------------------------------------------------
	
		private int              mInitLanguage;
		/// <summary>
		/// Owner form, used to reach ConfigurationGuiForm for the super-user mode and password
		/// actions.
		/// </summary>
		private VxScanForm       mpVxScanForm;
	
		private ResourceManager  mpResourceManager;
	
		private System.Windows.Forms.Label mpDefaultTreeViewScanModeLabel;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ComboBox mpDefaultTreeViewTypeComboBox;
		private System.Windows.Forms.Label mpLanguageLabel;
		private System.Windows.Forms.ComboBox mpLanguageComboBox;
		private System.Windows.Forms.ComboBox mpLengthUnitsCombo;
		private System.Windows.Forms.Label mpLengthUnitsLabel;
		private System.Windows.Forms.Label mpMouseModeLabel;
		private System.Windows.Forms.ComboBox mpMouseModeComboBox;
		private System.Windows.Forms.CheckBox mpGoToFacetsOnStopCheckBox;
		private System.Windows.Forms.CheckBox mpPositionLostPlaySoundCheckBox;
		private System.Windows.Forms.CheckBox mpPositionLostShowLabelCheckBox;
		private System.Windows.Forms.CheckBox mpShowToolbarTextLabelCheckBox;
		private System.Windows.Forms.CheckBox mpUseProjectsFolderCheckBox;
		private System.Windows.Forms.CheckBox mpUseAutoNextInEntityCheckBox;
		private System.Windows.Forms.Button mpOKButton;
		private System.Windows.Forms.Button mpCancelButton;
		private System.Windows.Forms.Button mpResetChangeButton;
		private System.Windows.Forms.Label mpUserModeLabel;
		/// <summary>
		/// The accepted super-user state. It is loaded from the registry, changes only when a mode
		/// switch succeeds, and controls the reset button.
		/// </summary>
		private bool			             mInitialSuperUserMode = false;
		/// <summary>
		/// True while code changes selections, so mpUserModeComboBox_SelectedIndexChanged ignores
		/// those changes.
		/// </summary>
		private bool			             mUpdating = false;
		private System.Windows.Forms.ComboBox mpUserModeComboBox;
	
		//-------------------------------------------------------------------------
		// Constructor
		//-------------------------------------------------------------------------
	
		public VxScanOptionsForm(VxScanForm ppVxScanForm)
		{
			// Stays -1 until the current language is selected. It is compared with the final
			// selection when OK is pressed.
			mInitLanguage = -1;
			mUpdating     = false;
			mpVxScanForm  = ppVxScanForm;
		
			// Resource Manager -- see Localization Manager
			mpResourceManager = null;
		
			// Set only after the last step succeeds. If any step throws, the finally block
			// disposes the form.
			bool mySucceeded = false;
			try
			{
				LocalizationManager.Instance().AttachRegistryLanguage();
				// Kept true for the whole build so that filling and selecting the combo boxes
				// cannot start the user-mode handler.
				mUpdating = true;
				//
				// Requis pour la prise en charge du Concepteur Windows Forms
				//
				InitializeComponent();
			
				// Puts the software name in front of the title loaded by the designer.
				Text = GlobalDefinitionsBase.Instance().GetSoftwareName() + Text;

				//
				// Icona della forma
				//
				Icon myIcon = GlobalDefinitionsBase.Instance().GetSoftwareIcon();
				// With no icon, ShowIcon is turned off so the default form icon does not appear.
				if(myIcon != null)
				{
					base.Icon = myIcon;
					base.ShowIcon = true;
				}
				else
					base.ShowIcon = false;

				//
				// Localize the test labels, buttons, menus
				//
				mpResourceManager         = new ResourceManager("IxviMex.StringTable",System.Reflection.Assembly.GetExecutingAssembly());

				mpLanguageComboBox.Items.Clear();
				string[] myStringArray = LocalizationManager.Instance().GetSupportedLanguagesNames();
				// Names are sorted, so combo indexes follow alphabetical order rather than the
				// manager's order.
				Array.Sort(myStringArray);
				for (int i=0; i<myStringArray.Length; ++i)
				{
					mpLanguageComboBox.Items.Add(myStringArray[i]);
				}
				// Selection matches the current language name against the items. If no item
				// matches, SelectedIndex stays -1 after the Clear and mInitLanguage is -1.
				mpLanguageComboBox.SelectedItem = LocalizationManager.Instance().GetLanguageName();
				mInitLanguage = mpLanguageComboBox.SelectedIndex;

				mpDefaultTreeViewTypeComboBox.Items.Clear();
				// The order matters: indexes 0, 1 and 2 map to TreeViewType values in ReadRegistry
				// and WriteRegistry.
				mpDefaultTreeViewTypeComboBox.Items.Add(mpResourceManager.GetString("SoftwareOptionsFormTreeViewSelection1"));
				mpDefaultTreeViewTypeComboBox.Items.Add(mpResourceManager.GetString("SoftwareOptionsFormTreeViewSelection2"));
				mpDefaultTreeViewTypeComboBox.Items.Add(mpResourceManager.GetString("SoftwareOptionsFormTreeViewSelection3"));
			
				mpLengthUnitsCombo.Items.Clear();
				// Casting 0..4 to LengthUnit makes each item's index equal to the unit's enum
				// value, so the unit's int works as SelectedIndex.
				for (int i=0; i<5; ++i)
					mpLengthUnitsCombo.Items.Add(UnitsManager.LengthUnitName((UnitsManager.LengthUnit)i));
				mpLengthUnitsCombo.SelectedIndex = (int)UnitsManager.GetLengthUnit();

				// Replaces the text of the first mouse-mode item loaded by the designer.
				mpMouseModeComboBox.Items[0] = GlobalDefinitionsBase.Instance().GetDefaultSoftwareName();

				mpUserModeComboBox.Items.Clear();
				// Index 0 is super user and index 1 is user. ReadRegistry, WriteRegistry and the
				// change handler all depend on this order.
				mpUserModeComboBox.Items.Add(mpResourceManager.GetString("SoftwareOptionsFormUserMode_SuperUser"));
				mpUserModeComboBox.Items.Add(mpResourceManager.GetString("SoftwareOptionsFormUserMode_User"));

				// Replaces the length-unit index chosen just above with the stored one.
				ReadRegistry();
			
				mUpdating = false;
				UpdateResetChangeButton();
				mySucceeded = true;
			}
			finally
			{
				if(!mySucceeded)
					base.Dispose(true);
			}
		}
	
	
		//-------------------------------------------------------------------------
		// Private methods
		//-------------------------------------------------------------------------
	
		// Nettoyage des ressources utilisées.
		private void AfterDispose()
		{
			if( components != null )
			{
				components.Dispose();
			}
		}
	
		/// <summary>
		/// Reset is enabled only while super-user mode is off.
		/// </summary>
		private void UpdateResetChangeButton()
		{
			mpResetChangeButton.Text = mpResourceManager.GetString("SoftwareOptionsResetChangeButton_Reset");
			mpResetChangeButton.Enabled = !mInitialSuperUserMode;
		}
	
		/// <summary>
		/// Sets mUpdating itself, so it can also be called outside the constructor without starting
		/// the user-mode handler.
		/// </summary>
		private void ReadRegistry()
		{
			mUpdating = true;

			// Stored ints are used directly as indexes. A value outside the item range makes the
			// SelectedIndex setter throw.
			mpLengthUnitsCombo.SelectedIndex              = RegistryManager.Instance.LengthUnit.GetInt();
			mpGoToFacetsOnStopCheckBox.Checked            = RegistryManager.Instance.GoToFacetsOnStop.GetBool();
			mpPositionLostPlaySoundCheckBox.Checked       = RegistryManager.Instance.PositionLostPlaySound.GetBool();
			mpPositionLostShowLabelCheckBox.Checked       = RegistryManager.Instance.PositionLostShowLabel.GetBool();
			mpShowToolbarTextLabelCheckBox.Checked        = RegistryManager.Instance.ShowToolbarTextLabel.GetBool();
			mpUseProjectsFolderCheckBox.Checked           = RegistryManager.Instance.UseProjectsFolder.GetBool();
			mpMouseModeComboBox.SelectedIndex             = RegistryManager.Instance.MouseMode.GetInt();
			mpUseAutoNextInEntityCheckBox.Checked         = RegistryManager.Instance.UseAutoNextInEntitiesCreation.GetBool();
			
			// Maps the stored tree view type to a combo index. Default and any unknown value give
			// index 0.
			switch(RegistryManager.Instance.DefaultTreeViewType.GetInt())
			{
			case (int)(TreeViewType.GeometricalObjects):
				mpDefaultTreeViewTypeComboBox.SelectedIndex = 1;
				break;
			case (int)(TreeViewType.MaterialsAndTextures):
				mpDefaultTreeViewTypeComboBox.SelectedIndex = 2;
				break;
			default:
				mpDefaultTreeViewTypeComboBox.SelectedIndex = 0;
				break;
			}

			// Keeps mInitialSuperUserMode and the combo selection in agreement with the stored
			// flag.
			if(RegistryManager.Instance.SuperUserMode.GetBool())
			{
				mInitialSuperUserMode       = true;
				mpUserModeComboBox.SelectedIndex = 0;
			}
			else
			{
				mInitialSuperUserMode       = false;
				mpUserModeComboBox.SelectedIndex = 1;
			}

			mUpdating = false;
		}
	
		/// <summary>
		/// Reverses ReadRegistry, using the same index mappings. The language is saved by name.
		/// </summary>
		private void WriteRegistry()
		{
			LocalizationManager.Instance().SetLanguage((string)mpLanguageComboBox.SelectedItem);
			RegistryManager.Instance.LengthUnit.SetInt(mpLengthUnitsCombo.SelectedIndex);
			RegistryManager.Instance.SuperUserMode.SetBool(mpUserModeComboBox.SelectedIndex == 0);
			RegistryManager.Instance.GoToFacetsOnStop.SetBool(mpGoToFacetsOnStopCheckBox.Checked);
			RegistryManager.Instance.PositionLostPlaySound.SetBool(mpPositionLostPlaySoundCheckBox.Checked);
			RegistryManager.Instance.PositionLostShowLabel.SetBool(mpPositionLostShowLabelCheckBox.Checked);
			RegistryManager.Instance.ShowToolbarTextLabel.SetBool(mpShowToolbarTextLabelCheckBox.Checked);
			RegistryManager.Instance.UseProjectsFolder.SetBool(mpUseProjectsFolderCheckBox.Checked);
			RegistryManager.Instance.MouseMode.SetInt(mpMouseModeComboBox.SelectedIndex);
			RegistryManager.Instance.UseAutoNextInEntitiesCreation.SetBool(mpUseAutoNextInEntityCheckBox.Checked);
			
			// Index 0, 1 or 2 saves the matching TreeViewType. Any other index, such as -1 when
			// nothing is selected, clears the stored value.
			switch(mpDefaultTreeViewTypeComboBox.SelectedIndex)
			{
			case 0:
				RegistryManager.Instance.DefaultTreeViewType.SetInt((int)(TreeViewType.Default));
				break;
			case 1:
				RegistryManager.Instance.DefaultTreeViewType.SetInt((int)(TreeViewType.GeometricalObjects));
				break;
			case 2:
				RegistryManager.Instance.DefaultTreeViewType.SetInt((int)(TreeViewType.MaterialsAndTextures));
				break;
			default:
				RegistryManager.Instance.DefaultTreeViewType.Clear();	
				break;
			}
		}
	
	
		//-------------------------------------------------------------------------
		// Gestion des évènements
		//-------------------------------------------------------------------------
	
		private void mpUserModeComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!mUpdating)
			{
				bool myState = (mpUserModeComboBox.SelectedIndex == 0);
				// Acts only when the selection differs from the accepted state.
				if(myState != mInitialSuperUserMode)
				{
					// Turning super-user on needs InvokeSuperUserMode to succeed, and turning it
					// off needs ConfigureSuperUserPassword to succeed. If either returns false,
					// the old selection is restored under mUpdating. For example, with user
					// accepted at index 1, picking 0 and being refused puts the index back to 1.
					if(((myState == true) && (!mpVxScanForm.GetConfigurationGuiForm().InvokeSuperUserMode())) ||
						((myState == false) && (!mpVxScanForm.GetConfigurationGuiForm().ConfigureSuperUserPassword())))
					{
						mUpdating = true;
						if(mInitialSuperUserMode)
							mpUserModeComboBox.SelectedIndex = 0;
						else
							mpUserModeComboBox.SelectedIndex = 1;
						mUpdating = false;
					}
					else
						mInitialSuperUserMode = myState;

					UpdateResetChangeButton();
				}
			}
		}
	
		private void mpResetChangeButton_Click(object sender, System.EventArgs e)
		{
			// The whole reset is handed to ConfigurationGuiForm.
			mpVxScanForm.GetConfigurationGuiForm().ResetSuperUserPassword();
		}
	
		private void mpOKButton_Click(object sender, System.EventArgs e)
		{
			// Every setting is saved before the language check and the super-user update.
			WriteRegistry();
		
			// A language change only shows an information message, as the text loaded by the
			// resource manager suggests.
			if(mInitLanguage != mpLanguageComboBox.SelectedIndex)
			{
				MessageBox.Show(this,
								mpResourceManager.GetString("SoftwareOptionsFormMessageLanguageChanged"),
								GlobalDefinitionsBase.Instance().GetSoftwareName() + mpResourceManager.GetString("VxScanOptionsFormMessageTitleLanguageChanged"),
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
			}
		
			// Runs after WriteRegistry has stored the new SuperUserMode value.
			mpVxScanForm.GetConfigurationGuiForm().UpdateSuperUserMode();
			Close();
		}
	
		private void mpCancelButton_Click(object sender, System.EventArgs e)
		{
			// Closes without WriteRegistry, so all registry-backed settings keep their old values.
			Close();
		}
		
		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. Non modificare
		/// il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VxScanOptionsForm));
			this.mpOKButton = new System.Windows.Forms.Button();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpPositionLostPlaySoundCheckBox = new System.Windows.Forms.CheckBox();
			this.mpPositionLostShowLabelCheckBox = new System.Windows.Forms.CheckBox();
			this.mpShowToolbarTextLabelCheckBox = new System.Windows.Forms.CheckBox();
			this.mpDefaultTreeViewScanModeLabel = new System.Windows.Forms.Label();
			this.mpDefaultTreeViewTypeComboBox = new System.Windows.Forms.ComboBox();
			this.mpLanguageLabel = new System.Windows.Forms.Label();
			this.mpLanguageComboBox = new System.Windows.Forms.ComboBox();
			this.mpLengthUnitsCombo = new System.Windows.Forms.ComboBox();
			this.mpLengthUnitsLabel = new System.Windows.Forms.Label();
			this.mpGoToFacetsOnStopCheckBox = new System.Windows.Forms.CheckBox();
			this.mpUseProjectsFolderCheckBox = new System.Windows.Forms.CheckBox();
			this.mpMouseModeLabel = new System.Windows.Forms.Label();
			this.mpMouseModeComboBox = new System.Windows.Forms.ComboBox();
			this.mpUseAutoNextInEntityCheckBox = new System.Windows.Forms.CheckBox();
			this.mpResetChangeButton = new System.Windows.Forms.Button();
			this.mpUserModeComboBox = new System.Windows.Forms.ComboBox();
			this.mpUserModeLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// mpOKButton
			// 
			this.mpOKButton.AccessibleDescription = null;
			this.mpOKButton.AccessibleName = null;
			resources.ApplyResources(this.mpOKButton, "mpOKButton");
			this.mpOKButton.BackgroundImage = null;
			this.mpOKButton.Font = null;
			this.mpOKButton.Name = "mpOKButton";
			this.mpOKButton.Click += new System.EventHandler(this.mpOKButton_Click);
			// 
			// mpCancelButton
			// 
			this.mpCancelButton.AccessibleDescription = null;
			this.mpCancelButton.AccessibleName = null;
			resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
			this.mpCancelButton.BackgroundImage = null;
			this.mpCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.mpCancelButton.Font = null;
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
			// 
			// mpPositionLostPlaySoundCheckBox
			// 
			this.mpPositionLostPlaySoundCheckBox.AccessibleDescription = null;
			this.mpPositionLostPlaySoundCheckBox.AccessibleName = null;
			resources.ApplyResources(this.mpPositionLostPlaySoundCheckBox, "mpPositionLostPlaySoundCheckBox");
			this.mpPositionLostPlaySoundCheckBox.BackgroundImage = null;
			this.mpPositionLostPlaySoundCheckBox.Font = null;
			this.mpPositionLostPlaySoundCheckBox.Name = "mpPositionLostPlaySoundCheckBox";
			// 
			// mpPositionLostShowLabelCheckBox
			// 
			this.mpPositionLostShowLabelCheckBox.AccessibleDescription = null;
			this.mpPositionLostShowLabelCheckBox.AccessibleName = null;
			resources.ApplyResources(this.mpPositionLostShowLabelCheckBox, "mpPositionLostShowLabelCheckBox");
			this.mpPositionLostShowLabelCheckBox.BackgroundImage = null;
			this.mpPositionLostShowLabelCheckBox.Font = null;
			this.mpPositionLostShowLabelCheckBox.Name = "mpPositionLostShowLabelCheckBox";
			// 
			// mpShowToolbarTextLabelCheckBox
			// 
			this.mpShowToolbarTextLabelCheckBox.AccessibleDescription = null;
			this.mpShowToolbarTextLabelCheckBox.AccessibleName = null;
			resources.ApplyResources(this.mpShowToolbarTextLabelCheckBox, "mpShowToolbarTextLabelCheckBox");
			this.mpShowToolbarTextLabelCheckBox.BackgroundImage = null;
			this.mpShowToolbarTextLabelCheckBox.Font = null;
			this.mpShowToolbarTextLabelCheckBox.Name = "mpShowToolbarTextLabelCheckBox";
			// 
			// mpDefaultTreeViewScanModeLabel
			// 
			this.mpDefaultTreeViewScanModeLabel.AccessibleDescription = null;
			this.mpDefaultTreeViewScanModeLabel.AccessibleName = null;
			resources.ApplyResources(this.mpDefaultTreeViewScanModeLabel, "mpDefaultTreeViewScanModeLabel");
			this.mpDefaultTreeViewScanModeLabel.Font = null;
			this.mpDefaultTreeViewScanModeLabel.Name = "mpDefaultTreeViewScanModeLabel";
			// 
			// mpDefaultTreeViewTypeComboBox
			// 
			this.mpDefaultTreeViewTypeComboBox.AccessibleDescription = null;
			this.mpDefaultTreeViewTypeComboBox.AccessibleName = null;
			resources.ApplyResources(this.mpDefaultTreeViewTypeComboBox, "mpDefaultTreeViewTypeComboBox");
			this.mpDefaultTreeViewTypeComboBox.BackgroundImage = null;
			this.mpDefaultTreeViewTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpDefaultTreeViewTypeComboBox.Font = null;
			this.mpDefaultTreeViewTypeComboBox.Name = "mpDefaultTreeViewTypeComboBox";
			// 
			// mpLanguageLabel
			// 
			this.mpLanguageLabel.AccessibleDescription = null;
			this.mpLanguageLabel.AccessibleName = null;
			resources.ApplyResources(this.mpLanguageLabel, "mpLanguageLabel");
			this.mpLanguageLabel.Font = null;
			this.mpLanguageLabel.Name = "mpLanguageLabel";
			// 
			// mpLanguageComboBox
			// 
			this.mpLanguageComboBox.AccessibleDescription = null;
			this.mpLanguageComboBox.AccessibleName = null;
			resources.ApplyResources(this.mpLanguageComboBox, "mpLanguageComboBox");
			this.mpLanguageComboBox.BackgroundImage = null;
			this.mpLanguageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpLanguageComboBox.Font = null;
			this.mpLanguageComboBox.Name = "mpLanguageComboBox";
			// 
			// mpLengthUnitsCombo
			// 
			this.mpLengthUnitsCombo.AccessibleDescription = null;
			this.mpLengthUnitsCombo.AccessibleName = null;
			resources.ApplyResources(this.mpLengthUnitsCombo, "mpLengthUnitsCombo");
			this.mpLengthUnitsCombo.BackgroundImage = null;
			this.mpLengthUnitsCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpLengthUnitsCombo.Font = null;
			this.mpLengthUnitsCombo.Name = "mpLengthUnitsCombo";
			// 
			// mpLengthUnitsLabel
			// 
			this.mpLengthUnitsLabel.AccessibleDescription = null;
			this.mpLengthUnitsLabel.AccessibleName = null;
			resources.ApplyResources(this.mpLengthUnitsLabel, "mpLengthUnitsLabel");
			this.mpLengthUnitsLabel.Font = null;
			this.mpLengthUnitsLabel.Name = "mpLengthUnitsLabel";
			// 
			// mpGoToFacetsOnStopCheckBox
			// 
			this.mpGoToFacetsOnStopCheckBox.AccessibleDescription = null;
			this.mpGoToFacetsOnStopCheckBox.AccessibleName = null;
			resources.ApplyResources(this.mpGoToFacetsOnStopCheckBox, "mpGoToFacetsOnStopCheckBox");
			this.mpGoToFacetsOnStopCheckBox.BackgroundImage = null;
			this.mpGoToFacetsOnStopCheckBox.Font = null;
			this.mpGoToFacetsOnStopCheckBox.Name = "mpGoToFacetsOnStopCheckBox";
			this.mpGoToFacetsOnStopCheckBox.UseVisualStyleBackColor = true;
			// 
			// mpUseProjectsFolderCheckBox
			// 
			this.mpUseProjectsFolderCheckBox.AccessibleDescription = null;
			this.mpUseProjectsFolderCheckBox.AccessibleName = null;
			resources.ApplyResources(this.mpUseProjectsFolderCheckBox, "mpUseProjectsFolderCheckBox");
			this.mpUseProjectsFolderCheckBox.BackgroundImage = null;
			this.mpUseProjectsFolderCheckBox.Font = null;
			this.mpUseProjectsFolderCheckBox.Name = "mpUseProjectsFolderCheckBox";
			this.mpUseProjectsFolderCheckBox.UseVisualStyleBackColor = true;
			// 
			// mpMouseModeLabel
			// 
			this.mpMouseModeLabel.AccessibleDescription = null;
			this.mpMouseModeLabel.AccessibleName = null;
			resources.ApplyResources(this.mpMouseModeLabel, "mpMouseModeLabel");
			this.mpMouseModeLabel.Font = null;
			this.mpMouseModeLabel.Name = "mpMouseModeLabel";
			// 
			// mpMouseModeComboBox
			// 
			this.mpMouseModeComboBox.AccessibleDescription = null;
			this.mpMouseModeComboBox.AccessibleName = null;
			resources.ApplyResources(this.mpMouseModeComboBox, "mpMouseModeComboBox");
			this.mpMouseModeComboBox.BackgroundImage = null;
			this.mpMouseModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpMouseModeComboBox.Font = null;
			this.mpMouseModeComboBox.Items.AddRange(new object[] {
            resources.GetString("mpMouseModeComboBox.Items"),
            resources.GetString("mpMouseModeComboBox.Items1"),
            resources.GetString("mpMouseModeComboBox.Items2"),
            resources.GetString("mpMouseModeComboBox.Items3"),
            resources.GetString("mpMouseModeComboBox.Items4")});
			this.mpMouseModeComboBox.Name = "mpMouseModeComboBox";
			// 
			// mpUseAutoNextInEntityCheckBox
			// 
			this.mpUseAutoNextInEntityCheckBox.AccessibleDescription = null;
			this.mpUseAutoNextInEntityCheckBox.AccessibleName = null;
			resources.ApplyResources(this.mpUseAutoNextInEntityCheckBox, "mpUseAutoNextInEntityCheckBox");
			this.mpUseAutoNextInEntityCheckBox.BackgroundImage = null;
			this.mpUseAutoNextInEntityCheckBox.Font = null;
			this.mpUseAutoNextInEntityCheckBox.Name = "mpUseAutoNextInEntityCheckBox";
			this.mpUseAutoNextInEntityCheckBox.UseVisualStyleBackColor = true;
			// 
			// mpResetChangeButton
			// 
			this.mpResetChangeButton.AccessibleDescription = null;
			this.mpResetChangeButton.AccessibleName = null;
			resources.ApplyResources(this.mpResetChangeButton, "mpResetChangeButton");
			this.mpResetChangeButton.BackgroundImage = null;
			this.mpResetChangeButton.Font = null;
			this.mpResetChangeButton.Name = "mpResetChangeButton";
			this.mpResetChangeButton.Click += new System.EventHandler(this.mpResetChangeButton_Click);
			// 
			// mpUserModeComboBox
			// 
			this.mpUserModeComboBox.AccessibleDescription = null;
			this.mpUserModeComboBox.AccessibleName = null;
			resources.ApplyResources(this.mpUserModeComboBox, "mpUserModeComboBox");
			this.mpUserModeComboBox.BackgroundImage = null;
			this.mpUserModeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.mpUserModeComboBox.Font = null;
			this.mpUserModeComboBox.Items.AddRange(new object[] {
            resources.GetString("mpUserModeComboBox.Items"),
            resources.GetString("mpUserModeComboBox.Items1")});
			this.mpUserModeComboBox.Name = "mpUserModeComboBox";
			this.mpUserModeComboBox.SelectedIndexChanged += new System.EventHandler(this.mpUserModeComboBox_SelectedIndexChanged);
			// 
			// mpUserModeLabel
			// 
			this.mpUserModeLabel.AccessibleDescription = null;
			this.mpUserModeLabel.AccessibleName = null;
			resources.ApplyResources(this.mpUserModeLabel, "mpUserModeLabel");
			this.mpUserModeLabel.Font = null;
			this.mpUserModeLabel.Name = "mpUserModeLabel";
			// 
			// VxScanOptionsForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackgroundImage = null;
			this.Controls.Add(this.mpResetChangeButton);
			this.Controls.Add(this.mpUserModeComboBox);
			this.Controls.Add(this.mpUserModeLabel);
			this.Controls.Add(this.mpUseAutoNextInEntityCheckBox);
			this.Controls.Add(this.mpMouseModeComboBox);
			this.Controls.Add(this.mpMouseModeLabel);
			this.Controls.Add(this.mpUseProjectsFolderCheckBox);
			this.Controls.Add(this.mpGoToFacetsOnStopCheckBox);
			this.Controls.Add(this.mpLengthUnitsCombo);
			this.Controls.Add(this.mpLengthUnitsLabel);
			this.Controls.Add(this.mpLanguageComboBox);
			this.Controls.Add(this.mpLanguageLabel);
			this.Controls.Add(this.mpDefaultTreeViewTypeComboBox);
			this.Controls.Add(this.mpDefaultTreeViewScanModeLabel);
			this.Controls.Add(this.mpShowToolbarTextLabelCheckBox);
			this.Controls.Add(this.mpPositionLostShowLabelCheckBox);
			this.Controls.Add(this.mpPositionLostPlaySoundCheckBox);
			this.Controls.Add(this.mpCancelButton);
			this.Controls.Add(this.mpOKButton);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "VxScanOptionsForm";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// When disposing, releases the designer components first. The finally block makes sure
		/// base disposal still runs if that throws. When finalizing, only the base class cleans up.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				try
				{
					AfterDispose();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				base.Dispose( false );
			}
		}
	
	}
}
