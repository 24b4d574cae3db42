using System;

namespace LandeRen.Foundation.Common
{
    /// <summary>
    /// Encapsulates generalized static context information about this Foundation Application - information that is not
    /// specific to a particular Session/Operation.
    /// </summary>
    public static class AppContext
    {
        /// <summary>
        /// Application name object for this application
        /// </summary>
        public static string AppShortName { get; set; }

        /// <summary>
        /// Configured REST API communication security protocol
        /// </summary>
        public static string AppProtocol { get; set; }

        /// <summary>
        /// Configured REST API communication application port
        /// </summary>
        public static int AppPort { get; set; }

        /// <summary>
        /// Application initialized indicator
        /// </summary>
        public static bool Configured { get; set; }

        /// <summary>
        /// Initialize Application context with input values
        /// </summary>
        /// <param name="appShortName">Targeted application for this container instance</param>
        /// <param name="appProtocol">TCP protocol used by this application for REST communication</param>
        /// <param name="appPort">TCP port used by this application for REST communication</param>
        /// <param name="configured">Service Type initialized indicator</param>
        public static void Init(string appShortName, string appProtocol, int appPort, bool configured)
        {
            // Assigns all four values without validation. Init may be called again, and each call
            // overwrites the previous values for the whole process.
            AppShortName = appShortName;
            AppProtocol = appProtocol;
            AppPort = appPort;
            // Configured is taken from the caller as given. Nothing here sets it to true on its
            // own.
            Configured = configured;
        }
    }
}
