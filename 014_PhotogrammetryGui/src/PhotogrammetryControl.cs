/*
 * Hosts a photo view and a 3D viewer side by side in a split container, above a bottom panel
 * holding a collapsible photo browser and a features table. The child controls are all obtained
 * from the PhotogrammetryManagerGui passed to the constructor. The display mode is read from the
 * registry at construction and written back in DisposeResources, and each expando state change is
 * reported back to the manager. Keyboard handling sends Left, Right and Delete to camera vertex
 * edits on the manager, forwards Shift, Ctrl and Alt presses and releases to the 3D viewer, and
 * clears the selection when Esc is released.
 */
using System;
using System.Windows.Forms;
using UtilitiesGui;
using ProcessGui;
namespace PhotogrammetryGui
{
    public partial class PhotogrammetryControl : UserControl
    {
        /// <summary>
        /// Selects which split-container panels are visible: Viewer3d shows only Panel2, Viewer2d
        /// only Panel1, and Combined shows both. The values are stored in the registry as ints, so
        /// their order must stay fixed.
        /// </summary>
        public enum PhotogrammetryDisplayMode
        {
            Viewer3d = 0,
            Viewer2d,
            Combined
        }
        public PhotogrammetryControl(PhotogrammetryManagerGui ppPhotogrammetryManagerGui)
        {
            mpPhotogrammetryManagerGui = ppPhotogrammetryManagerGui;

            // Starting at Combined means that a stored Combined value makes the later
            // SetDisplayMode call do nothing, so the designer's splitter distance of 281 is kept
            // rather than half the width.
            mDisplayMode = PhotogrammetryDisplayMode.Combined;

            bool lOk=false;
            try
            {
                // The order matters: FillWithControl needs the designer controls, and
                // SetDisplayMode may call ZoomFit on the photo display that FillWithControl
                // assigns.
                InitializeComponent();
                FillWithControl();

                SetDisplayMode((PhotogrammetryDisplayMode)RegistryManager.Instance.PhotogrammetryMainControl_DisplayMode.GetInt());

                SetPhotoBrowserState(mpPhotogrammetryManagerGui.GetPhotoBrowserState());
                SetFeaturesTableState(mpPhotogrammetryManagerGui.GetFeaturesTableState());

                mpPhotoBrowserExpandoControl.TitleText = mpPhotogrammetryManagerGui.GetStringManager().GetString("PhotogrammetryGuiPhotoBrowserFormTitle");
                mpFeaturesTableExpandoControl.TitleText = mpPhotogrammetryManagerGui.GetStringManager().GetString("PhotogrammetryGuiFeaturesTableFormTitle");

                // The handlers are attached only after the initial states are set, so restoring
                // the states here does not report them back to the manager.
                mpPhotoBrowserExpandoControl.StateChanged += new VxExpandoControl.StateChangedDelegate(mpPhotoBrowserExpandoControl_StateChanged);
                mpFeaturesTableExpandoControl.StateChanged += new VxExpandoControl.StateChangedDelegate(mpFeaturesTableExpandoControl_StateChanged);

                lOk = true;
            }
            finally
            {
                // On failure only the base control is disposed, so DisposeResources never runs and
                // does not unhook handlers or save a mode that were never set up.
                if (lOk == false)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Runs from Dispose(true) before the base dispose. It saves the current display mode so
        /// the next instance can restore it, then detaches the expando handlers.
        /// </summary>
        private void DisposeResources()
        {
            RegistryManager.Instance.PhotogrammetryMainControl_DisplayMode.SetInt((int)mDisplayMode);

            mpPhotoBrowserExpandoControl.StateChanged -= new VxExpandoControl.StateChangedDelegate(mpPhotoBrowserExpandoControl_StateChanged);
            mpFeaturesTableExpandoControl.StateChanged -= new VxExpandoControl.StateChangedDelegate(mpFeaturesTableExpandoControl_StateChanged);

            if (components != null)
            {
                components.Dispose();
            }
        }

        public PhotogrammetryDisplayMode GetDisplayMode()
        {
            return mDisplayMode;
        }
        /// <summary>
        /// Does nothing when the mode is unchanged. Otherwise it collapses panels for the new mode
        /// inside a SuspendLayout/ResumeLayout pair. In Combined mode the splitter is centred; for
        /// example, a width of 577 gives a distance of 288.
        /// </summary>
        public void SetDisplayMode(PhotogrammetryDisplayMode pMode)
        {
            if (mDisplayMode != pMode)
            {
                mDisplayMode = pMode;

                mpMainSplitContainer.SuspendLayout();

                switch (mDisplayMode)
                {
                    case PhotogrammetryDisplayMode.Viewer3d:
                        {
                            mpMainSplitContainer.Panel1Collapsed = true;
                            mpMainSplitContainer.Panel2Collapsed = false;
                            break;
                        }
                    case PhotogrammetryDisplayMode.Viewer2d:
                        {
                            mpMainSplitContainer.Panel1Collapsed = false;
                            mpMainSplitContainer.Panel2Collapsed = true;
                            break;
                        }
                    case PhotogrammetryDisplayMode.Combined:
                        {
                            mpMainSplitContainer.Panel1Collapsed = false;
                            mpMainSplitContainer.Panel2Collapsed = false;

                            mpMainSplitContainer.SplitterDistance = mpMainSplitContainer.Width / 2;
                            break;
                        }
                }

                // Panel1 holds the photo display, so the photo is refitted whenever it is visible
                // after a mode change.
                if (mpMainSplitContainer.Panel1Collapsed == false)
                {
                    mpPhotoDisplayPhotogrammetry.ZoomFit();
                }

                mpMainSplitContainer.ResumeLayout();
            }
        }

        public void SetPhotoBrowserState(StatusFormState pState)
        {
            mpPhotoBrowserExpandoControl.State = pState;
        }
        public void SetFeaturesTableState(StatusFormState pState)
        {
            mpFeaturesTableExpandoControl.State = pState;
        }

        /// <summary>
        /// Both message codes tested here are treated as key releases, and each one is routed to
        /// SpecialKeyUp by its key code. Releases are caught here and also in ProcessKeyPreview.
        /// The message always goes on to the base class.
        /// </summary>
        public override bool PreProcessMessage(ref Message m)
        {
            if (m.Msg == 257 || m.Msg == 261)
            {
                switch (((int)m.WParam))
                {
                    case 16:
                        {
                            SpecialKeyUp(SpecialKey.Shift);
                            break;
                        }
                    case 17:
                        {
                            SpecialKeyUp(SpecialKey.Ctrl);
                            break;
                        }
                    case 18:
                        {
                            SpecialKeyUp(SpecialKey.Alt);
                            break;
                        }
                    case 27:
                        {
                            SpecialKeyUp(SpecialKey.Esc);
                            break;
                        }
                }
            }

            return (base.PreProcessMessage(ref m));
        }
        /// <summary>
        /// Key handling is skipped when there is no valid session. It is also skipped while a
        /// DoubleBufferListView has focus, so the list view keeps its own arrow and Delete
        /// behaviour.
        /// </summary>
        protected override unsafe bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (mpPhotogrammetryManagerGui.IsSessionValid() == false)
            {
                return (base.ProcessCmdKey(ref msg, keyData));
            }

            Control lChildControl;

            lChildControl = Control.FromChildHandle(msg.HWnd);
            if (lChildControl != null && lChildControl.GetType() == typeof(DoubleBufferListView))
            {
                return (base.ProcessCmdKey(ref msg, keyData));
            }

            // On a key press, Left, Right and Delete become camera vertex commands, and returning
            // true consumes the key. Modifier presses are forwarded to the 3D viewer but still
            // passed to the base class. Esc presses are not handled here.
            if (msg.Msg == 256 || msg.Msg == 260)
            {
                if (keyData == Keys.Left)
                {
                    mpPhotogrammetryManagerGui.GetPhotogrammetryManager()->AdjustCameraPreviousVertex();
                    return (true);
                }
                else
                    if (keyData == Keys.Right)
                    {
                        mpPhotogrammetryManagerGui.GetPhotogrammetryManager()->AdjustCameraNextVertex();
                        return (true);
                    }
                    else
                        if (keyData == Keys.Delete)
                        {
                            mpPhotogrammetryManagerGui.GetPhotogrammetryManager()->DeleteCameraVertex();
                            return (true);
                        }
                        else
                        {
                            switch (((int)msg.WParam))
                            {
                                case 16:
                                    {
                                        SpecialKeyDown(SpecialKey.Shift);
                                        break;
                                    }
                                case 17:
                                    {
                                        SpecialKeyDown(SpecialKey.Ctrl);
                                        break;
                                    }
                                case 18:
                                    {
                                        SpecialKeyDown(SpecialKey.Alt);
                                        break;
                                    }
                            }
                        }
            }

            return (base.ProcessCmdKey(ref msg, keyData));
        }

        /// <summary>
        /// Catches the same modifier and Esc releases as PreProcessMessage when they arrive through
        /// key preview from a child control.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == 257 || m.Msg == 261)
            {
                switch (((int)m.WParam))
                {
                    case 16:
                        {
                            SpecialKeyUp(SpecialKey.Shift);
                            break;
                        }
                    case 17:
                        {
                            SpecialKeyUp(SpecialKey.Ctrl);
                            break;
                        }
                    case 18:
                        {
                            SpecialKeyUp(SpecialKey.Alt);
                            break;
                        }
                    case 27:
                        {
                            SpecialKeyUp(SpecialKey.Esc);
                            break;
                        }
                }
            }

            return (base.ProcessKeyPreview(ref m));
        }
        /// <summary>
        /// Esc has no key-down counterpart in this control. Its release clears the manager's
        /// selection and is not forwarded to the 3D viewer.
        /// </summary>
        private void SpecialKeyUp(SpecialKey pKey)
        {
            if (pKey == SpecialKey.Esc)
            {
                mpPhotogrammetryManagerGui.ClearSelection();
            }
            else
            {
                mpViewer3dPhotogrammetry.SetSpecialKeyUp(pKey);
            }
        }
        private void SpecialKeyDown(SpecialKey pKey)
        {
            mpViewer3dPhotogrammetry.SetSpecialKeyDown(pKey);
        }

        /// <summary>
        /// Clearing each panel before adding makes sure that panel holds only its viewer: the photo
        /// display goes in Panel1 and the 3D viewer in Panel2. Each expando is given its control's
        /// current height as the docked size.
        /// </summary>
        private void FillWithControl()
        {
            mpViewer3dPhotogrammetry = mpPhotogrammetryManagerGui.GetViewer3dPhotogrammetry();
            mpPhotoDisplayPhotogrammetry = mpPhotogrammetryManagerGui.GetPhotoDisplayPhotogreammetry();
            mpPhotoBrowser = mpPhotogrammetryManagerGui.GetPhotoBrowser();
            mpFeaturesTable = mpPhotogrammetryManagerGui.GetFeaturesTable();

            mpMainSplitContainer.Panel1.Controls.Clear();
            mpMainSplitContainer.Panel1.Controls.Add(mpPhotoDisplayPhotogrammetry);

            mpMainSplitContainer.Panel2.Controls.Clear();
            mpMainSplitContainer.Panel2.Controls.Add(mpViewer3dPhotogrammetry);

            mpPhotoBrowserExpandoControl.AddControl(mpPhotoBrowser, mpPhotoBrowser.Height);
            mpFeaturesTableExpandoControl.AddControl(mpFeaturesTable, mpFeaturesTable.Height);
        }

        /// <summary>
        /// When the browser is docked again, its control is added back into the expando. If the
        /// features table is not docked, the bottom panel shrinks to the browser height plus the
        /// table's title bar. For example, a 105-pixel browser and a 20-pixel title give a
        /// 125-pixel panel.
        /// </summary>
        private void mpPhotoBrowserExpandoControl_StateChanged()
        {
            if (mpPhotoBrowserExpandoControl.State == StatusFormState.Docked)
            {
                mpPhotoBrowserExpandoControl.AddControl(mpPhotoBrowser, mpPhotoBrowser.Height);
            }

            if (mpFeaturesTableExpandoControl.State != StatusFormState.Docked)
            {
                mpBottomPanel.Height = mpFeaturesTableExpandoControl.TitleHeight + mpPhotoBrowserExpandoControl.Height;
            }
            mpPhotogrammetryManagerGui.SetPhotoBrowserState(mpPhotoBrowserExpandoControl.State);
        }
        /// <summary>
        /// The bottom/top splitter works only while the table is docked. When the table is not
        /// docked, the panel shrinks to the browser plus the table's title bar, and the splitter is
        /// disabled so that this height cannot be dragged.
        /// </summary>
        private void mpFeaturesTableExpandoControl_StateChanged()
        {
            if (mpFeaturesTableExpandoControl.State == StatusFormState.Docked)
            {
                mpFeaturesTableExpandoControl.AddControl(mpFeaturesTable, mpFeaturesTable.Height);

                mpBottomTopSplitter.Enabled = true;
            }
            else
            {
                mpBottomPanel.Height = mpPhotoBrowserExpandoControl.Height + mpFeaturesTableExpandoControl.TitleHeight;

                mpBottomTopSplitter.Enabled = false;
            }
            mpPhotogrammetryManagerGui.SetFeaturesTableState(mpFeaturesTableExpandoControl.State);
        }

        /// <summary>
        /// Keeps at least MinExtra pixels for the main area by shrinking the bottom panel. For
        /// example, a control height of 558, a MinExtra of 50 and a 3-pixel splitter give a
        /// 505-pixel bottom panel.
        /// </summary>
        private void mpMainSplitContainer_Resize(object sender, EventArgs e)
        {
            if (mpMainSplitContainer.Height < mpBottomTopSplitter.MinExtra)
            {
                int lThreshold = Height - mpBottomTopSplitter.MinExtra;
                mpBottomPanel.Height = lThreshold - mpBottomTopSplitter.Height;
            }
        }
        /// <summary>
        /// While the table is docked, the bottom panel is held at or above the splitter's MinSize
        /// of 300 pixels, so a shrinking table cannot squeeze the panel below it.
        /// </summary>
        private void mpFeaturesTableExpandoControl_SizeChanged(object sender, EventArgs e)
        {
            if (mpBottomPanel.Height < mpBottomTopSplitter.MinSize && mpFeaturesTableExpandoControl.State == StatusFormState.Docked)
            {
                mpBottomPanel.Height = mpBottomTopSplitter.MinSize;
            }
        }
    }
}
