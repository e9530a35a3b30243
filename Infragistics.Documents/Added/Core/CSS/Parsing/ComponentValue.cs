using System;
using System.Collections.Generic;

namespace Infragistics.Documents.Core.CSS.Parsing
{
	internal enum SimpleBlockType
	{
		Bracket,
		Curly,
		Paren,
	}

	/// <summary>
	/// A component value of CSS Syntax Level 3 (§5): a preserved token, a function or a simple block.
	/// </summary>
	internal abstract class ComponentValue
	{
		/// <summary>The token of a preserved token; other component values have none and give the EOF token.</summary>
		public virtual Token GetToken()
		{
			return Token.EOFToken;
		}

		public T GetTokenValue<T>()
		{
			object value = this.GetToken().Value;
			// A type mismatch gives default(T). A number token holds either an int or a double, so
			// asking an int-valued token for a double gives 0.
			return value is T ? (T)value : default(T);
		}

		public T? GetTokenValueNullable<T>() where T : struct
		{
			object value = this.GetToken().Value;
			// Unlike GetTokenValue, a mismatch gives null, which tells a missing value apart from
			// zero.
			return value is T ? (T)value : (T?)null;
		}

		public bool IsDelimiter(string delimiter)
		{
			// The delimiter compares exactly, case included.
			return this.IsToken(TokenType.Delimiter) && this.GetTokenValue<string>() == delimiter;
		}

		public bool IsIdentifierCaseInsensitive(string identifier)
		{
			return this.IsToken(TokenType.Identifier) && String.Equals(this.GetTokenValue<string>(), identifier, StringComparison.OrdinalIgnoreCase);
		}

		public abstract bool IsToken(TokenType type);

		/// <summary>The value of the component in a declaration (see PreservedToken), or null if it has none.</summary>
		public abstract object ToDeclarationValue(CSSParseContext context, string originalText);

		public abstract IEnumerable<Token> Tokenize();

		public virtual bool IsEOF { get { return false; } }
	}

	internal sealed class ParserSnapshot
	{
		public ParserSnapshot(int position)
		{
			this.Position = position;
		}

		public int Position { get; private set; }
	}

	/// <summary>
	/// Walks a list of values: the current value, looking ahead, and going back to a snapshot. Past the end (and
	/// before the first value is consumed) the current value is the EOF value.
	/// </summary>
	internal class ValueParseHelper<T>
	{
		private readonly T _eofValue;
		/// <summary>
		/// -1 places the helper before the first value: CurrentValue is the EOF value, IsEOF is
		/// false, and PeekNextValue(1) is the first value.
		/// </summary>
		private int _position = -1;
		private readonly List<T> _values;

		public ValueParseHelper(List<T> values, T eofValue)
		{
			_eofValue = eofValue;
			_values = values;
		}

		public void ConsumeNextValue()
		{
			// Stops at Count, one past the last value, so repeated calls at the end keep IsEOF
			// true.
			if (_position < _values.Count)
				_position++;
		}

		/// <summary>The value <paramref name="offset"/> places after the current one (1 is the next value).</summary>
		public T PeekNextValue(int offset)
		{
			return this.GetValue(_position + offset);
		}

		public void Revert(ParserSnapshot snapshot)
		{
			// Only the position is restored; changes made to the list are not undone.
			_position = snapshot.Position;
		}

		public ParserSnapshot Snapshot()
		{
			return new ParserSnapshot(_position);
		}

		private T GetValue(int index)
		{
			return 0 <= index && index < _values.Count ? _values[index] : _eofValue;
		}

		public T CurrentValue { get { return this.GetValue(_position); } }

		public bool IsEOF { get { return _position >= _values.Count; } }
	}
}
