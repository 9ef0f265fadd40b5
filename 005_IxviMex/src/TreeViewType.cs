namespace IxviMex
{
	/// <summary>
	/// The tree view shown first in a session, as the options form stores it in the registry. The
	/// selection manager reads the stored number as the display type to start with, so each value
	/// is the display type of its view: the project, the geometrical entities, the texture.
	/// </summary>
	public enum TreeViewType
	{
		Default					= ConfigurationGui.DisplayType.Project,
		GeometricalObjects		= ConfigurationGui.DisplayType.Entities,
		MaterialsAndTextures	= ConfigurationGui.DisplayType.Texture
	}
}
