// Stand-in for the licence service that checks the access keys ConfigurationGui's dialogs take (diagnostic mode, super-user password reset): no licence service is here, so it refuses every key.
namespace Engine
{
    public static partial class LicenseServer
    {
        /// <summary>Whether a diagnostic-mode key is valid, and the diagnostic level it grants: never.</summary>
        public static bool ValidateDiagnosticKey(string ppKey, out int prDiagnosticLevel)
        {
            prDiagnosticLevel = 0;
            return false;
        }

        /// <summary>Whether a key lets the super-user password be reset: never.</summary>
        public static bool ValidateUserModeKey(string ppKey)
        {
            return false;
        }
    }
}
