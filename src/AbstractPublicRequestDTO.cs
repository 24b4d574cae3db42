using System;

namespace LandeRen.Foundation.Common {
    /// <summary>
    /// Abstract REST request body parent to be inherited by all REST services
    /// </summary>
    [Serializable()]
    public abstract class AbstractPublicRequestDTO {

        /// <summary>
        /// Interim name "TenantId", will be coordinated with universal name used by broker convention.
        /// </summary>
        public string tenantId { get; set; }

        /// <summary>
        /// Audit ID to be used for tracking the service call. 
        /// This ID will be passed between services for synchronous calls and remain unchanged.
        /// This ID should be used within a service to set the correlation id.
        /// </summary>
        public string auditId { get; set; }
    }
}
