/*
 * Factory entry point returning a new PositioningHandyScanGui as its PositioningGuiBase type.
 */
using ProcessGui;
using PositioningHandyScanGui;
using System.Reflection;

[Obfuscation(Exclude = true)]
public class Creator
{
  static public PositioningGuiBase CreateObject()
  {
    return new PositioningHandyScanGui.PositioningHandyScanGui();
  }
}
