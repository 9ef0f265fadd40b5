// Stand-in for the outside library Jalnelia.Managed.PhotogrammetricProcess.Control: PhotogrammetryGui's parameter updaters import its namespace and call none of its members, so it holds one empty type.
namespace Jalnelia.Managed.PhotogrammetricProcess.Control
{
    /// <summary>The library's process control; nothing of it is called.</summary>
    public static class PhotogrammetricProcessControl
    {
    }
}
