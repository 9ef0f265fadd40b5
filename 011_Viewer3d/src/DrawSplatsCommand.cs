using System.Windows.Forms;

namespace Viewer3d
{
    /// <summary>
    /// Draws Splats model
    /// </summary>
    public class DrawSplatsCommand : Viewer3dCommandBase
    {
        /// <summary>
        /// Splats Drawing Mode
        /// </summary>
        public enum SplatsType
        {
            /// <summary>
            /// Order matters only through SetOffsetFactor, which maps each type to its own offset
            /// factors.
            /// </summary>
            LowRes = 0,
            SelectedLowRes,
            HighRes,
            SelectedHighRes,
            TextureSplat
        }

        /// <summary>
        /// Pointer to the scan
        /// </summary> 
        private unsafe Scan* mpScan;
        /// <summary>
        /// Color of the front of facets
        /// </summary>
        private Color3d mpFrontColor;
        /// <summary>
        /// Color of the back of facets
        /// </summary>
        private Color3d mpBackColor;
        /// <summary>
        /// Drawing mode
        /// </summary>
        private SplatsType mSplatsType;
        /// <summary>
        /// Form that owns this command.
        /// Used to display message boxes 
        /// (non up to date, failure to draw current frame)
        /// </summary>
        private Form mpOwner;
        /// <summary>
        /// Offset factor applied to the front splats (increases as render quality increases)
        /// </summary>
        private int mFrontOffsetFactor;
        /// <summary>
        /// Offset factor applied to the back splats
        /// </summary>
        private int mBackOffsetFactor;
        /// <summary>
        /// Ensures the non up to data message is shown only once
        /// </summary>
        private bool mNonUpToDateMessageShown;

        
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawSplatsCommand(Scan* ppScan, 
                Color3d ppFrontColor,
                Color3d ppBackColor,
                SplatsType pType,
                Form ppOwner)
                :
        base(true)
        {
            // The scan pointer is stored as given and has to outlive the command.
            mpScan = ppScan;
            mpFrontColor = ppFrontColor;
            mpBackColor = ppBackColor;
            mSplatsType = pType;
            mpOwner = ppOwner;
            // Starts false so the out-of-date message can be shown once.
            mNonUpToDateMessageShown = false;
            // Offsets depend on mSplatsType, so the type has to be set before this call.
            try
            {
                // Set offsets
                SetOffsetFactor();
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// Constructor
        /// </summary>
        public unsafe DrawSplatsCommand(Scan* ppScan,
                                        Color3d ppFrontColor,
                                        Color3d ppBackColor,
                                        SplatsType pType)
                :
            base(true)
        {
            mpScan = ppScan;
            mpFrontColor = ppFrontColor;
            mpBackColor = ppBackColor;
            mSplatsType = pType;
            // With no owner form there is no form to show message boxes on.
            mpOwner = null;
            mNonUpToDateMessageShown = false;
            try
            {
                // Set offsets
                SetOffsetFactor();
            }
            catch
            {
                Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Sets the front and back offset factor to be used,
        /// depending on the type of splats to draw :
        /// High Res Splats should be rendered in front of low res 
        /// splats, etc.
        /// </summary>
        private void SetOffsetFactor()
        {
            // Higher front factors are meant to put the splat in front, so the order is LowRes 0,
            // SelectedLowRes 1, HighRes 2, SelectedHighRes 3; texture splats use the LowRes pair.
            switch (mSplatsType)
            {
                case SplatsType.LowRes:
                    mFrontOffsetFactor = 0;
                    mBackOffsetFactor = -1;
                    break;
                case SplatsType.SelectedLowRes:
                    mFrontOffsetFactor = 1;
                    mBackOffsetFactor = 1;
                    break;
                case SplatsType.HighRes:
                    mFrontOffsetFactor = 2;
                    mBackOffsetFactor = 0;
                    break;
                case SplatsType.SelectedHighRes:
                    mFrontOffsetFactor = 3;
                    mBackOffsetFactor = 3;
                    break;
                case SplatsType.TextureSplat:
                    mFrontOffsetFactor = 0;
                    mBackOffsetFactor = -1;
                    break;
                // An unknown type leaves both factors at 0.
                default:
                    break;
            }
        }
    }
}
