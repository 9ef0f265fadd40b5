/// <summary>
/// Factory that returns a new SensorParametersHandyScanGui typed as its
/// ProcessGui.SensorParametersGuiBase base.
/// </summary>
[System.Reflection.Obfuscation(Exclude = true)]
public class Creator
{
  public static ProcessGui.SensorParametersGuiBase CreateObject()
  {
    return new SensorParametersHandyScanGui.SensorParametersHandyScanGui();
  }
}
