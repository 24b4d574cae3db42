/*
 * Checks PropertyLoader against in-memory dictionaries, environment variables (its default source)
 * and properties files limited to listed keys. Sources are asked in the order given, and the first
 * one that has a key wins. Typed reads choose a parser through a type parameter. They give null,
 * or the supplied default, when a value is missing or cannot be parsed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using LandeRen.Foundation.Common;
using Xunit;

namespace LandeRen.Foundation.Common.Tests {
    public class SettingsTests {

        private enum Mode { Off, Fast }

        /// <summary>
        /// Each call writes a uniquely named file in the temp folder; the caller deletes it in a
        /// finally block.
        /// </summary>
        private static string WriteFile( params string[] lines ) {
            string path = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".properties" );
            File.WriteAllLines( path, lines );
            return path;
        }

        [Fact]
        public void LoaderReadsStringsAndTypedValuesFromItsSourcesInOrder() {
            var first = new DictionaryPropertySource { { "port", "8080" }, { "debug", "TRUE" } };
            var second = new DictionaryPropertySource { { "port", "9090" }, { "ratio", "0.5" }, { "mode", "fast" } };
            // Both sources hold "port", and the loader is expected to return 8080 from the first.
            var loader = new PropertyLoader( first, second );

            Assert.Equal( "8080", loader.getProperty( "port" ) );
            Assert.Equal( 8080, loader.GetProperty<Int32Parser, int>( "port" ) );
            // "TRUE" must parse as true, so boolean parsing ignores case. Likewise "fast" maps to
            // Mode.Fast.
            Assert.True( loader.GetProperty<BooleanParser, bool>( "debug", false ) );
            Assert.Equal( 0.5, loader.GetProperty<DoubleParser, double>( "ratio" ) );
            Assert.Equal( Mode.Fast, loader.GetProperty<EnumParser<Mode>, Mode>( "mode" ) );

            CultureInfo culture = CultureInfo.CurrentCulture;
            // German culture uses a comma as its decimal separator. Getting 0.5 again shows that
            // DoubleParser does not parse with the current culture.
            CultureInfo.CurrentCulture = new CultureInfo( "de-DE" );
            try {
                Assert.Equal( 0.5, loader.GetProperty<DoubleParser, double>( "ratio" ) );
            } finally {
                // Restoring the culture keeps later tests on this thread unaffected.
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void MissingOrUnparsableValuesGiveNullOrTheDefault() {
            var loader = new PropertyLoader( new DictionaryPropertySource { { "port", "abc" }, { "empty", "" } } );

            Assert.Null( loader.getProperty( "absent" ) );
            Assert.Equal( "x", loader.getProperty( "absent", "x" ) );
            // An empty value counts as set, so the default "x" is not used.
            Assert.Equal( "", loader.getProperty( "empty", "x" ) );
            Assert.Null( loader.GetProperty<Int32Parser, int>( "absent" ) );
            // The unparsable "abc" gives null, the same as a missing key, unless a default is
            // supplied.
            Assert.Null( loader.GetProperty<Int32Parser, int>( "port" ) );
            Assert.Equal( 5, loader.GetProperty<Int32Parser, int>( "port", 5 ) );
            Assert.Equal( 7, loader.GetProperty<Int32Parser, int>( "absent", 7 ) );
        }

        [Fact]
        public void DefaultLoaderReadsEnvironmentVariables() {
            const string name = "SECURITY_TESTS_SETTING";
            // Environment variables are process-wide. The finally block removes the variable even
            // if the assertion fails, and setting it to null deletes it.
            Environment.SetEnvironmentVariable( name, "from-env" );
            try {
                Assert.Equal( "from-env", new PropertyLoader().getProperty( name ) );
            } finally {
                Environment.SetEnvironmentVariable( name, null );
            }
            Assert.Null( new PropertyLoader().getProperty( name ) );
        }

        [Fact]
        public void SourceRegistersOnceAndCanBeUnregistered() {
            var source = new DictionaryPropertySource { { "port", "1" } };
            // The same source passed twice and then registered a third time is kept only once.
            var loader = new PropertyLoader( source, source );
            loader.RegisterPropertySource( source );
            Assert.Single( loader.PropertySources );

            loader.UnregisterPropertySource( source );
            // With its only source removed, the loader finds nothing.
            Assert.Null( loader.getProperty( "port" ) );
        }

        [Fact]
        public void PropertiesFileGivesOnlyWhitelistedKeys() {
            // Lines starting with # or ! are comments. The key and the space before the value are
            // trimmed, but trailing space stays, giving "8080 ". Only the first = splits a line,
            // so the value is "a=b". "portMax" is read only by exact name, so listing "portMax2"
            // does not admit it.
            string path = WriteFile( "# port=1", "! port=2", "  port =  8080 ", "portMax=9", "secret=x", "name=a=b" );
            try {
                var loader = new PropertyLoader( new PropertiesFilePropertySource( path, new List<string> { "port", "name", "portMax2" } ) );

                Assert.Equal( "8080 ", loader.getProperty( "port" ) );
                Assert.Equal( "a=b", loader.getProperty( "name" ) );
                Assert.Null( loader.getProperty( "secret" ) );
                Assert.Null( loader.getProperty( "portMax" ) );
            } finally {
                File.Delete( path );
            }
        }

        [Fact]
        public void PropertiesFileRefusesBadInput() {
            var names = new List<string> { "port", "debug" };
            // An empty path or an empty key list gives ArgumentException, even for the path "x",
            // which need not exist. So these are checked before the file is opened.
            Assert.Throws<ArgumentException>( () => new PropertiesFilePropertySource( "", names ) );
            Assert.Throws<ArgumentException>( () => new PropertiesFilePropertySource( "x", new List<string>() ) );
            Assert.Throws<FileNotFoundException>( () => new PropertiesFilePropertySource( Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString() ), names ) );

            // A key repeated in the file is a format error, and the underlying cause is kept as
            // InnerException.
            string path = WriteFile( "port=1", "port=2", "debug=true" );
            try {
                var e = Assert.Throws<FormatException>( () => new PropertiesFilePropertySource( path, names ) );
                Assert.NotNull( e.InnerException );
            } finally {
                File.Delete( path );
            }
        }
    }
}
