using System.Reflection;


/// <summary>
/// Creator class: entry point of DLL
/// exclude from obfuscating (only for dll, not for exe version)
/// </summary>
[ Obfuscation( Exclude = true ) ]
public class Creator
{
	/// <summary>
	/// Creator function: entry point of DLL
	/// </summary>
	public static ProcessGui.CurveReconstructionGuiBase CreateObject()
	{
		// The host calls this entry point to get a GUI object. Each call returns a new instance
		// typed as the shared base class.
		return (ProcessGui.CurveReconstructionGuiBase)new CurveReconstructionHandyScanGui.CurveReconstructionHandyScanGui();
	}
}
