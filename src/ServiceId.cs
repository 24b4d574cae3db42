/*
 * Wraps an id string and takes its equality and hash from that string, so two instances built from
 * the same text compare equal.
 */
using System;

namespace LandeRen.Foundation.Common
{
    /// <summary>
    /// this is DEPRECATED!
    /// </summary>
    public class ServiceId
    {
        public static readonly ServiceId SERVICE_1 = new ServiceId( "SERVICE_1" );

        private String _value;

        public String Value
        {
            get { return this._value; }
        }

        public ServiceId( String id )
        {
            this._value = id;
        }

        public override bool Equals( Object obj )
        {
            ServiceId o = obj as ServiceId;
            // The match is ordinal and case-sensitive, so "service_1" differs from SERVICE_1.
            if ( o != null && this._value.Equals( o._value ) )
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return this._value.GetHashCode();
        }
    }
}
