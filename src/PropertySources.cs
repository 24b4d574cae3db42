using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace LandeRen.Foundation.Common {
    /// <summary>
    /// A source of named string settings. It returns false when the name is absent.
    /// </summary>
    public interface IPropertySource {
        bool TryGetProperty( string propertyName , out String propertyValue );
    }

    public class EnvVarPropertySource: IPropertySource {

        /// <summary>
        /// Get a property defined in the OS environment variable
        /// </summary>
        /// <param name="propertyName"> Property Name. Environment Variable Name </param>
        /// <param name="propertyValue"> 
        /// Value for Environment Variable if exists. null otherwise 
        /// </param>
        /// <returns></returns>
        public bool TryGetProperty( string propertyName , out string propertyValue ) {
            // An empty environment variable returns "" and counts as found. Only an unset variable
            // gives false.
            propertyValue = System.Environment.GetEnvironmentVariable( propertyName );  // returns null if not found
            if ( propertyValue == null ) return false; else return true;
        }
    }

    /// <summary>
    /// Simple properties-file parser. Parses lines similar to java.util.Properties
    /// Hashtag and exclamation (#,!) are used as comment symbols.
    /// Inline comments are not supported
    /// 
    /// Rules;
    /// With Line: trim leading space and tab
    /// Find the first found index of separator (=)
    /// With left side of separator: trim space and tab
    /// With right side of separator: trim leading space and tab
    /// </summary>
    public class PropertiesFilePropertySource : IPropertySource{

        /// <summary>
        /// Files will be read at the construction time only.
        /// </summary>
        /// <param name="pathAndFileName"></param>
        public PropertiesFilePropertySource( string pathAndFileName, List<String> whiteListOfPropertyNames ) {
            // Arguments are checked first, then the file's existence, before any reading starts.
            if ( String.IsNullOrEmpty( pathAndFileName ) )
                throw new ArgumentException( "Must provide a non-empty pathAndFileName.", "pathAndFileName" );
            // Only names on the whitelist are ever stored. Every other line in the file is
            // ignored.
            if ( whiteListOfPropertyNames == null || whiteListOfPropertyNames.Count == 0 ) throw new ArgumentException( "Must provide non-empty property whitelist.", "whiteListOfPropertyNames" );
            this.fileName = pathAndFileName;

            if ( !File.Exists( fileName ) ) {
                throw new FileNotFoundException( "File does not exist", fileName );
            }

            // The file is read only once, here. Later changes to the file are not seen by this
            // instance.
            this.props = new SortedList<string, string>();
            try {
                using ( StreamReader sr = new StreamReader( fileName ) ) {
                    string line = null;
                    while ( ( line = sr.ReadLine() ) != null ) {
                        // trim leading space and tab characters
                        line = line.TrimStart( new char[] { ' ', '\t' } );

                        // ignore lines starting with comment symbols
                        if ( line.StartsWith( "#" ) || line.StartsWith( "!" ) ) { 
                            continue;
                        }

                        int index = -1;
                        // The first whitelist entry that matches exactly claims the line. Order in
                        // the whitelist only matters if names could overlap.
                        foreach ( String item in whiteListOfPropertyNames ) {
                            index = line.IndexOf( item );

                            // The name must appear at or before the first '=', so a name that only
                            // occurs inside a value does not match.
                            if ( index >= 0 && line.IndexOf( '=' ) >= index ) {
                                var split = line.Split( new char[] { '=' }, 2 );
                                // A substring hit such as "port" inside "portMax" is rejected
                                // here. The trimmed key must equal the whitelist entry exactly.
                                if ( split[0].Trim( new char[] { ' ', '\t' } ).Equals( item ) ) {
                                    // Only leading whitespace is removed from the value; trailing
                                    // spaces are kept. A second line with the same key makes Add
                                    // throw, and the constructor throws a FormatException.
                                    props.Add( item, split[1].TrimStart( new char[] { ' ', '\t' } ) );
                                    break;
                                }
                            }
                        }
                    }
                }
            } catch ( Exception e ) {
                throw new FormatException( "Malformed properties file." , e );
            }
        }

        /// <summary>
        /// Return true if named property exist in current properties file.
        /// </summary>
        public bool TryGetProperty( String propertyName , out String propertyValue ) {
            // Keys are matched by exact, case-sensitive comparison.
            return props.TryGetValue( propertyName, out propertyValue );
        }

        private String fileName;
        
        private SortedList<String, String> props;
    }

    /// <summary>
    /// A property source backed by an in-memory dictionary that callers fill directly.
    /// </summary>
    public class DictionaryPropertySource: Dictionary<string, string>, IPropertySource {

        /// <summary>
        /// Return true if the named property exists in this dictionary.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <param name="propertyValue"></param>
        /// <returns></returns>
        public bool TryGetProperty( String propertyName, out String propertyValue ) {
            // A null propertyName throws here, as it does with Dictionary.
            if ( this.Keys.Contains( propertyName ) ) {
                propertyValue = this[propertyName];
                return true;
            } else {
                propertyValue = null;
                return false;
            }
        }
    }
}
