using System;
using System.IO;
using System.Reflection;

namespace VxLegacyApi
{
    public partial class ApiManager
    {
        /// <summary>
        /// The calling program runs from its own folder: an assembly of the API that the runtime
        /// does not find there is loaded from the API's folder. Null when it is not there either.
        /// </summary>
        private static Assembly AssemblyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            string lFileName = Path.Combine(Path.GetDirectoryName(typeof(ApiManager).Assembly.Location), new AssemblyName(args.Name).Name + ".dll");
            if (File.Exists(lFileName))
            {
                return Assembly.LoadFrom(lFileName);
            }
            return null;
        }
    }
}
