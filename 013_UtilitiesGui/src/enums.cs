/*
 * Declares three enums with explicit integer values.
 */
namespace UtilitiesGui{
	/// <summary>
	/// Summary description for enums.
	/// </summary>
	/// 
    public enum BatteryLevel
    {
	    /// <summary>
	    /// The values rise as the charge falls, from Connected at 0 to NotPresent at 6.
	    /// </summary>
	    NotPresent = 6,
	    Empty = 5,
	    Low = 4,
	    Ok = 3,
	    Good = 2,
	    Full = 1,
	    Connected = 0
    };

    public enum RegistryRootKey
    {
	    LocalMachine = 1,
	    CurrentUser = 0
    };


    public enum StatusFormState
    {
	    Floating = 2,	
	    Docked = 1,
	    Hidden = 0
    };


}
