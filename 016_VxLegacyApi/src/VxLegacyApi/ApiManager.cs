/*
 * Holds one process-wide manager that owns the configuration GUI form used by the legacy API.
 * AddInstance creates it once and hooks assembly resolution; the static accessors then go through
 * spInstance, so they need AddInstance to have run first. The constructor sets up global
 * definitions before building the form, and Dispose releases the form.
 */
using System;
using System.Windows.Forms;
using ConfigurationGui;

namespace VxLegacyApi
{
    public partial class ApiManager : IDisposable
    {
        private ConfigurationGuiForm mpConfigurationGuiForm;

        private static ApiManager spInstance = null;

        public static void AddInstance()
        {
            // The null check makes repeated calls do nothing, so the resolve handler is registered
            // only once.
            if (spInstance == null)
            {
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(AssemblyResolveEventHandler);
                spInstance = new ApiManager();
            }
        }

        public static void RemoveInstance()
        {
        }

        public static ConfigurationGuiForm GetConfigurationGuiFormInstance()
        {
            return spInstance.mpConfigurationGuiForm;
        }

        public static ConfigurationGuiForm.FunctionResult CreateSessionFromDefaultTemplates()
        {
            // A session is created only when none is valid; an existing one is left as it is and
            // reported as Ok.
            if (!spInstance.mpConfigurationGuiForm.IsSessionValid())
            {
                return spInstance.mpConfigurationGuiForm.CreateSessionFromDefaultTemplates();
            }
            return ConfigurationGuiForm.FunctionResult.Ok;
        }

        private ApiManager()
        {
            IxviMex.CreateGlobalDefinitions.CreateGlobalDefinition();
            ConfigurationGuiForm form = new ConfigurationGuiForm();
            mpConfigurationGuiForm = form;
            // The form is attached to itself as its parent form.
            form.AttachParentForm((Form)form);
        }

        private void DisposeConfigurationGuiForm()
        {
            // Going through IDisposable with a null check lets Dispose run even when no form was
            // created.
            IDisposable form = mpConfigurationGuiForm;
            if (form != null)
            {
                form.Dispose();
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            // Only an explicit Dispose call releases the form; the non-disposing path does
            // nothing.
            if (disposing)
            {
                DisposeConfigurationGuiForm();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
