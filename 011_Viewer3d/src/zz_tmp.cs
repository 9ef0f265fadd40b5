// TEMPORARY until 001 lands (do not commit to main)
namespace Utilities { class TmpPlaceholder {} }
public struct ErrorBoundaries { public System.IntPtr Handle; }
