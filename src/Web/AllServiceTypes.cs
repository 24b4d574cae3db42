using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using LandeRen.Foundation.Web;

namespace LandeRen.Foundation.Common.Web {
    /// <summary>
    /// System-wide unified list of service types
    /// A class is used in favor of an enum for the option value of appending more cusotm service types by the client/developer.
    /// </summary>
    public class AllServiceTypes : IServiceType {

        /// <summary> Registers the predefined TenantServiceType instances on the first use of this class. </summary>
        static AllServiceTypes() {
            RuntimeHelpers.RunClassConstructor( typeof( TenantServiceType ).TypeHandle );
        }

        /// <summary> Protected Constructor for sub-classing 
        /// IMPORTANT! The sub classes must use this constructor to bring themselves into global service type collection!
        /// </summary>
        protected AllServiceTypes( string applicationName ) {
            // AppName is set before the instance joins knownTypes, so lookups never see a
            // registered type without a name.
            this.AppName = applicationName;

            // Registration happens in the constructor. The predefined TenantServiceType instances
            // are registered by the static constructor above; a caller's own subclass's static
            // instances appear once that class's static fields have been initialized.
            knownTypes.Add( this );
        }

        /// <summary> <see cref="IServiceType.AppName"/></summary>
        public string AppName { get; private set; }

        /// <summary> See <see cref="IServiceType"/></summary>
        public bool Equals( IServiceType other ) {
            // Comparison ignores case using the current culture, so "UMS" equals "ums".
            return AppName.Equals( other.AppName, StringComparison.CurrentCultureIgnoreCase );
        }

        /// <summary> Override </summary>
        public override string ToString() {
            return "Service type for " + this.AppName;
        }

        /// <summary> List of all known service types in this system.  
        /// These are the sub class defined service types and added from programmatically.
        /// </summary>
        public static IReadOnlyList<IServiceType> KnownTypes { get { return knownTypes; } }

        /// <summary> Get a list of known service type names </summary>
        public static IEnumerable<string> KnownTypeNames {
            get {
                // Evaluated lazily, so the result reflects types registered after this property
                // was read.
                return knownTypes.Select( ea => ea.AppName );
            }
        }

        /// <summary>
        /// Returns a IServiceType instance from a string (app name).  Case insensitive.
        /// </summary>
        /// <param name="appName">App Name. Case insensitive</param>
        /// <returns></returns>
        public static IServiceType getFromAppName( string appName ) {

            foreach ( IServiceType type in AllServiceTypes.knownTypes ) {
                // The first registered type with a matching name wins. Returns null if none match.
                if ( type.AppName.Equals( appName, StringComparison.CurrentCultureIgnoreCase ) ) {
                    return type;
                }
            }
            return null;
        }

        /// <summary>  List of known service types in this system. </summary>
        protected static List<IServiceType> knownTypes = new List<IServiceType>();

    } // class
}
