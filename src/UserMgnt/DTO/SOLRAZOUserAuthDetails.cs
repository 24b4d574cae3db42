using LandeRen.Foundation.Common.UserMgnt.DTO;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LandeRen.Foundation.Common.UserMgnt.DTO {
    /// <summary> Represents a logged in user's profile carried by their authentication token.
    /// A digital signature will be verified and applied with a CryptoAuthTokenGen build to each client.
    /// </summary>
    [Serializable()]
    public class SOLRAZOUserAuthDetails : IEquatable<SOLRAZOUserAuthDetails> {
        /// <summary> This is the claim type value used to locate the serialized AuthDetails object within a user's 'Claims' / token </summary>
        public const string TOKEN_CLAIM_TYPE = "solrazoUserAuthDetails";

        /// <summary>
        /// applicationId
        /// </summary>
        public String applicationId { get; set; }

        /// <summary>
        /// Authenticated or signed tenant GUID in normalized lowercase form as defined by Guid.ToString()
        /// </summary>
        public String tenantId { get; set; }

        /// <summary>
        /// username
        /// </summary>
        public String username { get; set; }

        /// <summary>
        /// permissions (future)
        /// </summary>
        public List<string> permissions { get; set; }

        /// <summary>
        /// AD group names (future)
        /// </summary>
        public List<string> groupNames { get; set; }

        /// <summary>
        /// User's session identifier issued in case control of this user needs to be revoked for multi-session platforms.
        /// </summary>
        public String sessionId { get; set; }

        /// <summary> Override </summary>
        public override bool Equals( object obj ) {
            // Anything that is not an SOLRAZOUserAuthDetails, including null, compares as unequal.
            return this.Equals( obj as SOLRAZOUserAuthDetails );
        }

        /// <summary> Override </summary>
        public bool Equals( SOLRAZOUserAuthDetails other ) {
            // Lists must be both null or both non-null. When non-null, they must hold the same
            // items in the same order.
            if ( other != null &&
                this.applicationId == other.applicationId &&
                this.tenantId == other.tenantId &&
                this.username == other.username &&
                this.sessionId == other.sessionId &&
                !(this.permissions == null ^ other.permissions == null) &&
                !(this.groupNames==null ^ other.groupNames==null) &&
                !( (this.permissions != null) && !(this.permissions.Count == other.permissions.Count && this.permissions.SequenceEqual( other.permissions ) ) ) &&
                !((this.groupNames != null) && !(this.groupNames.Count == other.groupNames.Count && this.groupNames.SequenceEqual( other.groupNames ) ) )
            ) {
                return true;
            }

            return false;
        }

        /// <summary> Override </summary>
        public override int GetHashCode() {
            // Combines the field hashes with a fixed seed and multiplier. Overflow wraps silently
            // because the default context is unchecked.
            var hashCode = 125719194;
            hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode( this.applicationId );
            hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode( this.tenantId );
            hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode( this.username );
            hashCode = hashCode * -1521134295 + ( this.permissions == null ? 0 : this.permissions.Aggregate( 17, ( h, s ) => h * 31 + EqualityComparer<String>.Default.GetHashCode( s ) ) );
            hashCode = hashCode * -1521134295 + ( this.groupNames == null ? 0 : this.groupNames.Aggregate( 17, ( h, s ) => h * 31 + EqualityComparer<String>.Default.GetHashCode( s ) ) );
            hashCode = hashCode * -1521134295 + EqualityComparer<String>.Default.GetHashCode( this.sessionId );
            return hashCode;
        }
    }
}
