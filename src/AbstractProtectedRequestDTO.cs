using System;
using System.Linq;

namespace LandeRen.Foundation.Common {
    /// <summary>
    /// Protected part of the SOLRAZO REST Request body data.
    /// 
    /// Intended mainly for use in "intra-service" calls, but any FW process can access these fields.
    /// </summary>
    [Serializable()]
    public class AbstractProtectedRequestDTO {

        /// <summary>
        /// Sub-process/task ID used for tracking flow of calls through multiple service instances.
        /// Should be received and representative of where it was sent from a service instance.
        /// Maintain parity with AuditId
        /// </summary>
        public String internalAuditId { get; set; }

        /// <summary>
        /// Hierarchial log ID to preserve the sub-task hierarchy for log tracing.
        /// Should be received and representative of where it was sent from a service instance.
        /// </summary>
        public String logId { get; set; }
    }
}
