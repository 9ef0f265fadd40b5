namespace BuildEntityGui
{
    using Viewer3d;

    /// <summary>
    /// Point from two lines build command; holds its control.
    /// </summary>
    public class BuildPoint2LinesCommand : BuildEntityCommandBase
    {
        private BuildPoint2LinesControl mpControl;
    }
}
