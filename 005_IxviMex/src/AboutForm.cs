/*
 * Fills the About dialog's read-only text box with one line per component version, read from a
 * VersionInfo that the entity manager fills in. The constructor must call InitializeComponent
 * before UpdateFormInfo, because UpdateFormInfo writes into the label and text box that
 * InitializeComponent creates. The licence state decides which extra lines come between the
 * IxviMex line and the fixed list of GUI component versions.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxviMex
{
	/// <summary>
	/// Summary description for AboutForm.
	/// </summary>
	public class AboutForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label mpCopyrigthLabel;
		private System.Windows.Forms.Label mpVersionLabel;
		private System.Windows.Forms.Label mpComponentLabel;
		private System.Windows.Forms.TextBox mpTextBoxComponentVersions;
		private System.Windows.Forms.Button mpButtonOK;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		public AboutForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			UpdateFormInfo();
		}

		private void UpdateFormInfo()
		{
			VersionInfo xferInfo = new VersionInfo();
			// The entity manager fills xferInfo through the ref parameter, and every later line
			// reads from it, except the TrackingGui check, which reads the static
			// VersionInfo.Tuple.
			VxScanForm.GetVxScanForm().GetFromToEntityManager().GetVersionInfo(ref xferInfo);
         // The label's designer text is used as a format string, so a {0} in the resource text
         // becomes the current year, for example "2024".
         mpCopyrigthLabel.Text = String.Format(mpCopyrigthLabel.Text, 
		   System.DateTime.Now.Year.ToString());
			// The IxviMex line is always written first, before any licence text.
			mpTextBoxComponentVersions.AppendText(String.Format("IxviMex      \t{0,-15}\r\n", IxviMex.VxScanForm.GetVxScanFormVersion()));
			// Values -2 and -1 both print the unlicensed banner, and 0 adds the hardware code and
			// product lines. Values 1 and any other value add nothing here, so only the IxviMex
			// line and the fixed list are shown.
			switch (xferInfo.licenseOption)
			{
				case -2:
					mpTextBoxComponentVersions.AppendText("*** Unlicensed Version ***\r\n");
					break;

				case -1:
					mpTextBoxComponentVersions.AppendText("*** Unlicensed Version ***\r\n");
					break;

				case 0:
					// An empty hardware code prints no line.
					if (xferInfo.hardwareAuthCode.Length > 0)
					{
						mpTextBoxComponentVersions.AppendText(String.Format("Hardware Code:     {0}\r\n", xferInfo.hardwareAuthCode));
					}
					// When the product is not licensed, only the TrackerGui version is printed.
					// When it is licensed, HardwareKey.DWG chooses between the DWG pair of lines
					// and a single IxviMex line, both carrying the entity manager version.
					if(false == xferInfo.licensed)
					{
						mpTextBoxComponentVersions.AppendText(String.Format("TrackerGui     \t{0}\r\n", xferInfo.trackerGuiVersion));
					}
					else
					{
						if (HardwareKey.DWG)
						{
							mpTextBoxComponentVersions.AppendText(String.Format("VxScan with DWG            \t{0,-15}\r\n", xferInfo.entityManagerVersion));
							mpTextBoxComponentVersions.AppendText(String.Format("Libdwg     \t{0,-15}\r\n", xferInfo.libDwgVersion));
						}
						else
						{
							mpTextBoxComponentVersions.AppendText(String.Format("IxviMex      \t{0,-15}\r\n", xferInfo.entityManagerVersion));
						}
					}
					break;

				case 1:
					break;

				default:
					break;
			}
   
			// Only show TrackingGui if it is installed
			if (VersionInfo.Tuple != null && VersionInfo.Tuple != "")
			{
				// This line is printed only when the static Tuple string is non-empty, but the
				// version itself still comes from xferInfo.
				mpTextBoxComponentVersions.AppendText(String.Format("TrackingGui    \t{0,-15}\r\n", xferInfo.TrackingGuiVersion));
			}

			// {0,-15} left-aligns each version in a 15-character field, so "2.1" is followed by
			// twelve spaces; longer values are written in full.
			mpTextBoxComponentVersions.AppendText(String.Format("ProcessGui     \t{0,-15}\r\n", xferInfo.ProcessGuiVersion));
			mpTextBoxComponentVersions.AppendText(String.Format("PhotogrammetryGui\t{0,-15}\r\n", xferInfo.PhotogrammetryGuiVersion));
			mpTextBoxComponentVersions.AppendText(String.Format("PhotoDisplay   \t{0,-15}\r\n", xferInfo.PhotoDisplayGuiVersion));
			mpTextBoxComponentVersions.AppendText(String.Format("BuildEntityGui \t{0,-15}\r\n", xferInfo.BuildEntityGuiVersion));
			mpTextBoxComponentVersions.AppendText(String.Format("Viewer3dGui    \t{0,-15}\r\n", xferInfo.Viewer3dGuiVersion));
			mpTextBoxComponentVersions.AppendText(String.Format("XPExplorerBar  \t{0,-15}\r\n", xferInfo.XPExplorerBarVersion));
			mpTextBoxComponentVersions.AppendText(String.Format("UtilitiesGui   \t{0,-15}\r\n", xferInfo.UtilitiesGuiVersion));
			mpTextBoxComponentVersions.AppendText(String.Format("CompEditGui    \t{0,-15}\r\n", xferInfo.CompEditGuiVersion));
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components are released only on explicit disposal, while base.Dispose
			// runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
         this.mpComponentLabel = new System.Windows.Forms.Label();
         this.mpButtonOK = new System.Windows.Forms.Button();
         this.mpCopyrigthLabel = new System.Windows.Forms.Label();
         this.mpVersionLabel = new System.Windows.Forms.Label();
         this.mpTextBoxComponentVersions = new System.Windows.Forms.TextBox();
         this.SuspendLayout();
         // 
         // mpComponentLabel
         // 
         resources.ApplyResources(this.mpComponentLabel, "mpComponentLabel");
         this.mpComponentLabel.Name = "mpComponentLabel";
         // 
         // mpButtonOK
         // 
         this.mpButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         resources.ApplyResources(this.mpButtonOK, "mpButtonOK");
         this.mpButtonOK.Name = "mpButtonOK";
         // 
         // mpCopyrigthLabel
         // 
         resources.ApplyResources(this.mpCopyrigthLabel, "mpCopyrigthLabel");
         this.mpCopyrigthLabel.Name = "mpCopyrigthLabel";
         // 
         // mpVersionLabel
         // 
         resources.ApplyResources(this.mpVersionLabel, "mpVersionLabel");
         this.mpVersionLabel.Name = "mpVersionLabel";
         // 
         // mpTextBoxComponentVersions
         // 
         resources.ApplyResources(this.mpTextBoxComponentVersions, "mpTextBoxComponentVersions");
         this.mpTextBoxComponentVersions.Name = "mpTextBoxComponentVersions";
         this.mpTextBoxComponentVersions.ReadOnly = true;
         // 
         // AboutForm
         // 
         this.AcceptButton = this.mpButtonOK;
         resources.ApplyResources(this, "$this");
         this.CancelButton = this.mpButtonOK;
         this.Controls.Add(this.mpTextBoxComponentVersions);
         this.Controls.Add(this.mpVersionLabel);
         this.Controls.Add(this.mpCopyrigthLabel);
         this.Controls.Add(this.mpButtonOK);
         this.Controls.Add(this.mpComponentLabel);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.Name = "AboutForm";
         this.ResumeLayout(false);
         this.PerformLayout();

		}
		#endregion
	}
}
