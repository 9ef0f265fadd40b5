/// <summary>
/// Callback signature that takes no arguments and returns nothing.
/// </summary>
public delegate void FormHideDelegate();
