namespace PositioningHandyScanGui
{
  public partial class AiconModelControl
  {
    /// <summary>
    /// Shows the Aicon link's current model (called after its photos, parameters or results
    /// changed).
    /// </summary>
    public void UpdateAiconModel()
    {
      UpdateModelDisplay();
    }
  }
}
