/*
 * Base for mouse mode commands, passing false to the Viewer3dCommandBase constructor.
 */
namespace Viewer3d
{
    public class MouseModeCommandBase : Viewer3dCommandBase
    {
        public MouseModeCommandBase() : base(false)
        {

        }
    }
}
