/*
 * Holds the metadata that TrackingTableControl keeps in a grid column's Tag: the object, model and
 * feature the column belongs to, whether the feature is coded, and whether the column is a
 * rotation axis and which axis. The object constructor builds a fresh TrackingObjectsMenu for the
 * object. The derived constructor copies everything from an existing instance and changes only the
 * rotation flag and the axis index, so all columns derived from one object share a single menu
 * instance. Values are read-only after construction, and Dispose only drops references.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TrackingGui
{
    internal class ColumnInformation : IDisposable
    {
        // Local fields
        private TrackingTableControl mpTable;

        private String mpObjectName;
        /// <summary>
        /// The initial -1 values are always overwritten, because both constructors assign every
        /// field.
        /// </summary>
        private int mModelIndex = -1;
        private int mFeatureIndex = -1;
        private bool mIsCoded = false;
        private bool mIsRotation = false;
        private int mAxeIndex = 0;

        private TrackingObjectsMenu mpMenu = null;

        
        /// <summary>
        /// Copies the identity fields and the menu reference from ppInformation, so the new column
        /// shares that object's menu instead of creating one. For example, a column built with axis
        /// 0 can be passed in with pIsRotation true and pAxeIndex 1 to describe the second rotation
        /// column of the same object.
        /// </summary>
        public ColumnInformation(ColumnInformation ppInformation, [MarshalAs(UnmanagedType.U1)]bool pIsRotation, int pAxeIndex)
        {
            this.mpTable = ppInformation.mpTable;
            this.mpObjectName = ppInformation.mpObjectName;
            this.mModelIndex = ppInformation.mModelIndex;
            this.mFeatureIndex = ppInformation.mFeatureIndex;
            this.mIsCoded = ppInformation.mIsCoded;
            this.mIsRotation = pIsRotation;
            this.mAxeIndex = pAxeIndex;

            this.mpMenu = ppInformation.mpMenu;
        }

        // Constructor for Object column
        public ColumnInformation(TrackingTableControl ppTable, int pModelIndex, int pFeatureIndex, [MarshalAs(UnmanagedType.U1)]bool pIsCoded, String ppObjectName, [MarshalAs(UnmanagedType.U1)]bool pCanUseRotation, [MarshalAs(UnmanagedType.U1)]bool pIsRotation, int pAxeIndex)
        {
            this.mpTable = ppTable;

            this.mpObjectName = ppObjectName;
            this.mModelIndex = pModelIndex;
            this.mFeatureIndex = pFeatureIndex;
            this.mIsCoded = pIsCoded;
            this.mIsRotation = pIsRotation;
            this.mAxeIndex = pAxeIndex;

            // Each object-level instance creates its own menu; pCanUseRotation is only passed on
            // to the menu and is not kept in a field.
            this.mpMenu = new TrackingObjectsMenu(ppTable, true, pCanUseRotation);
        }


        #region Getter and Setter
        [Description("Get the name of the model")]
        [DefaultValue("")]
        public String ObjectName
        {
            get
            {
                return this.mpObjectName;
            }
        }
        [Description("Get the model index")]
        [DefaultValue(-1)]
        public int ModelIndex
        {
            get
            {
                return this.mModelIndex;
            }
        }
        [Description("Get the feature index")]
        [DefaultValue(-1)]
        public int FeatureIndex
        {
            get
            {
                return this.mFeatureIndex;
            }
        }
        [Description("Get if the feature is coded")]
        [DefaultValue(false)]
        public bool IsCoded
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mIsCoded;
            }
        }
        [Description("Get if the group of three column is the rotation of the object")]
        [DefaultValue(false)]
        public bool IsRotation
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mIsRotation;
            }
        }
        [Description("Get the axis index of the column")]
        [DefaultValue(0)]
        public int AxeIndex
        {
            get
            {
                return this.mAxeIndex;
            }
        }
        [Description("Get the menu")]
        [DefaultValue(-1)]
        public TrackingObjectsMenu Menu
        {
            get
            {
                return this.mpMenu;
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Only clears references when called from Dispose(). The table and the menu are not
        /// disposed here, since columns made with the copy constructor may still refer to the same
        /// menu.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                this.mpTable = null;
                this.mpObjectName = null;
                this.mpMenu = null;
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
