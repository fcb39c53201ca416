using System;

namespace Garnebex.Courier.Common.GarnebexApi
{
    /// <summary>
    /// Facts about the running application.
    /// </summary>
    public static class AdvEnvironment
    {
        /// <summary>
        /// Returns the application's base directory, the one that holds its assemblies.
        /// </summary>
        public static string GetApplicationDirectory()
        {
            return AppDomain.CurrentDomain.BaseDirectory;
        }
    }
}
