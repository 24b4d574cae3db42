using System;

namespace LandeRen.Foundation.Web {

    /// <summary> A service type, identified by its application name. </summary>
    public interface IServiceType : IEquatable<IServiceType> {

        /// <summary> Application name of the service type. </summary>
        string AppName { get; }
    }
}
