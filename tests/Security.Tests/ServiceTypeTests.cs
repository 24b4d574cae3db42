/*
 * Checks the AllServiceTypes registry by app name. It covers the predefined types, types a caller
 * declares by deriving from AllServiceTypes, lookup of an unknown name, and Equals between types.
 * Creating CallerServiceType's static fields is expected to add "reports" and a second "TMS" to
 * the registry.
 */
using System;
using System.Linq;
using LandeRen.Foundation.Common.Web;
using LandeRen.Foundation.Web;
using Xunit;

namespace LandeRen.Foundation.Common.Tests {
    public class ServiceTypeTests {

        private class CallerServiceType : AllServiceTypes {
            public static readonly CallerServiceType REPORTS = new CallerServiceType( "reports" );
            public static readonly CallerServiceType TMS_IN_CAPITALS = new CallerServiceType( "TMS" );
            private CallerServiceType( string appName ) : base( appName ) { }
        }

        [Fact]
        public void PredefinedAndCallerTypesAreKnownByName() {
            // Lookup ignores case, so "UMS" finds the type listed as "ums".
            IServiceType ums = AllServiceTypes.getFromAppName( "UMS" );
            Assert.Equal( new[] { "dds", "broker", "cw-ext", "cw-bs", "ums", "tms", "trustedep" },
                          AllServiceTypes.KnownTypeNames.Take( 7 ) );
            // Named in a lambda, so the JIT does not initialize TenantServiceType before the lookup.
            Func<IServiceType> predefined = () => TenantServiceType.USER_MANAGEMENT_SERVICE;
            Assert.Same( predefined(), ums );

            // Arguments are evaluated first, so reading REPORTS runs CallerServiceType's static
            // initializer before the lookup by "Reports" finds it.
            Assert.Same( CallerServiceType.REPORTS, AllServiceTypes.getFromAppName( "Reports" ) );
            Assert.Contains( CallerServiceType.REPORTS, AllServiceTypes.KnownTypes );
        }

        [Fact]
        public void UnknownNameGivesNullAndEqualsIgnoresCase() {
            Assert.Null( AllServiceTypes.getFromAppName( "no-such-service" ) );
            IServiceType tms = AllServiceTypes.getFromAppName( "tms" );
            // A second type named "TMS" stays a separate object, and the lookup keeps returning
            // the predefined one. Equals still treats the two as equal, because names compare
            // without case.
            Assert.NotSame( CallerServiceType.TMS_IN_CAPITALS, tms );
            Assert.True( tms.Equals( CallerServiceType.TMS_IN_CAPITALS ) );
            Assert.False( tms.Equals( CallerServiceType.REPORTS ) );
        }
    }
}
