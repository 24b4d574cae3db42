/*
 * Checks that TokenGenerator is deterministic: the same IV, operators and size give the same
 * base64 token, and changing any of them changes it. Operators passed to generateToken count for
 * that call only, while AddOperator keeps one for later calls and returns the generator.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LandeRen.Foundation.Common;
using Xunit;

namespace LandeRen.Foundation.Common.Tests {
    public class TokenGeneratorTests {

        private static readonly byte[] IV = Encoding.UTF8.GetBytes( "initialization vector" );

        private static TokenGenerator NewGenerator( byte[] iv, Func<int, int> op ) {
            // Each generator starts with exactly one stored operator.
            return new TokenGenerator( iv, new List<Func<int, int>> { op } );
        }

        [Fact]
        public void SameInputsGiveTheSameTokenOf32BytesPerSize() {
            string token = NewGenerator( IV, x => x + 1 ).generateToken( 3, null );

            // Size 3 decodes to 96 bytes, which is 32 bytes per unit of size.
            Assert.Equal( 96, Convert.FromBase64String( token ).Length );
            Assert.Equal( token, NewGenerator( IV, x => x + 1 ).generateToken( 3, null ) );
        }

        [Fact]
        public void OtherIvOrOperatorsGiveAnotherToken() {
            var generator = NewGenerator( IV, x => x + 1 );
            string token = generator.generateToken( 2, null );

            Assert.NotEqual( token, NewGenerator( Encoding.UTF8.GetBytes( "other" ), x => x + 1 ).generateToken( 2, null ) );
            Assert.NotEqual( token, NewGenerator( IV, x => x + 2 ).generateToken( 2, null ) );

            // The extra operator changes this call's token, but the following plain call gives the
            // first token again.
            string extra = generator.generateToken( 2, new List<Func<int, int>> { x => x * 3 } );
            Assert.NotEqual( token, extra );
            Assert.Equal( token, generator.generateToken( 2, null ) );

            Assert.Same( generator, generator.AddOperator( x => x * 3 ) );
            // Storing x * 3 with AddOperator gives the same token as passing it for one call.
            Assert.Equal( extra, generator.generateToken( 2, null ) );
        }

        [Fact]
        public void NoOperatorIsRefused() {
            // A null operator list, with none passed per call, ends in ArgumentNullException.
            Assert.Throws<ArgumentNullException>( () => new TokenGenerator( IV, null ).generateToken( 1, null ) );
        }
    }
}
