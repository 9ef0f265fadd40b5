using System;

namespace PositioningHandyScanGui
{
  /// <summary>
  /// The preconditions the Aicon screens state before they touch the Aicon link: a failed one
  /// throws, with its message, instead of going on with a link in the wrong state.
  /// </summary>
  internal static class Check
  {
    public static void IsTrue(bool pCondition, string ppMessage)
    {
      if (!pCondition)
        throw new InvalidOperationException(ppMessage);
    }

    public static void IsFalse(bool pCondition, string ppMessage)
    {
      IsTrue(!pCondition, ppMessage);
    }

    public static unsafe void IsNull(void* ppPointer)
    {
      IsTrue(ppPointer == null, "Already attached");
    }
  }

  /// <summary>
  /// The mouse modes of the main program's toolbar that the Aicon model view takes, in the order
  /// the host passes them as integers.
  /// </summary>
  public enum MouseMode
  {
    Select = 0,
    Pan,
    Rotate,
    Spin,
    Zoom
  }
}
