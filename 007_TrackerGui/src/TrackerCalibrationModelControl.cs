/*
 * Shows one of several orientation images for the attached sensor calibration in a PictureBox that
 * fills the control. AttachSensorCalibration and UpdateControl set or clear the picture, and
 * StatusChanged redraws it. ProgressChanged redraws only when the value from Module1.jp differs
 * from the cached mScaleBarOrientation. All drawing goes through UpdateModel, which picks a bitmap
 * from the TrackerGui.ImageTable resources by that cached code.
 */
namespace TrackerGui
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Resources;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using UtilitiesGui;

    public class TrackerCalibrationModelControl : UserControl
    {
        /// <summary>
        /// Set by AttachSensorCalibration; the control only ever clears this pointer and never
        /// frees it.
        /// </summary>
        internal unsafe InternalSensorCalibration* mpSensorCalibration = null;
        private ResourceManager mpImageManager = new ResourceManager("TrackerGui.ImageTable", Assembly.GetExecutingAssembly());
        internal PictureBox mpModelPictureBox;
        private Color mBackgroundColor = Color.Transparent;
        /// <summary>
        /// Cached orientation code; it starts at 0, so redraws show Y_SB until ProgressChanged
        /// reads a different value.
        /// </summary>
        private int mScaleBarOrientation = 0;
        private IContainer components;

        public unsafe TrackerCalibrationModelControl()
        {
            try
            {
                this.InitializeComponent();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        private unsafe void ReleaseResources()
        {
            if (this.mpSensorCalibration != null)
            {
                this.mpSensorCalibration = null;
            }
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        /// <summary>
        /// A non-null pointer only refreshes the background and keeps any current image, because
        /// pUpdateModel is false; null clears the image. The picture is drawn later by
        /// UpdateControl, StatusChanged or ProgressChanged.
        /// </summary>
        public unsafe void AttachSensorCalibration(InternalSensorCalibration* ppSensorCalibration)
        {
            this.mpSensorCalibration = ppSensorCalibration;
            if (ppSensorCalibration != null)
            {
                this.UpdateModel(false, false);
            }
            else
            {
                this.UpdateModel(true, false);
            }
        }

        private unsafe void UpdateModel([MarshalAs(UnmanagedType.U1)] bool pClearModel, [MarshalAs(UnmanagedType.U1)] bool pUpdateModel)
        {
            this.mpModelPictureBox.BackColor = this.mBackgroundColor;
            // The background colour is applied on every call; the image changes only when
            // clearing, or when a calibration is attached and pUpdateModel is true.
            if (!pClearModel)
            {
                if ((this.mpSensorCalibration != null) && pUpdateModel)
                {
                    // Orientations 0 and 2 share the Y_SB image, and a code outside 0 to 4 leaves
                    // the current image untouched; for example a cached value of 3 loads
                    // Z_DOWN_SB.
                    switch (this.mScaleBarOrientation)
                    {
                        case 0:
                        case 2:
                            this.mpModelPictureBox.Image = Utilities.GetBitmapFromStringTable("Y_SB", this.mpImageManager);
                            return;

                        case 1:
                            this.mpModelPictureBox.Image = Utilities.GetBitmapFromStringTable("X_SB", this.mpImageManager);
                            return;

                        case 3:
                            this.mpModelPictureBox.Image = Utilities.GetBitmapFromStringTable("Z_DOWN_SB", this.mpImageManager);
                            return;

                        case 4:
                            this.mpModelPictureBox.Image = Utilities.GetBitmapFromStringTable("Z_UP_SB", this.mpImageManager);
                            return;
                    }
                }
            }
            else
            {
                this.mpModelPictureBox.Image = null;
            }
        }

        /// <summary>
        /// The image is redrawn while a calibration is attached, and cleared without one.
        /// </summary>
        public unsafe void UpdateControl()
        {
            if (this.mpSensorCalibration != null)
            {
                this.UpdateModel(false, true);
            }
            else
            {
                this.UpdateModel(true, false);
            }
        }

        /// <summary>
        /// The picture box fills the control, and Zoom scales each image to fit while keeping its
        /// aspect ratio.
        /// </summary>
        private void InitializeComponent()
        {
            this.mpModelPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.mpModelPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mpModelPictureBox
            // 
            this.mpModelPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mpModelPictureBox.Location = new System.Drawing.Point(0, 0);
            this.mpModelPictureBox.Name = "mpModelPictureBox";
            this.mpModelPictureBox.Size = new System.Drawing.Size(288, 173);
            this.mpModelPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.mpModelPictureBox.TabIndex = 0;
            this.mpModelPictureBox.TabStop = false;
            // 
            // TrackerCalibrationModelControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mpModelPictureBox);
            this.Name = "TrackerCalibrationModelControl";
            this.Size = new System.Drawing.Size(288, 173);
            ((System.ComponentModel.ISupportInitialize)(this.mpModelPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        public unsafe void StatusChanged()
        {
            // Redraws with the cached orientation; with no calibration attached nothing happens,
            // and the image is not cleared either.
            if (this.mpSensorCalibration != null)
            {
                this.UpdateModel(false, true);
            }
        }

        public unsafe void ProgressChanged()
        {
            // Comparing first avoids reloading the bitmap when the orientation is unchanged; a
            // change from 0 to 1 caches 1 and switches to X_SB.
            if ((this.mpSensorCalibration != null) && (this.mScaleBarOrientation != (int)Module1.jp(this.mpSensorCalibration)))
            {
                this.mScaleBarOrientation = (int)Module1.jp(this.mpSensorCalibration);
                this.UpdateModel(false, true);
            }
        }

        /// <summary>
        /// Disposing drops the pointer and disposes components first, and finally makes
        /// base.Dispose(true) run even if that step throws.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool e)
        {
            if (e)
            {
                try
                {
                    this.ReleaseResources();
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
    }
}
