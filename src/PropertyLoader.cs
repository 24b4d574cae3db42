using System;
using System.Collections.Generic;
using System.Linq;

namespace LandeRen.Foundation.Common {
    /// <summary>
    /// Reads named settings from an ordered list of property sources.
    /// </summary>
    public interface IPropertyLoader {
        String getProperty( String propertyName );
        String getProperty( String propertyName, String defaultValue );
        Nullable<ValueType> GetProperty<ParserType, ValueType>( String propertyName )
            where ParserType : PropertyParser<ValueType>, new()
            where ValueType : struct;
        ValueType GetProperty<ParserType, ValueType>( String propertyName, ValueType defaultValue )
            where ParserType : PropertyParser<ValueType>, new()
            where ValueType : struct;
        void RegisterPropertySource( IPropertySource newSource );        
        void UnregisterPropertySource( IPropertySource oldSource );
    }

    public class PropertyLoader : IPropertyLoader {

        /// <summary>
        /// Search order is registration order. The first source that reports a name wins, even if
        /// its value is empty.
        /// </summary>
        private List<IPropertySource> propertySources = new List<IPropertySource>();

        /// <summary>
        /// Default constructor. Sets environment variable as the default source.
        /// </summary>
        public PropertyLoader() {

            // set environment variable default...
            RegisterPropertySource( new EnvVarPropertySource() );
        }

        /// <summary>
        /// Sources are registered in the order given. A source passed twice is kept only once.
        /// </summary>
        public PropertyLoader( params IPropertySource[] sources ) {
            foreach ( IPropertySource item in sources ) {
                RegisterPropertySource( item );
            }
        }

        /// <summary>
        /// Load a String type property value in the order set by the property source list.
        /// </summary>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public String getProperty( String propertyName ) {
            // Returns null when no source has the name.
            return this.getProperty( propertyName, null );
        }

        public String getProperty( String propertyName, String defaultValue ) {
            String retVal;
            // The list is read under the lock that guards registration.
            lock ( propertySources ) {
                foreach ( IPropertySource item in propertySources ) {
                    if ( item.TryGetProperty( propertyName, out retVal ) ) {
                        return retVal;
                    }
                }
            }
            // The default is returned only when no source reports the name. A found empty string
            // is returned as is.
            return defaultValue;
        }

        public Nullable<ValueType> GetProperty<ParserType, ValueType>( String propertyName )
            where ParserType : PropertyParser<ValueType>, new ()
            where ValueType : struct
        {
            // Missing and unparsable values both give null, so a caller cannot tell the two apart.
            string value = this.getProperty( propertyName );

            Nullable<ValueType> retVal = null;
            if ( value == null ) {
                retVal = null;
            }
            else {
                // A new parser is created on every call. Parsers hold no state, so this only costs
                // an allocation.
                retVal = new ParserType().ReadValue( value );
            }
            return retVal;
        }

        /// <summary>
        /// Get a property if is found.
        /// If not found, returns the specified default value.
        /// Nested generics FTW.  
        /// </summary>
        /// <typeparam name="ValueType">int, bool, string, etc</typeparam>
        /// <typeparam name="ParserType">PropertyParser implementation for the requested propertyType.</typeparam>
        /// <param name="propertyName">Name of property.</param>
        /// <param name="defaultValue">Default value to be returned if the lookup fails, either due to not being present in the source or being malformed.</param>
        /// <returns></returns>
        public ValueType GetProperty<ParserType, ValueType>( String propertyName, ValueType defaultValue )
            where ParserType : PropertyParser<ValueType>, new()
            where ValueType : struct
        {
            string value = this.getProperty( propertyName );

            // For example, "abc" read through Int32Parser with default 5 returns 5.
            Nullable<ValueType> retVal = ( value==null ) ? null : new ParserType().ReadValue( value );
            return retVal.GetValueOrDefault( defaultValue );
        }

        /// <summary>
        /// Register a Property source to search when loading a value.
        /// </summary>
        /// <param name="newSource">Property repository to be registered.</param>
        public void RegisterPropertySource( IPropertySource newSource ) {
            lock ( propertySources ) {
                // Duplicates are detected with Contains, which uses Equals. For
                // DictionaryPropertySource, that means the same instance, not equal contents.
                if ( !propertySources.Contains( newSource ) ) propertySources.Add( newSource );
            }
        }

        public void UnregisterPropertySource( IPropertySource oldSource ) {
            lock ( propertySources ) {
                // Removing a source that is not registered does nothing.
                propertySources.Remove( oldSource );
            }
        }

        public IReadOnlyList<IPropertySource> PropertySources {
            // Returns the live list, so later registrations show through this view.
            get { return propertySources; }
        }
    }

}
