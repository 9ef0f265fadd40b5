/// <summary>
/// Declares callback signatures for parameter changes, preview toggling, abort and completion, plus
/// a SpecialKey enum.
/// </summary>
internal delegate void ManagedCallbackDelegate( uint pData );

namespace ProcessGui
{
	public delegate void ParametersChangedDelegate();

	public delegate void PreviewModeChangedDelegate( bool pPreviewActive );

	public delegate void ProcessAbortDelegate();

	public delegate void ProcessDoneDelegate();

	public enum SpecialKey
	{
		/// <summary>
		/// None is zero, so a default SpecialKey value means no key.
		/// </summary>
		None = 0,
		Ctrl = 1,
		Shift = 2,
		Alt = 3,
		Esc = 4
	}
}
