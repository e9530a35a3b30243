/*
 * Models the DrawingML colour transform elements as small classes, each an IEG_ColorTransform
 * holding at most one value. Code that interprets a transform does so through a visitor: Accept
 * calls the visitor method named after the class, passes the transform and the caller's argument,
 * and returns the visitor's result. The classes have no behaviour of their own and share no state.
 * A new transform needs a class here and a matching method on IEG_ColorTransformVisitor.
 */
namespace Infragistics.Documents.OfficeOpenXml.Core
{
	// The colour transforms (EG_ColorTransform) that follow a colour choice: each keeps the value of its element's val
	// attribute, in the element's order in EG_ColorChoice.ColorTransforms.

	internal class ColorTransform_Alpha : IEG_ColorTransform
	{
		public ST_PositiveFixedPercentage Value { get; set; }

		/// <summary>
		/// Explicit implementation, so Accept is reached only through an IEG_ColorTransform
		/// reference; it dispatches on the concrete type without a type test.
		/// </summary>
		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Alpha(this, argument);
		}
	}

	/// <summary>
	/// AlphaMod multiplies the opacity by Value; val 200000 doubles it.
	/// </summary>
	internal class ColorTransform_AlphaMod : IEG_ColorTransform
	{
		public ST_PositivePercentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_AlphaMod(this, argument);
		}
	}

	/// <summary>
	/// AlphaOff adds Value to the opacity; a negative val lowers it.
	/// </summary>
	internal class ColorTransform_AlphaOff : IEG_ColorTransform
	{
		public ST_FixedPercentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_AlphaOff(this, argument);
		}
	}

	/// <summary>
	/// Blue sets the blue component outright to Value.
	/// </summary>
	internal class ColorTransform_Blue : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Blue(this, argument);
		}
	}

	/// <summary>
	/// BlueMod multiplies the blue component by Value.
	/// </summary>
	internal class ColorTransform_BlueMod : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_BlueMod(this, argument);
		}
	}

	/// <summary>
	/// BlueOff shifts the blue component by Value.
	/// </summary>
	internal class ColorTransform_BlueOff : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_BlueOff(this, argument);
		}
	}

	/// <summary>
	/// Comp gives the complement of the colour; the element has no val, so the class holds nothing.
	/// </summary>
	internal class ColorTransform_Comp : IEG_ColorTransform
	{
		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Comp(this, argument);
		}
	}

	/// <summary>
	/// Gray gives the grayscale version of the colour; like Comp, it has no val.
	/// </summary>
	internal class ColorTransform_Gray : IEG_ColorTransform
	{
		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Gray(this, argument);
		}
	}

	/// <summary>
	/// Green sets the green component outright to Value.
	/// </summary>
	internal class ColorTransform_Green : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Green(this, argument);
		}
	}

	/// <summary>
	/// GreenMod multiplies the green component by Value.
	/// </summary>
	internal class ColorTransform_GreenMod : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_GreenMod(this, argument);
		}
	}

	/// <summary>
	/// GreenOff shifts the green component by Value.
	/// </summary>
	internal class ColorTransform_GreenOff : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_GreenOff(this, argument);
		}
	}

	/// <summary>
	/// Hue sets the hue; the XML angle is in 60000ths of a degree, so 5400000 is 90°.
	/// </summary>
	internal class ColorTransform_Hue : IEG_ColorTransform
	{
		public ST_PositiveFixedAngle Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Hue(this, argument);
		}
	}

	/// <summary>
	/// HueMod multiplies the hue by Value.
	/// </summary>
	internal class ColorTransform_HueMod : IEG_ColorTransform
	{
		public ST_PositivePercentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_HueMod(this, argument);
		}
	}

	/// <summary>
	/// HueOff rotates the hue by Value, an angle that may be negative.
	/// </summary>
	internal class ColorTransform_HueOff : IEG_ColorTransform
	{
		public ST_Angle Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_HueOff(this, argument);
		}
	}

	/// <summary>
	/// Inv gives the inverse of the colour; it has no val.
	/// </summary>
	internal class ColorTransform_Inv : IEG_ColorTransform
	{
		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Inv(this, argument);
		}
	}

	/// <summary>
	/// Lum sets the luminance to Value.
	/// </summary>
	internal class ColorTransform_Lum : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Lum(this, argument);
		}
	}

	/// <summary>
	/// LumMod multiplies the luminance by Value; val 75000 keeps 75% of it.
	/// </summary>
	internal class ColorTransform_LumMod : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_LumMod(this, argument);
		}
	}

	/// <summary>
	/// LumOff adds Value to the luminance. It is often paired after LumMod: with lumMod 20000 and
	/// then lumOff 80000, a luminance of 0.5 becomes 0.5 × 0.2 + 0.8 = 0.9.
	/// </summary>
	internal class ColorTransform_LumOff : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_LumOff(this, argument);
		}
	}

	/// <summary>
	/// Red sets the red component outright to Value.
	/// </summary>
	internal class ColorTransform_Red : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Red(this, argument);
		}
	}

	/// <summary>
	/// RedMod multiplies the red component by Value.
	/// </summary>
	internal class ColorTransform_RedMod : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_RedMod(this, argument);
		}
	}

	/// <summary>
	/// RedOff shifts the red component by Value.
	/// </summary>
	internal class ColorTransform_RedOff : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_RedOff(this, argument);
		}
	}

	/// <summary>
	/// Sat sets the saturation to Value.
	/// </summary>
	internal class ColorTransform_Sat : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Sat(this, argument);
		}
	}

	/// <summary>
	/// SatMod multiplies the saturation by Value.
	/// </summary>
	internal class ColorTransform_SatMod : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_SatMod(this, argument);
		}
	}

	/// <summary>
	/// SatOff shifts the saturation by Value.
	/// </summary>
	internal class ColorTransform_SatOff : IEG_ColorTransform
	{
		public ST_Percentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_SatOff(this, argument);
		}
	}

	/// <summary>
	/// Shade darkens the colour toward black; in the XML, val 100000 leaves it unchanged.
	/// </summary>
	internal class ColorTransform_Shade : IEG_ColorTransform
	{
		public ST_PositiveFixedPercentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Shade(this, argument);
		}
	}

	/// <summary>
	/// Tint lightens the colour toward white; val 100000 leaves it unchanged.
	/// </summary>
	internal class ColorTransform_Tint : IEG_ColorTransform
	{
		public ST_PositiveFixedPercentage Value { get; set; }

		TResult IEG_ColorTransform.Accept<TArg, TResult>(IEG_ColorTransformVisitor<TArg, TResult> visitor, TArg argument)
		{
			return visitor.VisitColorTransform_Tint(this, argument);
		}
	}
}
