/*
 * Parsers turn a property string into a nullable value, returning null when the text does not
 * parse, so PropertyLoader can fall back to a default.
 */
using System;
using System.Globalization;


namespace LandeRen.Foundation.Common {
    public abstract class PropertyParser<T>
		where T: struct
	{
        public abstract Nullable<T> ReadValue(string value);
	}

	public class BooleanParser: PropertyParser<bool> {
		override public Nullable<bool> ReadValue(string value){
			bool result;
			// Null, empty or "yes" all give null, while "TRUE" parses because the match ignores
			// case.
			return (Boolean.TryParse(value,out result))? new Nullable<bool>(result) : null;
		}
	}

	public class Int32Parser: PropertyParser<int> {
		override public Nullable<int> ReadValue(string value){
			int result;
			return (Int32.TryParse(value,out result))? new Nullable<int>(result) : null;
		}
	}

	public class DoubleParser: PropertyParser<double> {
		override public Nullable<double> ReadValue(string value){
			double result;
			// Settings use a dot as the decimal point, whatever the current culture.
			return (Double.TryParse(value,NumberStyles.Float|NumberStyles.AllowThousands,CultureInfo.InvariantCulture,out result))? new Nullable<double>(result) : null;
		}
	}

	public class EnumParser<EnumType>: PropertyParser<EnumType>
		where EnumType:struct 
	{
		override public Nullable<EnumType> ReadValue(string value)
		{
			EnumType result;
			// The true argument ignores case, so "red" matches Red; a numeric string also parses.
			return (Enum.TryParse<EnumType>(value, true, out result))? new Nullable<EnumType>(result) : null;
		}
	}

}
