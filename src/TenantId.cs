using System;
using System.Linq;

namespace LandeRen.Foundation.Common
{
    /// <summary>
    /// This is an immutable enum type that defines all values(entries)
    /// at compile time.
    /// 
    /// REFACTORED: 
    /// DEPREACTED this is DEPRECATED and replced with PlatformTenant from TenantSession library
    /// </summary>
    public class TenantId
    {

        /// <summary>
        /// The predefined value is the mixed-case "Global".
        /// </summary>
        public static readonly TenantId GLOBAL = new TenantId( "Global" );     

        private String _value;

        public String Value
        {
            get
            {
                return this._value;
            }
        }
     
        public TenantId( String id )
        {
            this._value = id;
        }

        public override bool Equals( Object obj )
        {
            TenantId o = obj as TenantId;
            // Comparison is case-sensitive, so "GLOBAL" does not equal GLOBAL.
            if ( o != null && this._value.Equals( o._value ) )
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Consistent with Equals. A null value throws.
            return this._value.GetHashCode();
        }
  
    }
}
