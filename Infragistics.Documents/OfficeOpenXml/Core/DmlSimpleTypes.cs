using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Infragistics.Documents.Core;
using Infragistics.Documents.OfficeOpenXml.Core;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
	// ST_AdjAngle can be either an ST_Angle (a signed 32 bit integer) or a geometry guide name

	internal struct ST_AdjAngle
	{
		#region Member Variables

		/// <summary>
		/// Each constructor sets exactly one of these fields; a default instance has both null.
		/// </summary>
		private readonly ST_Angle? _value1;
		private readonly ST_GeomGuideName? _value2;

		#endregion // Member Variables

		#region Constructor

		internal ST_AdjAngle(string guideName)
		{
			_value1 = null;
			_value2 = new ST_GeomGuideName(guideName);
		}

		internal ST_AdjAngle(ST_Angle angle)
		{
			_value1 = angle;
			_value2 = null;
		}

		#endregion // Constructor

		#region Internal Properties

		internal ST_GeomGuideName? GuideName
		{
			get { return _value2; }
		}

		internal ST_Angle? Angle
		{
			get { return _value1; }
		}

		#endregion // Internal Properties

		#region Methods
		/// <summary>
		/// An integer string becomes an angle; every other string is kept as a geometry guide name.
		/// </summary>
		internal static ST_AdjAngle Parse(string value)
		{
			ST_Angle? angle = ST_Angle.TryParse(value);

			if(angle != null)
				return new ST_AdjAngle(angle.Value);

			return new ST_AdjAngle(value);
		}

		#endregion // Methods
	}

	// ST_AdjCoordinate can be either an ST_Coordinate or a geometry guide name

	internal struct ST_AdjCoordinate
	{
		#region Member Variables

		/// <summary>
		/// Each constructor sets exactly one of these fields; a default instance has both null.
		/// </summary>
		private readonly ST_Coordinate? _value1;
		private readonly ST_GeomGuideName? _value2;

		#endregion // Member Variables

		#region Constructor

		internal ST_AdjCoordinate(string guideName)
		{
			_value1 = null;
			_value2 = new ST_GeomGuideName(guideName);
		}

		internal ST_AdjCoordinate(ST_Coordinate coordinate)
		{
			_value1 = coordinate;
			_value2 = null;
		}

		#endregion // Constructor

		#region Internal Properties

		internal ST_GeomGuideName? GuideName
		{
			get { return _value2; }
		}

		internal ST_Coordinate? Coordinate
		{
			get { return _value1; }
		}

		#endregion // Internal Properties

		#region Methods
		/// <summary>
		/// A plain number or universal measure becomes a coordinate; only a string neither form
		/// accepts becomes a guide name.
		/// </summary>
		internal static ST_AdjCoordinate Parse(string value)
		{
			ST_Coordinate? coordinate = ST_Coordinate.TryParse(value);

			if(coordinate != null)
				return new ST_AdjCoordinate(coordinate.Value);

			return new ST_AdjCoordinate(value);
		}
		#endregion // Methods
	}

	// Much of this doc was taken form the Microsoft Documentation here:
	//
	// http://msdn.microsoft.com/en-us/library/dd908454.aspx
	//
	// which is much easier to read than working within the spec itself

	/// <summary>
	/// The ST_Angle simple type represents a positive or negative angle using a fixed point integer that 
	/// represents 60 thousandths of an angular degree. This simple type is used extensively within the 
	/// DrawingML framework, even though fundamentally all angles use standard units of measurement (degrees). 
	/// The value of 60,000ths of a degree is simply how angles are represented within this framework.
	/// </summary>
	/// <remarks>
	/// <para style="color: #6F4925" class="body">This type does not supercede the ST_PositiveFixedAngle 
	/// type. This type is treated as a measurement on which to perform mathematical calculations.</para>
	/// </remarks>
	/// <seealso cref="ST_Fixed16_16"/>
	// the above links to the spec which seems to be wrong ... the value is just an integer
	/// <seealso cref="ST_FixedAngle"/>
	internal struct ST_Angle
	{
		#region Member Variables

		/// <summary>
		/// Raw values are 60000ths of a degree, so 90 degrees is stored as 5400000.
		/// </summary>
		public const float UnitsPerDegree = 60000;

		private readonly int _value;

		#endregion // Member Variables

		#region Constructor

		private ST_Angle(int value)
		{
			_value = value;
		}

		#endregion // Constructor

		#region Overrides

		#region Equals

		public override bool Equals(object obj)
		{
			// Only a boxed ST_Angle matches; null or any other type gives false.
			ST_Angle? other = obj as ST_Angle?;

			return other != null && this == other.GetValueOrDefault();
		}

		#endregion // Equals

		#region GetHashCode

		public override int GetHashCode()
		{
			// Hashes the raw integer so equal angles under == hash alike.
			return _value.GetHashCode();
		}

		#endregion // GetHashCode

		#region ToString

		public override string ToString()
		{
			return _value.ToString(CultureInfo.InvariantCulture);
		}

		#endregion // ToString

		#endregion // Overrides

		#region Methods

		#region FromDegrees

		/// <summary>
		/// Scales degrees to raw units before rounding to an integer: 1.5 degrees gives 90000.
		/// </summary>
		public static ST_Angle FromDegrees(float degrees)
		{
			return new ST_Angle((int)Utilities.MidpointRoundingAwayFromZero(degrees * UnitsPerDegree));
		}

		#endregion // FromDegrees

		#region Parse
		/// <summary>
		/// Throws the format exception from Utilities when TryParse gives null; use TryParse where
		/// bad input must not throw.
		/// </summary>
		public static ST_Angle Parse(string value)
		{
			ST_Angle? result = TryParse(value);

			if(result != null)
				return result.GetValueOrDefault();

			throw Utilities.CreateFormatException<ST_Angle>(value);
		}
		#endregion // Parse

		#region ToDegrees

		public float ToDegrees()
		{
			// Float division back to degrees: 5400000 gives 90, 30000 gives 0.5.
			return _value / UnitsPerDegree;
		} 

		#endregion // ToDegrees

		#region TryParse
		public static ST_Angle? TryParse(string value)
		{
			int intValue;

			// Invariant culture with NumberStyles.Integer: surrounding whitespace and a leading
			// sign pass, but decimals, thousands separators and values outside the int range give
			// null.
			if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
				return null;

			return new ST_Angle(intValue);
		}
		#endregion // TryParse

		#endregion // Methods

		#region Operators

		#region Equality

		public static bool operator ==(ST_Angle a, ST_Angle b)
		{
			return a._value == b._value;
		}

		#endregion // Equality

		#region Inequality

		public static bool operator !=(ST_Angle a, ST_Angle b)
		{
			return !(a == b);
		}

		#endregion // Inequality

		#region Cast from float

		/// <summary>
		/// A float converts as degrees, not raw units. Since int converts implicitly to float,
		/// assigning 90 also means 90 degrees, stored as 5400000.
		/// </summary>
		public static implicit operator ST_Angle(float value)
		{
			return ST_Angle.FromDegrees(value);
		}

		#endregion // Cast from float

		#region Cast to float

		public static implicit operator float(ST_Angle value)
		{
			return value.ToDegrees();
		}

		#endregion // Cast to float

		#endregion // Operators
	}

	// The StrictType shows an example where
	// <a:ext cx="4011678" cy="2"/>	
	// cx which is an ST_Coorinate (ST_PositiveCoordinate in this case) giving us a raw integer,
	// and cy, which equates an ST_PositiveCoordinate but has the ST_UniversalMeasure attribute
	// to it. So I'm defining a similar behavior here; long normally, but when we're doing special
	// things we need to be able to keep the string value

	/// <summary>
	/// To resolve issues with the ST_Coordinate irregularities, I've made my own struct here to
	/// handle all the odd cases that Microsoft sometimes uses a coordinate or a different type
	/// of measurement
	/// </summary>
	internal struct ST_Coordinate
	{
		#region Member Variables

		/// <summary>
		/// At most one of these is set. A default instance has neither, so GetEmus and GetTwips
		/// return 0 and ToString returns an empty string.
		/// </summary>
		private ST_CoordinateUnqualified? _value1;
		private ST_UniversalMeasure? _value2;

		#endregion // Member Variables

		#region Constructor

		public ST_Coordinate(ST_CoordinateUnqualified value)
		{
			_value1 = value;
			_value2 = null;
		}

		public ST_Coordinate(ST_UniversalMeasure value)
		{
			_value1 = null;
			_value2 = value;
		}

		#endregion // Constructor

		#region Methods

		#region GetEmus

		public long GetEmus()
		{
			if (_value1 != null)
				return _value1.GetValueOrDefault().GetEmus();
			else if (_value2 != null)
				return _value2.GetValueOrDefault().GetEmus();

			return 0;
		} 

		#endregion // GetEmus

		#region GetTwips

		public double GetTwips()
		{
			if (_value1 != null)
				return _value1.GetValueOrDefault().GetTwips();

			if (_value2 != null)
				return _value2.GetValueOrDefault().GetTwips();

			return 0;
		}

		#endregion // GetTwips

		#region Parse
		public static ST_Coordinate Parse(string value)
		{
			ST_Coordinate? result = TryParse(value);

			if(result != null)
				return result.GetValueOrDefault();

			throw Infragistics.Documents.Core.Utilities.CreateFormatException<ST_Coordinate>(value);
		}
		#endregion // Parse

		#region TryParse
		/// <summary>
		/// The unqualified form is tried first, so a string it accepts never becomes a universal
		/// measure.
		/// </summary>
		public static ST_Coordinate? TryParse(string value)
		{
			var unqualified = ST_CoordinateUnqualified.TryParse(value);

			if(unqualified != null)
				return (ST_Coordinate)unqualified.GetValueOrDefault();

			var universalMeasure = ST_UniversalMeasure.TryParse(value);

			if(universalMeasure != null)
				return (ST_Coordinate)universalMeasure.GetValueOrDefault();

			return null;
		}
		#endregion // TryParse

		#region ToString

		public override string ToString()
		{
			if (_value1 != null)
				return _value1.GetValueOrDefault().ToString();

			if (_value2 != null)
				return _value2.GetValueOrDefault().ToString();

			return String.Empty;
		}

		#endregion // ToString

		#endregion // Methods

		#region Operators

		#region ST_Coordinate from long

		/// <summary>
		/// A long is always stored as the unqualified form.
		/// </summary>
		public static implicit operator ST_Coordinate(long value)
		{
			return new ST_Coordinate((ST_CoordinateUnqualified)value);
		} 

		#endregion // ST_Coordinate from long

		#region ST_Coordinate from ST_CoordinateUnqualified

		public static implicit operator ST_Coordinate(ST_CoordinateUnqualified value)
		{
			return new ST_Coordinate(value);
		} 

		#endregion // ST_Coordinate from ST_CoordinateUnqualified

		#region ST_CoordinateUnqualified from ST_Coordinate

		/// <summary>
		/// Nullable.Value throws InvalidOperationException when this holds a universal measure or
		/// is a default instance.
		/// </summary>
		public static explicit operator ST_CoordinateUnqualified(ST_Coordinate value)
		{
			return value._value1.Value;
		} 

		#endregion // ST_CoordinateUnqualified from ST_Coordinate

		#region ST_Coordinate from ST_UniversalMeasure

		public static implicit operator ST_Coordinate(ST_UniversalMeasure value)
		{
			return new ST_Coordinate(value);
		} 

		#endregion // ST_Coordinate from ST_UniversalMeasure

		#endregion // Operators
	}

	internal struct ST_Coordinate32
	{
		#region Member Variables

		/// <summary>
		/// As in ST_Coordinate, at most one is set; a default instance gives 0 EMUs and an empty
		/// string.
		/// </summary>
		private ST_Coordinate32Unqualified? _value1;
		private ST_UniversalMeasure? _value2;

		#endregion // Member Variables

		#region Constructor

		public ST_Coordinate32(ST_Coordinate32Unqualified value)
		{
			_value1 = value;
			_value2 = null;
		}

		public ST_Coordinate32(ST_UniversalMeasure value)
		{
			_value1 = null;
			_value2 = value;
		}

		#endregion // Constructor

		#region Methods

		#region GetEmus

		/// <summary>
		/// The unqualified number is returned as the EMU count unchanged; only a universal measure
		/// goes through a conversion.
		/// </summary>
		public long GetEmus()
		{
			if (_value1 != null)
				return _value1.Value.Value;

			if (_value2 != null)
				return _value2.Value.GetEmus();

			return 0;
		} 

		#endregion // GetEmus

		#region Parse
		public static ST_Coordinate32 Parse(string value)
		{
			ST_Coordinate32? result = TryParse(value);

			if(result != null)
				return result.GetValueOrDefault();

			throw Infragistics.Documents.Core.Utilities.CreateFormatException<ST_Coordinate32>(value);
		}
		#endregion // Parse

		#region TryParse
		public static ST_Coordinate32? TryParse(string value)
		{
			var unqualified = ST_Coordinate32Unqualified.TryParse(value);

			if(unqualified != null)
				return (ST_Coordinate32)unqualified.GetValueOrDefault();

			var universalMeasure = ST_UniversalMeasure.TryParse(value);

			if(universalMeasure != null)
				return (ST_Coordinate32)universalMeasure.GetValueOrDefault();

			return null;
		}
		#endregion // TryParse

		#region ToString

		public override string ToString()
		{
			if (_value1 != null)
				return _value1.GetValueOrDefault().ToString();

			if (_value2 != null)
				return _value2.GetValueOrDefault().ToString();

			return String.Empty;
		}

		#endregion // ToString

		#endregion // Methods

		#region Operators

		#region ST_Coordinate32 from int

		/// <summary>
		/// An int is always stored as the unqualified form.
		/// </summary>
		public static implicit operator ST_Coordinate32(int value)
		{
			return new ST_Coordinate32((ST_Coordinate32Unqualified)value);
		} 

		#endregion // ST_Coordinate32 from int

		#region ST_Coordinate32 from ST_Coordinate32Unqualified

		public static implicit operator ST_Coordinate32(ST_Coordinate32Unqualified value)
		{
			return new ST_Coordinate32(value);
		} 

		#endregion // ST_Coordinate32 from ST_Coordinate32Unqualified

		#region ST_Coordinate32Unqualified from ST_Coordinate32

		/// <summary>
		/// Nullable.Value throws InvalidOperationException unless this holds the unqualified form.
		/// </summary>
		public static explicit operator ST_Coordinate32Unqualified(ST_Coordinate32 value)
		{
			return value._value1.Value;
		} 

		#endregion // ST_Coordinate32Unqualified from ST_Coordinate32

		#region ST_Coordinate32 from ST_UniversalMeasure

		public static implicit operator ST_Coordinate32(ST_UniversalMeasure value)
		{
			return new ST_Coordinate32(value);
		} 

		#endregion // ST_Coordinate32 from ST_UniversalMeasure

		#endregion // Operators

	}
}
