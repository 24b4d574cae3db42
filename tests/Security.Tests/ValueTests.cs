/*
 * Checks small value types and helpers. It covers building HRESULT codes, the company data folder
 * paths, and equality and hashing of user auth details and ids. It also checks that a service
 * reference's id can be changed and that a byte array gets filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LandeRen.Foundation.Common.UserMgnt.DTO;
using Xunit;

namespace LandeRen.Foundation.Common.Tests {
    public class ValueTests {

        /// <summary>
        /// A fixed facility of 7 and a chosen code make a concrete HRESULT, so isError can be tried
        /// on the codes built below.
        /// </summary>
        private class CallerResult : HRESULT {
            private readonly int code;
            public CallerResult( int code ) { this.code = code; }
            public override int ErrorCode { get { return code; } }
            public override int Facility { get { return 7; } }
            public override string Name { get { return "caller"; } }
        }

        [Fact]
        public void HResultIsBuiltAndToldErrorFromSuccess() {
            // Following the HRESULT layout, facility 7 lands at bit 16 (0x00070000) and code 0x7D3
            // fills the low bits. Bit 29 (0x20000000) is set in both results, and the error flag
            // adds bit 31 (0x80000000). That gives 0xA00707D3 against 0x200707D3.
            int error = HRESULT.buildHResult( 7, 0x7D3, true );
            int success = HRESULT.buildHResult( 7, 0x7D3, false );

            Assert.Equal( unchecked( (int) 0xA00707D3 ), error );
            Assert.Equal( 0x200707D3, success );
            Assert.True( new CallerResult( error ).isError() );
            Assert.False( new CallerResult( success ).isError() );
        }

        [Fact]
        public void DataFoldersLieInTheCompanyFolder() {
            // All data paths are expected under a "LandeRen" folder inside the common application
            // data folder.
            string company = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData ), "LandeRen" );

            Assert.Equal( company, DataPathResolver.VariableDataPath );
            Assert.Equal( company, DataPath.ROOT_INSTANCE.getPath() );
            // A null subfolder gives the company folder itself, the same as ROOT_INSTANCE.
            Assert.Equal( company, new DataPath( null ).getPath() );
            Assert.Equal( Path.Combine( company, "ums" ), new DataPath( "ums" ).getPath() );
        }

        private static SOLRAZOUserAuthDetails NewDetails( List<string> permissions ) {
            return new SOLRAZOUserAuthDetails {
                applicationId = "app", tenantId = "tenant", username = "user", sessionId = "session",
                permissions = permissions, groupNames = new List<string> { "admins" }
            };
        }

        [Fact]
        public void EqualAuthDetailsAreEqualAndHashAlike() {
            var details = NewDetails( new List<string> { "read", "write" } );
            var copy = NewDetails( new List<string> { "read", "write" } );

            // Separate lists with the same items compare equal and hash alike, so a HashSet finds
            // the copy. Two null lists are equal as well.
            Assert.True( details.Equals( copy ) );
            Assert.Equal( details.GetHashCode(), copy.GetHashCode() );
            Assert.Contains( copy, new HashSet<SOLRAZOUserAuthDetails> { details } );
            Assert.Equal( NewDetails( null ), NewDetails( null ) );
            Assert.Equal( NewDetails( null ).GetHashCode(), NewDetails( null ).GetHashCode() );
        }

        [Fact]
        public void AuthDetailsDifferByFieldListOrderOrNullList() {
            var details = NewDetails( new List<string> { "read", "write" } );

            // List order matters, and an empty list differs from a null one.
            Assert.NotEqual( details, NewDetails( new List<string> { "write", "read" } ) );
            Assert.NotEqual( NewDetails( new List<string>() ), NewDetails( null ) );
            var other = NewDetails( new List<string> { "read", "write" } );
            other.username = "other";
            Assert.NotEqual( details, other );
            Assert.False( details.Equals( (object) null ) );
        }

        [Fact]
        public void IdentifiersAreEqualByExactValue() {
            // Ids compare by exact string, so "Global" matches GLOBAL but "GLOBAL" does not.
            Assert.Equal( TenantId.GLOBAL, new TenantId( "Global" ) );
            Assert.Equal( TenantId.GLOBAL.GetHashCode(), new TenantId( "Global" ).GetHashCode() );
            Assert.NotEqual( TenantId.GLOBAL, new TenantId( "GLOBAL" ) );
            Assert.Equal( ServiceId.SERVICE_1, new ServiceId( "SERVICE_1" ) );
            Assert.Equal( ServiceId.SERVICE_1.GetHashCode(), new ServiceId( "SERVICE_1" ).GetHashCode() );
            Assert.NotEqual( ServiceId.SERVICE_1, new ServiceId( "service_1" ) );

            var reference = new ServiceRef( "ums" );
            // Id can be changed after construction.
            reference.Id = "tms";
            Assert.Equal( "tms", reference.Id );
        }

        [Fact]
        public void FillArraySetsEveryByte() {
            var data = new byte[5];
            // Each of the five bytes is expected to hold 0x43 afterwards.
            ArrayUtil.FillArray( data, 0x43 );
            Assert.All( data, b => Assert.Equal( 0x43, b ) );
        }
    }
}
