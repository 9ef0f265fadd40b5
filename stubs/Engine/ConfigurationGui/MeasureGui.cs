// Stand-in for the photogrammetry library's measuring GUI that ConfigurationGui's AICON form calls (PhotogrammetryGui.MeasureGui, PhotoDisplay.FunctionMode): it keeps which images are hidden and which tool mode is on; nothing is measured.
using System.Collections.Generic;

namespace PhotoDisplay
{
    /// <summary>The tool modes of the photo display.</summary>
    public enum FunctionMode
    {
        None,
        AddDeleteFeatures2D
    }
}

namespace PhotogrammetryGui
{
    public partial class MeasureGui
    {
        private static MeasureGui spInstance;

        public HashSet<string> mpHiddenImages = new HashSet<string>();
        public PhotoDisplay.FunctionMode mToolMode;

        public static MeasureGui Instance()
        {
            if (spInstance == null)
                spInstance = new MeasureGui();
            return spInstance;
        }

        public void HideImage(string ppName)
        {
            mpHiddenImages.Add(ppName);
        }

        public void DisableToolMode(PhotoDisplay.FunctionMode pMode)
        {
            if (mToolMode == pMode)
                mToolMode = PhotoDisplay.FunctionMode.None;
        }
    }
}
