/*
 * Checks RequestContext through its public members: building it from ids, growing and shrinking
 * the colon-joined LogId, and clearing every field. Each test builds its own context, so no state
 * passes between tests. The tests that expect a refusal also check that LogId is left unchanged.
 */
using System;
using System.Threading;
using LandeRen.Foundation.Common;
using Xunit;

namespace LandeRen.Foundation.Common.Tests {
    public class RequestContextTests {

        private static RequestContext NewContext() {
            // The base LogId is "req", and every expansion in these tests is expected to append to
            // it after a colon.
            return new RequestContext( "audit", "internal", "req", "tenant", "ums", null );
        }

        [Fact]
        public void LogIdExpandsAndReducesByLevels() {
            var context = NewContext();
            // Ids join LogId in call order, whether given together or one call at a time: "req"
            // plus "a", "b", then "c" gives "req:a:b:c".
            context.ExpandLogId( "a", "b" );
            context.ExpandLogId( "c" );
            Assert.Equal( "req:a:b:c", context.LogId );

            // Removing two levels returns the removed ids in the order they were added, "b" then
            // "c", and leaves "req:a".
            Assert.Equal( new[] { "b", "c" }, context.ReduceLogId( 2 ) );
            Assert.Equal( "req:a", context.LogId );
        }

        [Fact]
        public void FullConstructorRefusesEmptyIds() {
            // Each call blanks one of the five required ids, empty or null. An empty string is
            // expected to throw ArgumentNullException too. NewContext shows that the sixth
            // argument may be null.
            Assert.Throws<ArgumentNullException>( () => new RequestContext( "", "i", "l", "t", "s", null ) );
            Assert.Throws<ArgumentNullException>( () => new RequestContext( "a", null, "l", "t", "s", null ) );
            Assert.Throws<ArgumentNullException>( () => new RequestContext( "a", "i", "", "t", "s", null ) );
            Assert.Throws<ArgumentNullException>( () => new RequestContext( "a", "i", "l", "", "s", null ) );
            Assert.Throws<ArgumentNullException>( () => new RequestContext( "a", "i", "l", "t", null, null ) );
        }

        [Fact]
        public void ClearContextEmptiesEveryField() {
            // This seven-argument form also takes a session id and a pushback URL, so every field
            // starts out non-empty.
            var context = new RequestContext( "audit", "internal", "req", "tenant", "ums", "session", "http://localhost/" );
            context.ClearContext();
            foreach ( string value in new[] { context.AuditId, context.InternalAuditId, context.LogId, context.TenantId,
                                              context.ServiceId, context.SessionId, context.PushbackURL } ) {
                // A cleared field is expected to hold an empty string, not null.
                Assert.Equal( string.Empty, value );
            }
        }

        [Fact]
        public void ExpandLogIdRefusesMissingEmptyOrSeparatedIds() {
            var context = NewContext();
            // A call with no ids fails, and its message says more ids were expected.
            var e = Assert.Throws<ArgumentNullException>( () => context.ExpandLogId() );
            Assert.Contains( "Expected additional ids", e.Message );
            Assert.Throws<ArgumentNullException>( () => context.ExpandLogId( (string[]) null ) );
            Assert.Throws<ArgumentNullException>( () => context.ExpandLogId( "" ) );
            // An id that contains the colon separator is refused, like an empty id.
            Assert.Throws<ArgumentNullException>( () => context.ExpandLogId( "a:b" ) );
            Assert.Equal( "req", context.LogId );
        }

        [Fact]
        public void ReduceLogIdRefusesNoLevelsOrTheBaseLevel() {
            var context = NewContext();
            context.ExpandLogId( "a" );
            // Zero levels is an argument error. Removing two levels after only one was added would
            // reach the base "req", and that throws ThreadStateException instead.
            Assert.Throws<ArgumentException>( () => context.ReduceLogId( 0 ) );
            Assert.Throws<ThreadStateException>( () => context.ReduceLogId( 2 ) );
            Assert.Equal( "req:a", context.LogId );
        }
    }
}
