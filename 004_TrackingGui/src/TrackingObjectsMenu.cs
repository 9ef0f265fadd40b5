/*
 * Holds a context menu whose checkable items select which translation and rotation axes are shown,
 * and whose view entries ask the table to switch views. Every change is forwarded to the
 * TrackingTableControl passed in, with the menu items' Checked flags as the only state; the
 * ShowTranslation, ShowRotation and Show*Axis members read those flags back. The two
 * UpdateMenuWith* methods map model or feature data onto the flags through PerformClick, so the
 * click handlers update the table as if a user had clicked. Group items are synchronized before
 * their axis items because a group click re-checks all three axes.
 */
using System;
using System.Windows.Forms;
using UtilitiesGui;

namespace TrackingGui
{
    public partial class TrackingObjectsMenu : UserControl
    {
        /// <summary>
        /// Every click handler calls into this table without a null check, so it must be set before
        /// any item can be clicked.
        /// </summary>
        TrackingTableControl mpTable = null;

        public TrackingObjectsMenu(TrackingTableControl ppTable, Boolean pCanUseTranslation, Boolean pCanUseRotation)
        {
            mpTable = ppTable;

            try
            {
                InitializeComponent();
                // Available hides an item from the menu entirely instead of greying it out.
                mpTranslationToolStripMenuItem.Available = pCanUseTranslation;
                mpRotationToolStripMenuItem.Available = pCanUseRotation;

                // With both groups hidden, the separator would be the first visible item above the
                // view entries, so it is hidden too.
                if (!pCanUseTranslation && !pCanUseRotation)
                    mpToolStripSeparator1.Available = false;
            }
            catch
            {
                // The base control is disposed if building the menu fails, and the bare throw
                // rethrows the original exception with its stack trace.
                base.Dispose(true);
                throw;
            }
        }

        //? Components
        public System.Windows.Forms.ContextMenuStrip GetMenuStrip()
        {
            // Returns the same instance on every call, so check states persist each time the menu
            // is shown.
            return mpContextMenuStrip;
        }


        /// <summary>
        /// DefaultValue only informs the designer; the initial states come from
        /// InitializeComponent. The setter changes Checked without raising Click, so the table is
        /// not notified.
        /// </summary>
        [ System.ComponentModel.DefaultValue(true), System.ComponentModel.Description("Get or Set if the translation is shown")]
        public bool ShowTranslation
        {
            get { return mpTranslationToolStripMenuItem.Checked; }
            set { mpTranslationToolStripMenuItem.Checked = value; }
        }
        [System.ComponentModel.DefaultValue(false), System.ComponentModel.Description("Get or Set if the rotation is shown")]
        public bool ShowRotation
        {
            get { return mpRotationToolStripMenuItem.Checked; }
            set { mpRotationToolStripMenuItem.Checked = value; }
        }

        /// <summary>
        /// Return if the translation is shown for the asking axis (0:x, 1:y, 2:z)
        /// </summary>
        /// <param name="pAxeIndex"></param>
        /// <returns></returns>
        public Boolean ShowTranslationAxis(Int32 pAxeIndex)
        {
            // Indexes 0, 1 and 2 map to X, Y and Z; any other index, such as 3 or -1, falls
            // through and returns false.
            switch (pAxeIndex)
            {
                case 0:
                    return mpXToolStripMenuItem.Checked;
                case 1:
                    return mpYToolStripMenuItem.Checked;
                case 2:
                    return mpZToolStripMenuItem.Checked;
            }
            return false;
        }

        /// <summary>
        /// Return if the rotation is shown for the asking axis (0:x, 1:y, 2:z)
        /// </summary>
        /// <param name="pAxeIndex"></param>
        /// <returns></returns>
        public Boolean ShowRotationAxis(Int32 pAxeIndex)
        {
            // Same 0/1/2 mapping as ShowTranslationAxis, but it reads the rotation axis items.
            switch (pAxeIndex)
            {
                case 0:
                    return mpRXToolStripMenuItem.Checked;
                case 1:
                    return mpRYToolStripMenuItem.Checked;
                case 2:
                    return mpRZToolStripMenuItem.Checked;
            }
            return false;
        }


        /// <summary>
        /// ppInformation must point to a valid ModelInformation for the whole call. Each group is
        /// checked when its type is not OBJECT_3D_11_ZERO. An axis is checked when the type lists
        /// it: for example, OBJECT_3D_11XZ gives X and Z checked and Y unchecked.
        /// </summary>
        unsafe public void UpdateMenuWithModelInformation(ModelInformation* ppInformation)
        {
            {
                // The group states are settled first because a group click that checks the group
                // also checks all three of its axes; the per-axis steps then clear the axes the
                // type leaves out.
                Boolean lNewTranslationVal = ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11_ZERO ? false : true;
                Boolean lNewRotationVal = ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11_ZERO ? false : true;
                // With CheckOnClick, PerformClick toggles the check before raising Click, so the
                // handler sees the new value. A click is only issued on a mismatch because a
                // second click would toggle the check back.
                if (mpRotationToolStripMenuItem.Checked != lNewRotationVal)
                    mpRotationToolStripMenuItem.PerformClick();
                if (mpTranslationToolStripMenuItem.Checked != lNewTranslationVal)
                    mpTranslationToolStripMenuItem.PerformClick();
            }


            { Boolean lNewVal = ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11X || ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11XY || ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11XZ || ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11XYZ ? true : false; if (mpXToolStripMenuItem.Checked != lNewVal) mpXToolStripMenuItem.PerformClick(); }
            { Boolean lNewVal = ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11Y || ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11XY || ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11YZ || ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11XYZ ? true : false; if (mpYToolStripMenuItem.Checked != lNewVal) mpYToolStripMenuItem.PerformClick(); }
            { Boolean lNewVal = ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11Z || ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11XZ || ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11YZ || ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11XYZ ? true : false; if (mpZToolStripMenuItem.Checked != lNewVal) mpZToolStripMenuItem.PerformClick(); }

            { Boolean lNewVal = ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11X || ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11XY || ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11XZ || ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11XYZ ? true : false; if (mpRXToolStripMenuItem.Checked != lNewVal) mpRXToolStripMenuItem.PerformClick(); }
            { Boolean lNewVal = ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11Y || ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11XY || ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11YZ || ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11XYZ ? true : false; if (mpRYToolStripMenuItem.Checked != lNewVal) mpRYToolStripMenuItem.PerformClick(); }
            { Boolean lNewVal = ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11Z || ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11XZ || ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11YZ || ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11XYZ ? true : false; if (mpRZToolStripMenuItem.Checked != lNewVal) mpRZToolStripMenuItem.PerformClick(); }

            // An axis click turns its group back on; the columns are hidden by then, so only the
            // check of a ZERO group is taken off again.
            if (ppInformation->GetRotation() == ModelInformation.AxisType.Type.OBJECT_3D_11_ZERO) ShowRotation = false;
            // The property setter raises no Click, so the table keeps the column state left by the
            // axis clicks above.
            if (ppInformation->GetTranslation() == ModelInformation.AxisType.Type.OBJECT_3D_11_ZERO) ShowTranslation = false;

        }
        
        /// <summary>
        /// pPositionAxis codes: 0 none, 1 X, 2 Y, 3 Z, 4 XY, 5 XZ, 6 YZ, 7 XYZ. A value outside 0
        /// to 7, such as 8, leaves translation checked with all axes cleared. The rotation items
        /// are not touched here.
        /// </summary>
        public void UpdateMenuWithFeatureInformation(Boolean pShowFeature, Int32 pPositionAxis)
        {
            { Boolean lNewVal = pPositionAxis == 0 ? false : true; if (mpTranslationToolStripMenuItem.Checked != lNewVal) mpTranslationToolStripMenuItem.PerformClick(); }

            { Boolean lNewVal = pPositionAxis == 1 || pPositionAxis == 4 || pPositionAxis == 5 || pPositionAxis == 7 ? true : false; if (mpXToolStripMenuItem.Checked != lNewVal) mpXToolStripMenuItem.PerformClick(); }
            { Boolean lNewVal = pPositionAxis == 2 || pPositionAxis == 4 || pPositionAxis == 6 || pPositionAxis == 7 ? true : false; if (mpYToolStripMenuItem.Checked != lNewVal) mpYToolStripMenuItem.PerformClick(); }
            { Boolean lNewVal = pPositionAxis == 3 || pPositionAxis == 6 || pPositionAxis == 5 || pPositionAxis == 7 ? true : false; if (mpZToolStripMenuItem.Checked != lNewVal) mpZToolStripMenuItem.PerformClick(); }

            // An axis click turns translation back on; the columns are hidden by then, so only the
            // check is taken off again.
            if (pPositionAxis == 0) ShowTranslation = false;
        }


        /// <summary>
        /// CheckOnClick has already toggled the group. When it is now on, all axes are re-checked
        /// by direct assignment, which raises no axis Click events, and the table then refreshes
        /// the last clicked object.
        /// </summary>
        void mpTranslationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpTranslationToolStripMenuItem.Checked == true)
            {
                mpXToolStripMenuItem.Checked = true;
                mpYToolStripMenuItem.Checked = true;
                mpZToolStripMenuItem.Checked = true;
            }

            // The flag pair here is (true, false), while the rotation handler passes (false,
            // true).
            mpTable.UpdateLastClickedObject(true, false);
        }
        void mpRotationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mpRotationToolStripMenuItem.Checked == true)
            {
                mpRXToolStripMenuItem.Checked = true;
                mpRYToolStripMenuItem.Checked = true;
                mpRZToolStripMenuItem.Checked = true;
            }

            mpTable.UpdateLastClickedObject(false, true);
        }

        /// <summary>
        /// The axis check has already toggled. Forcing the group on keeps it checked whenever one
        /// of its axes is changed.
        /// </summary>
        void mpXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpTranslationToolStripMenuItem.Checked = true;
                
            // false selects translation in this call, the opposite of the rotation axis handlers,
            // which pass true. Axis 0 is X.
            mpTable.UpdateColumnInLastClickedObject(false, 0, mpXToolStripMenuItem.Checked);
        }
        void mpYToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpTranslationToolStripMenuItem.Checked = true;

            mpTable.UpdateColumnInLastClickedObject(false, 1, mpYToolStripMenuItem.Checked);
        }
        void mpZToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpTranslationToolStripMenuItem.Checked = true;
            
            mpTable.UpdateColumnInLastClickedObject(false, 2, mpZToolStripMenuItem.Checked);
        }

        /// <summary>
        /// Mirrors the translation axis handlers, but passes true for rotation along with axis
        /// index 0.
        /// </summary>
        void mpRXToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpRotationToolStripMenuItem.Checked = true;
                
            mpTable.UpdateColumnInLastClickedObject(true, 0, mpRXToolStripMenuItem.Checked);
        }
        void mpRYToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpRotationToolStripMenuItem.Checked = true;
            
            mpTable.UpdateColumnInLastClickedObject(true, 1, mpRYToolStripMenuItem.Checked);
        }
        void mpRZToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpRotationToolStripMenuItem.Checked = true;
            
            mpTable.UpdateColumnInLastClickedObject(true, 2, mpRZToolStripMenuItem.Checked);
        }

        /// <summary>
        /// The view switch is forwarded to the table, and the menu's check states are left
        /// unchanged.
        /// </summary>
        void mpGraphViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpTable.Send_SwitchToGraphView();
        }
        void mpProjectionViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            mpTable.Send_SwitchToProjectionView();
        }

    }
}
