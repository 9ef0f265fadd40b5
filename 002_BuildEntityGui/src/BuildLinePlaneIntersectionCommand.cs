namespace BuildEntityGui
{
    using Viewer3d;

    /// <summary>
    /// Line-plane intersection build command; holds the control it serves.
    /// </summary>
    public class BuildLinePlaneIntersectionCommand : BuildEntityCommandBase
    {
        private BuildLinePlaneIntersectionControl mpControl;
    }
}
