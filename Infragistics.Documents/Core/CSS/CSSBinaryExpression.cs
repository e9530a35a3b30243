/*
 * An immutable node of a CSS expression tree: two operands joined by an operator, where an operand
 * may itself be a nested expression. CreateMultiple chains a list of operands under one operator
 * into a right-nested tree. ToString writes the tree back as CSS text, and Equals and GetHashCode
 * compare trees by structure and value.
 */
using System;
using Infragistics.Documents.Core.CSS.Values;

namespace Infragistics.Documents.Core.CSS
{
	#region CSSBinaryExpression Class
	/// <remarks>
	/// Instances of this class are immutable.
	/// </remarks>
	internal class CSSBinaryExpression
	{
		#region Constructor

		public CSSBinaryExpression(object left, CSSOperator op, object right)
		{
			this.Left = left;
			this.Operator = op;
			this.Right = right;
		}
		#endregion // Constructor

		#region Methods

		#region Overrides

		public override int GetHashCode()
		{
			// ^ binds more loosely than +, so this is Left's hash XORed with (Right's hash shifted
			// two bits, plus the operator's byte value). Both operands must be non-null here and
			// in Equals.
			return this.Left.GetHashCode() ^ (this.Right.GetHashCode() << 2) + (byte)this.Operator;
		}

		public override bool Equals(object obj)
		{
			CSSBinaryExpression otherBinaryExpression = obj as CSSBinaryExpression;
			return otherBinaryExpression != null &&
				this.Operator == otherBinaryExpression.Operator &&
				this.Left.Equals(otherBinaryExpression.Left) &&
				this.Right.Equals(otherBinaryExpression.Right);
		}

		public override string ToString()
		{
			string operatorText;

			switch (this.Operator)
			{
				// Only Fraction writes as a slash; ArgumentSeparator and every other operator
				// write as a comma plus a space.
				case CSSOperator.ArgumentSeparator:
					operatorText = ", ";
					break;

				case CSSOperator.Fraction:
					operatorText = "/";
					break;

				default:
					operatorText = ", ";
					break;
			}

			return string.Format("{0}{1}{2}", this.Left, operatorText, this.Right);
		}
		#endregion // Overrides

		#endregion // Methods

		#region Properties
		public readonly object Left;
		public readonly CSSOperator Operator;
		public readonly object Right;
		#endregion // Properties

		#region Static Methods

		#region CreateMultiple
		public static CSSBinaryExpression CreateMultiple(CSSOperator @operator, params object[] arguments)
		{
			// Fewer than two operands give null rather than an expression.
			if (arguments.Length < 2)
				return null;

			object o = arguments[arguments.Length - 1];

			// Folds from the right. For (a, b, c), o starts as c, then becomes (b op c), then (a
			// op (b op c)). With two or more arguments the loop runs at least once, so the final
			// cast always applies to an expression.
			for (int i = arguments.Length - 2; i >= 0; i--)
			{
				o = new CSSBinaryExpression(arguments[i], @operator, o);
			}

			return (CSSBinaryExpression)o;
		}
		#endregion // CreateMultiple

		#endregion // Static Methods
	}
	#endregion // CSSBinaryExpression Class
}
