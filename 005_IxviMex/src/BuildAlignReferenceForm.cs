/*
 * Lets the user place a new align reference by typing an offset and an angle for each axis and by
 * flipping axes, with the result previewed in the 3D viewer before it is committed. Each text box
 * edit reparses all six boxes into mpTranslation and mpRotation; if all six parse, the
 * transformation is reapplied to the preview reference and the viewer is refreshed. OK applies the
 * stored transformation to the current reference, tags it and can make it the origin. Cancel, or
 * closing any other way, calls EraseReference twice. The closing handler always restores the main
 * form's display and its saved GUI state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxviMex
{
	/// <summary> The BuildAlignReferenceForm allows user to create Align Reference
	/// </summary>
	public partial class BuildAlignReferenceForm : System.Windows.Forms.Form
	{
        #region Member Variables
        /// <summary>
        /// index of the current align reference in the vx-node.ScanSection.mppReferenceHolder array
        /// </summary>
        private unsafe uint mCurrentReferenceIndex; 
		/// <summary>
		/// index of the align reference being displayed in the vx-node.ScanSection.mpPreviewReferenceHolder array
		/// </summary>
        private unsafe uint mPreviewReferenceIndex = 0; 
        /// <summary>
        /// Pointer to the VxScanForm
        /// </summary>
		private VxScanForm mpVxScanForm;
        /// <summary>
        /// Pointer to the ScanSection object
        /// </summary>
		private unsafe ScanSection* mpPrimarySection;	
        /// <summary>
        /// Array containing the amount the align reference has moved in x, y, and z directions
        /// </summary>
		private double[] mpTranslation;	
        /// <summary>
        /// Array containing the rotation values for x, y, and z axes
        /// </summary>
		private double[] mpRotation;	
        /// <summary>
        /// Represents whether or not the x-axis has been flipped
        /// </summary>
		private bool mFlipX; 
        /// <summary>
        /// Represents whether or not the y-axis has been flipped
        /// </summary>
		private bool mFlipY; 
        /// <summary>
        /// Represents whether or not the z-axis has been flipped
        /// </summary>
		private bool mFlipZ;	
        /// <summary>
        /// Represents whether or not the form is ready to close
        /// </summary>
		private bool mReadyToClose;
        /// <summary>
        /// Stores the GuiState so that it can be reset after the procedure has been performed
        /// </summary>
		private ConfigurationGui.ConfigurationGuiForm.GuiState mVxScanFormGuiStateBeforeWizard;
        #endregion
		#region Build Align Form Controls
		/// <summary>
		/// Each axis group holds an offset box and an angle box. All six boxes share one
		/// TextChanged path, which reads every box, not only the one that changed.
		/// </summary>
		private System.Windows.Forms.GroupBox mpXAxisGroupBox;
		private System.Windows.Forms.Label mpXAxisOffsetLabel;
		private System.Windows.Forms.TextBox mpXAxisOffsetTextBox;
		private System.Windows.Forms.Label mpXAxisAngleLabel;
		private System.Windows.Forms.TextBox mpXAxisAngleTextBox;
		private System.Windows.Forms.GroupBox mpYAxisGroupBox;
		private System.Windows.Forms.Label mpYAxisOffsetLabel;
		private System.Windows.Forms.TextBox mpYAxisOffsetTextBox;
		private System.Windows.Forms.Label mpYAxisAngleLabel;
		private System.Windows.Forms.TextBox mpYAxisAngleTextBox;
		private System.Windows.Forms.GroupBox mpZAxisGroupBox;
		private System.Windows.Forms.Label mpZAxisOffsetLabel;
		private System.Windows.Forms.TextBox mpZAxisOffsetTextBox;
		private System.Windows.Forms.Label mpZAxisAngleLabel;
		private System.Windows.Forms.TextBox mpZAxisAngleTextBox;
		private System.Windows.Forms.Button mpFlipXButton;
		private System.Windows.Forms.Button mpFlipYButton;
		private System.Windows.Forms.Button mpFlipZButton;
		private System.Windows.Forms.CheckBox mpMakeOriginCheckBox;
		private System.Windows.Forms.Button mpCancelButton;
		private System.Windows.Forms.Button mpOkButton;

		#endregion
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		#region Public constructors and methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Attaches this form to its owner
        /// </summary>
        /// <param name="ppForm">Pointer to the owner of this form</param>
		public void AttachOwner(Form ppForm)
		{
			Owner = ppForm;
		}

		/// <summary>
		/// Copies the owner's TopMost setting before showing, so the form is not hidden behind a
		/// top-most owner. The form is shown modeless, so the caller keeps running while it is
		/// open.
		/// </summary>
		public void ShowForm()
		{
			if (Owner != null)
			{
				TopMost = Owner.TopMost;
			}
			Show();
		}
		#endregion

		#region Private methods
        /// <summary>
        /// Updates the transformation variables from the text box
        /// </summary>
        /// <returns>Whether or not the tranformation variables have actually been changed</returns>
		private bool UpdateTransformationVariablesFromTextBox()
		{
			// Each box is parsed with a fresh NumberFormatInfo, which is culture-independent, so
			// '.' is the decimal separator in any locale. NumberStyles.Float allows a sign, an
			// exponent and surrounding spaces, but no thousands separators. The && chain stops at
			// the first failure: earlier boxes have already written their slots, and the failing
			// slot is set to 0.
			if (System.Double.TryParse(mpXAxisOffsetTextBox.Text, System.Globalization.NumberStyles.Float, new System.Globalization.NumberFormatInfo(), out mpTranslation[0])
				&& System.Double.TryParse(mpYAxisOffsetTextBox.Text, System.Globalization.NumberStyles.Float, new System.Globalization.NumberFormatInfo(), out mpTranslation[1])
				&& System.Double.TryParse(mpZAxisOffsetTextBox.Text, System.Globalization.NumberStyles.Float, new System.Globalization.NumberFormatInfo(), out mpTranslation[2])
				&& System.Double.TryParse(mpXAxisAngleTextBox.Text, System.Globalization.NumberStyles.Float, new System.Globalization.NumberFormatInfo(), out mpRotation[0])
				&& System.Double.TryParse(mpYAxisAngleTextBox.Text, System.Globalization.NumberStyles.Float, new System.Globalization.NumberFormatInfo(), out mpRotation[1])
				&& System.Double.TryParse(mpZAxisAngleTextBox.Text, System.Globalization.NumberStyles.Float, new System.Globalization.NumberFormatInfo(), out mpRotation[2]))
			{
				return true;
			}
			else
				return false;
		}

		/// <summary>
		/// All six TextChanged handlers do the same work. When every box parses, they erase the
		/// current and preview references, turn off the preview's display flag, reapply the stored
		/// transformation to the preview index and refresh the viewer. If any box fails to parse,
		/// nothing is redrawn, so typing a lone "-" leaves the previous preview on screen.
		/// </summary>
		private unsafe void mpXAxisOffsetTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (UpdateTransformationVariablesFromTextBox())
			{
				mpPrimarySection->EraseReference(mCurrentReferenceIndex, mPreviewReferenceIndex);
				mpPrimarySection->mppReferenceHolder[mPreviewReferenceIndex]->SetDisplayIfNoneDisplayed(false);
				ApplyReferenceTransformation((int)mPreviewReferenceIndex);
				mpVxScanForm.GetViewer3dControl().RefreshDisplay();
			}
		}

		private unsafe void mpYAxisOffsetTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (UpdateTransformationVariablesFromTextBox())
			{
				mpPrimarySection->EraseReference(mCurrentReferenceIndex, mPreviewReferenceIndex);
				mpPrimarySection->mppReferenceHolder[mPreviewReferenceIndex]->SetDisplayIfNoneDisplayed(false);
				ApplyReferenceTransformation((int)mPreviewReferenceIndex);
				mpVxScanForm.GetViewer3dControl().RefreshDisplay();
			}
		}

		private unsafe void mpZAxisOffsetTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (UpdateTransformationVariablesFromTextBox())
			{
				mpPrimarySection->EraseReference(mCurrentReferenceIndex, mPreviewReferenceIndex);
				mpPrimarySection->mppReferenceHolder[mPreviewReferenceIndex]->SetDisplayIfNoneDisplayed(false);
				ApplyReferenceTransformation((int)mPreviewReferenceIndex);
				mpVxScanForm.GetViewer3dControl().RefreshDisplay();
			}
		}

		private unsafe void mpXAxisAngleTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (UpdateTransformationVariablesFromTextBox())
			{
				mpPrimarySection->EraseReference(mCurrentReferenceIndex, mPreviewReferenceIndex);
				mpPrimarySection->mppReferenceHolder[mPreviewReferenceIndex]->SetDisplayIfNoneDisplayed(false);
				ApplyReferenceTransformation((int)mPreviewReferenceIndex);
				mpVxScanForm.GetViewer3dControl().RefreshDisplay();
			}
		}

		private unsafe void mpYAxisAngleTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (UpdateTransformationVariablesFromTextBox())
			{
				mpPrimarySection->EraseReference(mCurrentReferenceIndex, mPreviewReferenceIndex);
				mpPrimarySection->mppReferenceHolder[mPreviewReferenceIndex]->SetDisplayIfNoneDisplayed(false);
				ApplyReferenceTransformation((int)mPreviewReferenceIndex);
				mpVxScanForm.GetViewer3dControl().RefreshDisplay();
			}
		}

		private unsafe void mpZAxisAngleTextBox_TextChanged(object sender, System.EventArgs e)
		{
			if (UpdateTransformationVariablesFromTextBox())
			{
				mpPrimarySection->EraseReference(mCurrentReferenceIndex, mPreviewReferenceIndex);
				mpPrimarySection->mppReferenceHolder[mPreviewReferenceIndex]->SetDisplayIfNoneDisplayed(false);
				ApplyReferenceTransformation((int)mPreviewReferenceIndex);
				mpVxScanForm.GetViewer3dControl().RefreshDisplay();
			}
		}

		/// <summary>
		/// A flip acts directly on the preview reference rather than through the transformation
		/// arrays. mFlipX only toggles, so two presses return it to false.
		/// </summary>
		private unsafe void mpFlipXButton_Click(object sender, System.EventArgs e)
		{
			mpPrimarySection->FlipAlignReference((int)mPreviewReferenceIndex, ScanSection.FlipAxisType.Type.X_AXIS);
			mpVxScanForm.GetViewer3dControl().RefreshDisplay();
			mFlipX = mFlipX ? false : true;
		}

		private unsafe void mpFlipYButton_Click(object sender, System.EventArgs e)
		{
			mpPrimarySection->FlipAlignReference((int)mPreviewReferenceIndex, ScanSection.FlipAxisType.Type.Y_AXIS);
			mpVxScanForm.GetViewer3dControl().RefreshDisplay();
			mFlipY = mFlipY ? false : true;
		}

		private unsafe void mpFlipZButton_Click(object sender, System.EventArgs e)
		{
			mpPrimarySection->FlipAlignReference((int)mPreviewReferenceIndex, ScanSection.FlipAxisType.Type.Z_AXIS);
			mpVxScanForm.GetViewer3dControl().RefreshDisplay();
			mFlipZ = mFlipZ ? false : true;
		}

		private unsafe void mpOkButton_Click(object sender, System.EventArgs e)
		{
			// Disabling the form ignores further clicks and edits while the commit runs.
			this.Enabled = false;

			mpPrimarySection->EraseReference();
			// The transformation goes to mCurrentReferenceIndex, not the preview index, using the
			// values from the last parse.
			ApplyReferenceTransformation((int)mCurrentReferenceIndex);
			EntityUtilities.RenameEntity(mCurrentReferenceIndex, "", mpPrimarySection);
			((Reference*)mpPrimarySection->mppReferenceHolder[mCurrentReferenceIndex])->SetTypeTagged(Reference.TypeId.Type.AlignReference | Reference.TypeId.Type.OptionComplete);
			// The checkbox starts checked in InitializeComponent, so by default the new reference
			// becomes the origin.
			if (mpMakeOriginCheckBox.Checked == true)
			{
				mpVxScanForm.GetEntitiesSelection().SetReferenceAsOrigin((int)mCurrentReferenceIndex);
			}
			// This is set before Close, so the FormClosing handler skips its two erase calls.
			mReadyToClose = true;
			this.Enabled = true; // Mono does not close a disabled form
			Close();
		}

		private unsafe void mpCancelButton_Click(object sender, System.EventArgs e)
		{
			// These two erase calls match the FormClosing path, and setting mReadyToClose stops
			// FormClosing from running them again.
			mpPrimarySection->EraseReference();
			mpPrimarySection->EraseReference();
			mReadyToClose = true;
			Close();
		}

		private unsafe void BuildAlignReferenceForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// This flag is false unless OK or Cancel ran, so closing from the title bar runs the
			// two erase calls here.
			if (mReadyToClose == false)
			{
				mpPrimarySection->EraseReference();
				mpPrimarySection->EraseReference();
			}
			// These steps run on every close path: they turn off creating-entity mode, refresh the
			// tree and the viewer, and set the display type back to Project.
			mpPrimarySection->SetDisplayIfNoneDisplayed();
			mpVxScanForm.SetCreatingEntity(false);
			mpVxScanForm.GetVxScanTreeView().RefreshEntitiesChildNodes();
			mpVxScanForm.GetSelectionManager().SetDisplayType(ConfigurationGui.DisplayType.Project);
			mpVxScanForm.GetViewer3dControl().RefreshDisplay();
			// Whatever mVxScanFormGuiStateBeforeWizard holds at close time is applied to the main
			// form.
			mpVxScanForm.GetConfigurationGuiForm().SetGuiState(mVxScanFormGuiStateBeforeWizard);
		}

		/// <summary>
		/// Builds the axis groups, the flip buttons, the make-origin checkbox and the OK and Cancel
		/// buttons from resources, and wires the text boxes, the buttons and FormClosing to the
		/// handlers above.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildAlignReferenceForm));
			this.mpZAxisGroupBox = new System.Windows.Forms.GroupBox();
			this.mpZAxisOffsetTextBox = new System.Windows.Forms.TextBox();
			this.mpZAxisOffsetLabel = new System.Windows.Forms.Label();
			this.mpZAxisAngleLabel = new System.Windows.Forms.Label();
			this.mpZAxisAngleTextBox = new System.Windows.Forms.TextBox();
			this.mpYAxisGroupBox = new System.Windows.Forms.GroupBox();
			this.mpYAxisOffsetTextBox = new System.Windows.Forms.TextBox();
			this.mpYAxisOffsetLabel = new System.Windows.Forms.Label();
			this.mpYAxisAngleLabel = new System.Windows.Forms.Label();
			this.mpYAxisAngleTextBox = new System.Windows.Forms.TextBox();
			this.mpFlipYButton = new System.Windows.Forms.Button();
			this.mpFlipXButton = new System.Windows.Forms.Button();
			this.mpMakeOriginCheckBox = new System.Windows.Forms.CheckBox();
			this.mpXAxisGroupBox = new System.Windows.Forms.GroupBox();
			this.mpXAxisOffsetTextBox = new System.Windows.Forms.TextBox();
			this.mpXAxisOffsetLabel = new System.Windows.Forms.Label();
			this.mpXAxisAngleTextBox = new System.Windows.Forms.TextBox();
			this.mpXAxisAngleLabel = new System.Windows.Forms.Label();
			this.mpFlipZButton = new System.Windows.Forms.Button();
			this.mpCancelButton = new System.Windows.Forms.Button();
			this.mpOkButton = new System.Windows.Forms.Button();
			this.mpZAxisGroupBox.SuspendLayout();
			this.mpYAxisGroupBox.SuspendLayout();
			this.mpXAxisGroupBox.SuspendLayout();
			this.SuspendLayout();
			//
			//mpZAxisGroupBox
			//
			this.mpZAxisGroupBox.Controls.Add(this.mpZAxisOffsetTextBox);
			this.mpZAxisGroupBox.Controls.Add(this.mpZAxisOffsetLabel);
			this.mpZAxisGroupBox.Controls.Add(this.mpZAxisAngleLabel);
			this.mpZAxisGroupBox.Controls.Add(this.mpZAxisAngleTextBox);
			resources.ApplyResources(this.mpZAxisGroupBox, "mpZAxisGroupBox");
			this.mpZAxisGroupBox.Name = "mpZAxisGroupBox";
			this.mpZAxisGroupBox.TabStop = false;
			//
			//mpZAxisOffsetTextBox
			//
			resources.ApplyResources(this.mpZAxisOffsetTextBox, "mpZAxisOffsetTextBox");
			this.mpZAxisOffsetTextBox.Name = "mpZAxisOffsetTextBox";
			this.mpZAxisOffsetTextBox.TextChanged += new System.EventHandler(this.mpZAxisOffsetTextBox_TextChanged);
			//
			//mpZAxisOffsetLabel
			//
			resources.ApplyResources(this.mpZAxisOffsetLabel, "mpZAxisOffsetLabel");
			this.mpZAxisOffsetLabel.Name = "mpZAxisOffsetLabel";
			//
			//mpZAxisAngleLabel
			//
			resources.ApplyResources(this.mpZAxisAngleLabel, "mpZAxisAngleLabel");
			this.mpZAxisAngleLabel.Name = "mpZAxisAngleLabel";
			//
			//mpZAxisAngleTextBox
			//
			resources.ApplyResources(this.mpZAxisAngleTextBox, "mpZAxisAngleTextBox");
			this.mpZAxisAngleTextBox.Name = "mpZAxisAngleTextBox";
			this.mpZAxisAngleTextBox.TextChanged += new System.EventHandler(this.mpZAxisAngleTextBox_TextChanged);
			//
			//mpYAxisGroupBox
			//
			this.mpYAxisGroupBox.Controls.Add(this.mpYAxisOffsetTextBox);
			this.mpYAxisGroupBox.Controls.Add(this.mpYAxisOffsetLabel);
			this.mpYAxisGroupBox.Controls.Add(this.mpYAxisAngleLabel);
			this.mpYAxisGroupBox.Controls.Add(this.mpYAxisAngleTextBox);
			resources.ApplyResources(this.mpYAxisGroupBox, "mpYAxisGroupBox");
			this.mpYAxisGroupBox.Name = "mpYAxisGroupBox";
			this.mpYAxisGroupBox.TabStop = false;
			//
			//mpYAxisOffsetTextBox
			//
			resources.ApplyResources(this.mpYAxisOffsetTextBox, "mpYAxisOffsetTextBox");
			this.mpYAxisOffsetTextBox.Name = "mpYAxisOffsetTextBox";
			this.mpYAxisOffsetTextBox.TextChanged += new System.EventHandler(this.mpYAxisOffsetTextBox_TextChanged);
			//
			//mpYAxisOffsetLabel
			//
			resources.ApplyResources(this.mpYAxisOffsetLabel, "mpYAxisOffsetLabel");
			this.mpYAxisOffsetLabel.Name = "mpYAxisOffsetLabel";
			//
			//mpYAxisAngleLabel
			//
			resources.ApplyResources(this.mpYAxisAngleLabel, "mpYAxisAngleLabel");
			this.mpYAxisAngleLabel.Name = "mpYAxisAngleLabel";
			//
			//mpYAxisAngleTextBox
			//
			resources.ApplyResources(this.mpYAxisAngleTextBox, "mpYAxisAngleTextBox");
			this.mpYAxisAngleTextBox.Name = "mpYAxisAngleTextBox";
			this.mpYAxisAngleTextBox.TextChanged += new System.EventHandler(this.mpYAxisAngleTextBox_TextChanged);
			//
			//mpFlipYButton
			//
			resources.ApplyResources(this.mpFlipYButton, "mpFlipYButton");
			this.mpFlipYButton.Name = "mpFlipYButton";
			this.mpFlipYButton.Click += new System.EventHandler(this.mpFlipYButton_Click);
			//
			//mpFlipXButton
			//
			resources.ApplyResources(this.mpFlipXButton, "mpFlipXButton");
			this.mpFlipXButton.Name = "mpFlipXButton";
			this.mpFlipXButton.Click += new System.EventHandler(this.mpFlipXButton_Click);
			//
			//mpMakeOriginCheckBox
			//
			this.mpMakeOriginCheckBox.Checked = true;
			this.mpMakeOriginCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.mpMakeOriginCheckBox, "mpMakeOriginCheckBox");
			this.mpMakeOriginCheckBox.Name = "mpMakeOriginCheckBox";
			//
			//mpXAxisGroupBox
			//
			this.mpXAxisGroupBox.Controls.Add(this.mpXAxisOffsetTextBox);
			this.mpXAxisGroupBox.Controls.Add(this.mpXAxisOffsetLabel);
			this.mpXAxisGroupBox.Controls.Add(this.mpXAxisAngleTextBox);
			this.mpXAxisGroupBox.Controls.Add(this.mpXAxisAngleLabel);
			resources.ApplyResources(this.mpXAxisGroupBox, "mpXAxisGroupBox");
			this.mpXAxisGroupBox.Name = "mpXAxisGroupBox";
			this.mpXAxisGroupBox.TabStop = false;
			//
			//mpXAxisOffsetTextBox
			//
			resources.ApplyResources(this.mpXAxisOffsetTextBox, "mpXAxisOffsetTextBox");
			this.mpXAxisOffsetTextBox.Name = "mpXAxisOffsetTextBox";
			this.mpXAxisOffsetTextBox.TextChanged += new System.EventHandler(this.mpXAxisOffsetTextBox_TextChanged);
			//
			//mpXAxisOffsetLabel
			//
			resources.ApplyResources(this.mpXAxisOffsetLabel, "mpXAxisOffsetLabel");
			this.mpXAxisOffsetLabel.Name = "mpXAxisOffsetLabel";
			//
			//mpXAxisAngleTextBox
			//
			resources.ApplyResources(this.mpXAxisAngleTextBox, "mpXAxisAngleTextBox");
			this.mpXAxisAngleTextBox.Name = "mpXAxisAngleTextBox";
			this.mpXAxisAngleTextBox.TextChanged += new System.EventHandler(this.mpXAxisAngleTextBox_TextChanged);
			//
			//mpXAxisAngleLabel
			//
			resources.ApplyResources(this.mpXAxisAngleLabel, "mpXAxisAngleLabel");
			this.mpXAxisAngleLabel.Name = "mpXAxisAngleLabel";
			//
			//mpFlipZButton
			//
			resources.ApplyResources(this.mpFlipZButton, "mpFlipZButton");
			this.mpFlipZButton.Name = "mpFlipZButton";
			this.mpFlipZButton.Click += new System.EventHandler(this.mpFlipZButton_Click);
			//
			//mpCancelButton
			//
			resources.ApplyResources(this.mpCancelButton, "mpCancelButton");
			this.mpCancelButton.Name = "mpCancelButton";
			this.mpCancelButton.UseVisualStyleBackColor = true;
			this.mpCancelButton.Click += new System.EventHandler(this.mpCancelButton_Click);
			//
			//mpOkButton
			//
			resources.ApplyResources(this.mpOkButton, "mpOkButton");
			this.mpOkButton.Name = "mpOkButton";
			this.mpOkButton.UseVisualStyleBackColor = true;
			this.mpOkButton.Click += new System.EventHandler(this.mpOkButton_Click);
			//
			//BuildAlignReferenceForm
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mpOkButton);
			this.Controls.Add(this.mpCancelButton);
			this.Controls.Add(this.mpZAxisGroupBox);
			this.Controls.Add(this.mpYAxisGroupBox);
			this.Controls.Add(this.mpFlipYButton);
			this.Controls.Add(this.mpFlipXButton);
			this.Controls.Add(this.mpMakeOriginCheckBox);
			this.Controls.Add(this.mpXAxisGroupBox);
			this.Controls.Add(this.mpFlipZButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "BuildAlignReferenceForm";
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BuildAlignReferenceForm_FormClosing);
			this.mpZAxisGroupBox.ResumeLayout(false);
			this.mpZAxisGroupBox.PerformLayout();
			this.mpYAxisGroupBox.ResumeLayout(false);
			this.mpYAxisGroupBox.PerformLayout();
			this.mpXAxisGroupBox.ResumeLayout(false);
			this.mpXAxisGroupBox.PerformLayout();
			this.ResumeLayout(false);
		}
        #endregion
	}
}
