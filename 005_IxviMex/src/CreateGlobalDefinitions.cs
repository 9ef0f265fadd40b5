/*
 * Exposes one static entry point that builds the global definitions by calling
 * GlobalDefinitionsVXelements.Create.
 */
using UtilitiesGui;

namespace IxviMex
{
	/// <summary>
	/// Class CreateGlobalDefinitions.
	/// </summary>
	public class CreateGlobalDefinitions
	{
		public static void CreateGlobalDefinition()
		{
			GlobalDefinitionsVXelements.Create();
		}
	}
}
