using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace LandeRen.Foundation.Common {
    /// <summary>
    /// Derives a Base64 token by hashing each entry of an int sequence built from the data blocks,
    /// the hashed IV and caller operators. The same inputs and operators always give the same
    /// token.
    /// </summary>
    public class TokenGenerator {
        private static int[] dataBlockA;
        private static int[] dataBlockB;

        private List<Func<int, int>> operators;
        private int[] initializationVector;
        private SHA256Managed digest;

        static TokenGenerator() {
            // Secret data block of 64 entries; supply the deployment's values here.
            dataBlockA = new int[64];

            // dataBlockB is a fixed shuffle of dataBlockA. Even positions read index (i*31)%64 and
            // odd positions (i*23)%64, so i=2 reads 62 and i=3 reads 5.
            dataBlockB = new int[dataBlockA.Length];
            for ( int i = 0; i < dataBlockA.Length; i++ ) {
                switch ( i % 2 ) {
                case 0:
                    dataBlockB[i] = dataBlockA[( i * 31 ) % dataBlockA.Length];
                    break;

                case 1:
                    dataBlockB[i] = dataBlockA[( i * 23 ) % dataBlockA.Length];
                    break;
                }
            }
        }

        public TokenGenerator( byte[] initializationVector, List<Func<int, int>> operators ) {
            this.digest = new SHA256Managed();
            // The caller's list is kept by reference, so AddOperator also adds to that list.
            this.operators = ( operators == null ) ? new List<Func<int, int>>() : operators;

            // The IV is replaced by its SHA-256 digest. Inputs of any length give 32 entries, each
            // from 0 to 255.
            byte[] ivSource = digest.ComputeHash( initializationVector );
            this.initializationVector = new int[ivSource.Length];
            for ( int i = 0; i < ivSource.Length; i++ ) {
                this.initializationVector[i] = ivSource[i];
            }
        }

        /// <summary>
        /// Returns this so that calls can be chained. Operators run in the order they were added.
        /// </summary>
        public TokenGenerator AddOperator( Func<int, int> op ) {
            this.operators.Add( op );
            return this;
        }

        public String generateToken( int size, List<Func<int, int>> additionalOperators ) {

            // This check comes before the operator check, and both run before any work. An empty
            // operator list is refused.
            if ( this.initializationVector == null || this.initializationVector.Length == 0 ) {
                throw new ArgumentNullException( "Initialization Vector (IV) must have a non-empty value: " + initializationVector );
            }
            if ( this.operators == null || this.operators.Count == 0 ) {
                throw new ArgumentNullException( "Operators must have one or more values: " + operators );
            }


            // 1. Generate a list of encoded ints based on the size argument.  

            int[] operand = new int[size];

            for ( int i = 0; i < size; i++ ) {
                // Each position uses the same sources in a fixed five-step pattern, so position i
                // always derives from the same block and IV entries.
                switch ( i % 5 ) {

                    // Combine with IV only, regardless...
                    case 0:
                        operand[i] = dataBlockA[i % dataBlockA.Length] | this.initializationVector[i % this.initializationVector.Length];
                        break;
                    case 1:
                        operand[i] = dataBlockA[i % dataBlockA.Length] | dataBlockB[i % dataBlockB.Length] | this.initializationVector[i % this.initializationVector.Length];
                        break;

                    // Starting at 2, &'s are preferred through odd %3 values...
                    case 2:
                        operand[i] = dataBlockA[i % dataBlockA.Length] & dataBlockB[i % dataBlockB.Length] & this.initializationVector[i % this.initializationVector.Length];
                        break;
                    case 3:
                        operand[i] = dataBlockA[i % dataBlockA.Length] & this.initializationVector[i % this.initializationVector.Length];
                        break;


                    case 4:
                        // Only reached when i is at least 4, so operand[i - 1] already holds the
                        // case 3 value.
                        operand[i] = operand[i - 1] | dataBlockA[i % dataBlockA.Length] & dataBlockB[i % dataBlockB.Length] & this.initializationVector[i % this.initializationVector.Length];
                        break;
                } // switch
            }

            // Apply the operators from the initialization constructor
            foreach ( Func<int, int> op in this.operators ) {
                for ( int i = 0; i < operand.Length; i++ ) {
                    operand[i] = op( operand[i] );
                }
            }

            // Additional operators apply to this call only and are not kept.
            if ( additionalOperators != null ) {
                foreach ( Func<int, int> op in additionalOperators ) {
                    for ( int i = 0; i < operand.Length; i++ ) {
                        operand[i] = op( operand[i] );
                    }
                }
            }
            //
            // 2. Take each of those values, digest them, and combine them into a single buffer
            //
            List<byte[]> chunks = new List<byte[]>();
            for ( int i = 0; i < operand.Length; i++ ) {
                // Each int becomes its own 32-byte digest, so the output is 32 * size bytes. For
                // size 2, that is 64 bytes, or 88 Base64 characters. The int is hashed in
                // little-endian byte order on any machine.
                byte[] bytes = BitConverter.GetBytes( operand[i] );
                if ( !BitConverter.IsLittleEndian ) Array.Reverse( bytes );
                chunks.Add( digest.ComputeHash( bytes ) );
            }

            // 3. return Base64 of the combined digests
            return Convert.ToBase64String( chunks.SelectMany( ( a ) => a ).ToArray() );
        }
    }
}
