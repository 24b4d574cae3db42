using System;

namespace LandeRen.Foundation.Common {
    /// <summary>
    /// ServiceRef is a reference to a "tenant service" type, not to be confused with TenantID (platform / tenant identification). 
    /// this is intended to be a mutable implmentation (but atomic).
    /// </summary>
    public class ServiceRef {

        /// <summary>
        /// Id starts as null and can be replaced at any time through its setter.
        /// </summary>
        public ServiceRef() {
            this.Id = null;
        }

        public ServiceRef( string id ) {
            this.Id = id;
        }

        public String Id { get; set; }
    }
}
