using System;
using System.IO;
using System.Linq;

namespace LandeRen.Foundation.Common.Example {
    /// <summary>
    /// Prints the settings NAME... read from the environment variables, then from the properties
    /// file FILE: dotnet run --project example -- FILE NAME...
    /// </summary>
    public static class Program {
        public static int Main( string[] args ) {
            try {
                var names = args.Skip( 1 ).ToList();
                var loader = new PropertyLoader( new EnvVarPropertySource(), new PropertiesFilePropertySource( args.FirstOrDefault(), names ) );
                foreach ( string name in names ) {
                    string value = loader.getProperty( name );
                    Console.WriteLine( value == null ? name + " is not set" : name + "=" + value );
                }
                return 0;
            } catch ( Exception e ) when ( e is ArgumentException || e is IOException || e is FormatException ) {
                Console.Error.WriteLine( e.Message );
                return 1;
            }
        }
    }
}
