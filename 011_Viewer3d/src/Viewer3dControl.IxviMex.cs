namespace Viewer3d
{
    /// <summary>Members the main program (IxviMex) calls on the viewer that its files did not hold.</summary>
    public unsafe partial class Viewer3dControl
    {
        /// <summary>The navigation circle's colour as red, green, blue in 0 to 1 (SetCircleColor's counterpart).</summary>
        public void GetCircleColor(float* prColor)
        {
            System.Drawing.Color lColor = mpNavigationCircleColor.GetColor();
            prColor[0] = lColor.R / 255.0f;
            prColor[1] = lColor.G / 255.0f;
            prColor[2] = lColor.B / 255.0f;
        }
    }
}
