using System;
using System.Drawing;
using System.Windows.Forms;
using UtilitiesGui;
namespace PhotogrammetryGui
{
    partial class PhotogrammetryControl
    {
        private System.ComponentModel.Container components = null;
        private void InitializeComponent()
        {
            mpMainSplitContainer = new System.Windows.Forms.SplitContainer();
            mpBottomPanel = new System.Windows.Forms.Panel();
            mpFeaturesTableExpandoControl = new global::UtilitiesGui.VxExpandoControl();
            mpPhotoBrowserExpandoControl = new global::UtilitiesGui.VxExpandoControl();
            mpBottomTopSplitter = new System.Windows.Forms.Splitter();
            mpMainSplitContainer.SuspendLayout();
            mpBottomPanel.SuspendLayout();
            SuspendLayout();

            //
            // mpMainSplitContainer
            //
            mpMainSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            mpMainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            mpMainSplitContainer.Location = new System.Drawing.Point(0, 0);
            mpMainSplitContainer.Name = "mpMainSplitContainer";
            mpMainSplitContainer.Size = new System.Drawing.Size(577, 306);
            mpMainSplitContainer.SplitterDistance = 281;
            mpMainSplitContainer.TabIndex = 2;
            mpMainSplitContainer.Resize += new System.EventHandler(mpMainSplitContainer_Resize);

            //
            // mpBottomPanel
            //
            mpBottomPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            mpBottomPanel.Controls.Add(mpFeaturesTableExpandoControl);
            mpBottomPanel.Controls.Add(mpPhotoBrowserExpandoControl);
            mpBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            mpBottomPanel.Location = new System.Drawing.Point(0, 309);
            mpBottomPanel.Name = "mpBottomPanel";
            mpBottomPanel.Size = new System.Drawing.Size(577, 249);
            mpBottomPanel.TabIndex = 3;

            //
            // mpFeaturesTableExpandoControl
            //
            mpFeaturesTableExpandoControl.CanUseFloatable = true;
            mpFeaturesTableExpandoControl.Dock = System.Windows.Forms.DockStyle.Fill;
            mpFeaturesTableExpandoControl.Location = new System.Drawing.Point(0, 105);
            mpFeaturesTableExpandoControl.Name = "mpFeaturesTableExpandoControl";
            mpFeaturesTableExpandoControl.Size = new System.Drawing.Size(573, 140);
            mpFeaturesTableExpandoControl.State = UtilitiesGui.StatusFormState.Docked;
            mpFeaturesTableExpandoControl.TabIndex = 0;
            mpFeaturesTableExpandoControl.TitleText = "Features Table";
            mpFeaturesTableExpandoControl.SizeChanged += new System.EventHandler(mpFeaturesTableExpandoControl_SizeChanged);

            //
            // mpPhotoBrowserExpandoControl
            //
            mpPhotoBrowserExpandoControl.CanUseFloatable = true;
            mpPhotoBrowserExpandoControl.Dock = System.Windows.Forms.DockStyle.Top;
            mpPhotoBrowserExpandoControl.Location = new System.Drawing.Point(0, 0);
            mpPhotoBrowserExpandoControl.Name = "mpPhotoBrowserExpandoControl";
            mpPhotoBrowserExpandoControl.Size = new System.Drawing.Size(573, 105);
            mpPhotoBrowserExpandoControl.State = UtilitiesGui.StatusFormState.Docked;
            mpPhotoBrowserExpandoControl.TabIndex = 1;
            mpPhotoBrowserExpandoControl.TitleText = "Image Browser";

            //
            // mpBottomTopSplitter
            //
            mpBottomTopSplitter.Dock = System.Windows.Forms.DockStyle.Bottom;
            mpBottomTopSplitter.Location = new System.Drawing.Point(0, 306);
            mpBottomTopSplitter.MinExtra = 50;
            mpBottomTopSplitter.MinSize = 300;
            mpBottomTopSplitter.Name = "mpBottomTopSplitter";
            mpBottomTopSplitter.Size = new System.Drawing.Size(577, 3);
            mpBottomTopSplitter.TabIndex = 4;
            mpBottomTopSplitter.TabStop = false;

            //
            // PhotogrammetryControl
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(mpMainSplitContainer);
            this.Controls.Add(mpBottomTopSplitter);
            this.Controls.Add(mpBottomPanel);
            this.Name = "PhotogrammetryControl";
            this.Size = new Size(577, 558);
            mpMainSplitContainer.ResumeLayout(false);
            mpBottomPanel.ResumeLayout(false);
            ResumeLayout(false);
        }

        #region  Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        #endregion

        //****************************************************************************
        // Instance variables
        //****************************************************************************

        internal System.Windows.Forms.SplitContainer mpMainSplitContainer;
        internal System.Windows.Forms.Splitter mpBottomTopSplitter;
        internal System.Windows.Forms.Panel mpBottomPanel;
        internal VxExpandoControl mpPhotoBrowserExpandoControl;
        internal VxExpandoControl mpFeaturesTableExpandoControl;
        private PhotogrammetryManagerGui mpPhotogrammetryManagerGui=null;

        private PhotogrammetryDisplayMode mDisplayMode;

        private Viewer3dPhotogrammetry mpViewer3dPhotogrammetry=null;
        private PhotoDisplayPhotogrammetry mpPhotoDisplayPhotogrammetry=null;

        private  PhotoBrowserControl mpPhotoBrowser = null;
        private FeaturesTable mpFeaturesTable = null;
    }
}
