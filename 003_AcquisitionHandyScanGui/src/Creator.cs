/*
 * Factory that builds a new HandyScan acquisition GUI and returns it as the shared base type.
 */
using System.Reflection;
using ProcessGui;

[Obfuscation( Exclude = true )]
public class Creator
{
  public Creator()
  {
  } // Creator.ctor


  public static AcquisitionGuiBase CreateObject()
  {
    return new AcquisitionHandyScanGui.AcquisitionHandyScanGui();
  } // Creator.CreateObject
} // Creator
