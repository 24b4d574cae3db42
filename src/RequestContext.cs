using System;
using System.Collections.Generic;
using System.Threading;

namespace LandeRen.Foundation.Common
{
    //======================================================================
    /// RequestContext holds concurrently Thread-Safe information about the 
    /// current step (operation or sub-operation) within a Foundation process.
    ///
    /// It implements the concept of a Call Context.
    //======================================================================
    public class RequestContext
    {
        /** <summary> Separator character used for contructing nested log IDs. </summary>
        */
        private static readonly char LOG_ID_SEPARATOR = ':';

        /// <summary>
        /// Audit ID to be passed between services for synchronous calls.
        /// </summary>
        public string AuditId{ get; set; }

        /// <summary>
        /// Sub-process/task ID used for tracking flow through multiple service instances.
        /// </summary>
        public string InternalAuditId { get; set; }

        /// <summary>
        /// Hierarchial log ID to preserve the sub-task hierarchy for log tracing.
        /// </summary>
        public string LogId { get; set; }

        /// <summary>
        /// Always reference in upper case (i.e. represents a tenant GUID or enumerated value such as "ACME Science" or "GLOBAL").
        /// </summary>
        public string TenantId { get; set; }

        /// <summary>
        /// ServiceId is IServiceType.AppName (i.e. "UMS")
        /// </summary>
        public string ServiceId { get; set; }

        /// <summary>
        /// Session/User identifier, used for "internal" call validation, combined with TenantID.
        /// </summary>
        public string SessionId { get; set; }

        /// <summary>
        /// pushbackURL will be set in Thread Constructor by Dispatcher upon an incoming FW event
        /// and will be used in that Thread by corresponding App Event Handlers.
        /// </summary>
        public String PushbackURL { get; set; }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public RequestContext() { }

        /// <summary>
        /// Create a RequestContext with input data.
        /// This context is not stored in thread context but returned by the function.
        /// </summary>
        /// <param name="pushbackURL"></param>
        public RequestContext( String pushbackURL ) {
            // Only PushbackURL is set; every other field stays null.
            this.PushbackURL = pushbackURL;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="auditId"></param>
        /// <param name="internalAuditId"></param>
        /// <param name="logId"></param>
        /// <param name="tenantId"></param>
        /// <param name="serviceId"></param>
        /// <param name="sessionId"></param>
        /// <param name="pushbackURL"></param>
        public RequestContext( string auditId, string internalAuditId, string logId, string tenantId, string serviceId, string sessionId, String pushbackURL = "" ) {
            // SessionId and PushbackURL may be null or empty. The other five values must be
            // non-empty.
            if ( string.IsNullOrEmpty( auditId ) ) {
                throw new ArgumentNullException( "AuditID cannot be null nor empty" );
            }

            if ( string.IsNullOrEmpty( internalAuditId ) ) {
                throw new ArgumentNullException( "InternalAuditID cannot be null nor empty" );
            }

            if ( string.IsNullOrEmpty( logId ) ) {
                throw new ArgumentNullException( "LogID cannot be null nor empty" );
            }

            if ( string.IsNullOrEmpty( tenantId ) ) {
                throw new ArgumentNullException( "TenantID cannot be null nor empty" );
            }

            if ( string.IsNullOrEmpty( serviceId ) ) {
                throw new ArgumentNullException( "ServiceID cannot be null nor empty" );
            }

            AuditId = auditId;
            InternalAuditId = internalAuditId;
            LogId = logId;
            TenantId = tenantId;
            ServiceId = serviceId;
            SessionId = sessionId;
            PushbackURL = pushbackURL;
        }

        /// <summary>
        /// Clears the RequestContext values, replacing them with string.Empty
        /// </summary>
        public void ClearContext() {
            // Fields become empty strings, not null. ExpandLogId afterwards starts from an empty
            // base, giving ":x".
            this.AuditId = string.Empty;
            this.InternalAuditId = string.Empty;
            this.LogId = string.Empty;
            this.TenantId = string.Empty;
            this.ServiceId = string.Empty;
            this.SessionId = string.Empty;
            this.PushbackURL = string.Empty;
        }

		/** <summary>
			Expand the descriptive log ID sent to Filebeat.
			This is to provide nested chains of responsibility/sub-tasks, all representable in the log output.
		</summary> */
		public void ExpandLogId( params string[] additionalIds ) {
			// Check method parameter
			if ( additionalIds == null || additionalIds.Length == 0 ) {
				// Every sub-id is checked before it is appended. A bad id throws after the earlier
				// ids have already been added.
				throw new ArgumentNullException( string.Format( "Expected additional ids, got:{0}", (object) additionalIds ) );
			}

			foreach( string id in additionalIds ) {
				// Check state & param validity
				if ( string.IsNullOrEmpty( id ) ) {
					throw new ArgumentNullException( "Sub-ID cannot be NULL." );
				}

				// The separator is refused inside an id so that ReduceLogId can split the result
				// back into the same levels.
				if ( id.IndexOf( LOG_ID_SEPARATOR ) >= 0 ) {
					throw new ArgumentNullException( string.Format( "Sub-ID ({0}) may not contain sub-id separator character: {1}", id, LOG_ID_SEPARATOR ) );
				}

				// Construct new ID.
				// For example, LogId "req" followed by ExpandLogId("a", "b") gives "req:a:b".
				LogId = string.Format( "{0}{1}{2}", LogId, LOG_ID_SEPARATOR, id );
			} // for-each
		} // method


		/// <summary>
		/// Reduce the descriptive log ID sent to Filebeat.
		/// </summary>
		/// <param name="levelsToReduce">Number of log ID levels to reduce.</param>
		public List<string> ReduceLogId( int levelsToReduce ) {
			// Split original log ID into components.
			string[] levels = LogId.Split( LOG_ID_SEPARATOR );

			// At least one level must be removed, and the base level always stays. Reducing "a:b"
			// by 2 throws.
			if ( levelsToReduce <= 0 ) {
				throw new ArgumentException( string.Format( "Unexpected reduction levels: {0}", levelsToReduce ) );
			} else if ( levelsToReduce >= levels.Length ) {
				throw new ThreadStateException( string.Format( "Cannot reduce log ID beyond base ID {{{0} , {1}}}", levelsToReduce, levels.Length ) );
			}

			// Uncontained storage, with expected number of levels.
			List<string> ids = new List<string>(levelsToReduce);

			// For example, "a:b:c:d" reduced by 2 leaves 2 levels. LogId becomes "a:b" and the
			// method returns ["c", "d"].
			int remainingLevels = levels.Length - levelsToReduce;

			// Build list of "removed" ids.  Order first to last.
			LogId = levels[0];
			for ( int i = 1; i < levels.Length; i++ ) {
				if ( i < remainingLevels ) {
					// The kept levels are rebuilt through ExpandLogId. They came from a split on
					// the separator, so none can contain it.
					ExpandLogId( levels[i] );

				} else {
					ids.Add( levels[i] );
				}
			}

			return ids;
		}
	}
}
