/*
 * Turns CSS text into tokens one at a time. ConsumeToken skips comments, then dispatches on the
 * first character to helpers for strings, numbers, names, urls and unicode ranges. Each helper
 * advances the shared _position, and Create then spans the token from its start offset to that
 * position. Peek returns '\0' beyond either end, so the lookahead checks run without their own
 * bounds tests. ComponentValueTokenizer replays the tokens of component values already parsed,
 * through the same ITokenizer interface.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Infragistics.Documents.Core.CSS.Parsing
{
	/// <summary>
	/// HashId is a hash whose name would start an identifier and HashUnrestricted is any other
	/// hash. The Match types are the two-character attribute operators such as ^= and |=.
	/// </summary>
	internal enum TokenType
	{
		AtKeyword,
		BadString,
		BadUrl,
		CDC,
		CDO,
		CloseBrace,
		CloseBracket,
		CloseParen,
		Colon,
		Comma,
		DashMatch,
		Delimiter,
		Dimension,
		EOF,
		Function,
		HashId,
		HashUnrestricted,
		Identifier,
		IncludeMatch,
		Number,
		OpenBrace,
		OpenBracket,
		OpenParen,
		Percentage,
		PrefixMatch,
		Semicolon,
		String,
		SubStringMatch,
		SuffixMatch,
		UnicodeRange,
		Url,
		Whitespace,
	}

	internal interface ITokenizer
	{
		/// <summary>Returns the next token; at the end of the input, <see cref="Token.EOFToken"/> (again on every call).</summary>
		Token ConsumeToken();
	}

	/// <summary>
	/// Gives back the tokens of already parsed component values, for parsing them again (the block of an @media rule).
	/// </summary>
	internal class ComponentValueTokenizer : ITokenizer
	{
		private readonly IEnumerator<Token> _tokens;

		public ComponentValueTokenizer(List<ComponentValue> values)
		{
			// SelectMany is lazy, so each value is tokenized only when ConsumeToken reaches it.
			_tokens = values.SelectMany(v => v.Tokenize()).GetEnumerator();
		}

		public Token ConsumeToken()
		{
			// After the last token, MoveNext stays false, so every later call returns EOF.
			return _tokens.MoveNext() ? _tokens.Current : Token.EOFToken;
		}
	}

	/// <summary>
	/// The CSS tokenizer of CSS Syntax Level 3 (§4). Token values: the name for identifiers, functions, at-keywords
	/// and hashes (without '@' or '#'), the text for strings, urls and delimiters, an int or a double for numbers,
	/// percentages and dimensions (with the unit in <see cref="Token.ValueUnit"/>). Comments are dropped. Unlike Level 3,
	/// and as CSS 2.1 did, url("...") with a quoted string is one Url token, which the @import and @namespace rules expect.
	/// Token positions index the text given, which is not preprocessed.
	/// </summary>
	internal class Tokenizer : ITokenizer
	{
		private readonly string _text;
		private int _position;

		public Tokenizer(string text)
		{
			// Null text behaves like empty text: the first call returns EOF.
			_text = text ?? String.Empty;
		}

		public Token ConsumeToken()
		{
			// Comments are skipped only before a token, so a comment inside whitespace splits it
			// into two Whitespace tokens.
			this.ConsumeComments();
			int start = _position;
			if (start >= _text.Length)
				return Token.EOFToken;

			char c = _text[_position++];
			switch (c)
			{
				case ' ':
				case '\t':
				case '\n':
				case '\r':
				case '\f':
					// A run of whitespace of any mix becomes one token.
					while (IsWhitespace(this.Peek(0)))
						_position++;
					return this.Create(TokenType.Whitespace, start);

				case '"':
				case '\'':
					return this.ConsumeString(c, start);

				case '#':
					// A '#' starts a hash only when a name follows; otherwise it becomes the
					// Delimiter at the end. "#a1" is HashId and "#1a" is HashUnrestricted.
					if (IsNameChar(this.Peek(0)) || this.IsValidEscape(0))
					{
						TokenType type = this.WouldStartIdentifier(0) ? TokenType.HashId : TokenType.HashUnrestricted;
						return this.Create(type, start, this.ConsumeName());
					}
					break;

				case '(':
					return this.Create(TokenType.OpenParen, start);
				case ')':
					return this.Create(TokenType.CloseParen, start);
				case '[':
					return this.Create(TokenType.OpenBracket, start);
				case ']':
					return this.Create(TokenType.CloseBracket, start);
				case '{':
					return this.Create(TokenType.OpenBrace, start);
				case '}':
					return this.Create(TokenType.CloseBrace, start);
				case ',':
					return this.Create(TokenType.Comma, start);
				case ':':
					return this.Create(TokenType.Colon, start);
				case ';':
					return this.Create(TokenType.Semicolon, start);

				case '$':
				case '*':
				case '^':
				case '|':
				case '~':
					// An operator needs '=' right after it, so a lone '*' or '|' becomes a
					// Delimiter.
					if (this.Peek(0) == '=')
					{
						_position++;
						return this.Create(c == '$' ? TokenType.SuffixMatch : c == '*' ? TokenType.SubStringMatch :
							c == '^' ? TokenType.PrefixMatch : c == '|' ? TokenType.DashMatch : TokenType.IncludeMatch, start);
					}
					break;

				case '+':
				case '.':
					// Offset -1 looks at the character just consumed. Stepping back lets
					// ConsumeNumeric read the sign or dot as part of the number, so "+.5" is 0.5,
					// while "+a" gives a '+' Delimiter.
					if (this.WouldStartNumber(-1))
					{
						_position--;
						return this.ConsumeNumeric(start);
					}
					break;

				case '-':
					// The order matters: a number wins over CDC and identifiers. So "-5" is a
					// number, "-->" is CDC, and "-x" or "--x" is an identifier.
					if (this.WouldStartNumber(-1))
					{
						_position--;
						return this.ConsumeNumeric(start);
					}
					if (this.Peek(0) == '-' && this.Peek(1) == '>')
					{
						_position += 2;
						return this.Create(TokenType.CDC, start);
					}
					if (this.WouldStartIdentifier(-1))
					{
						_position--;
						return this.ConsumeIdentLike(start);
					}
					break;

				case '<':
					// "<!--" becomes one CDO token; a lone '<' is a Delimiter.
					if (this.Peek(0) == '!' && this.Peek(1) == '-' && this.Peek(2) == '-')
					{
						_position += 3;
						return this.Create(TokenType.CDO, start);
					}
					break;

				case '@':
					// The value leaves out the '@'. An '@' with no identifier start after it is a
					// Delimiter.
					if (this.WouldStartIdentifier(0))
						return this.Create(TokenType.AtKeyword, start, this.ConsumeName());
					break;

				case '\\':
					// A backslash before a newline, or at the end of the text, is not a valid
					// escape and becomes a Delimiter.
					if (this.IsValidEscape(-1))
					{
						_position--;
						return this.ConsumeIdentLike(start);
					}
					break;

				case 'u':
				case 'U':
					// "u+" followed by a hex digit or '?' starts a unicode range, so "U+26" is one
					// token. Otherwise the 'u' begins a name.
					if (this.Peek(0) == '+' && (IsHexDigit(this.Peek(1)) || this.Peek(1) == '?'))
					{
						_position++;
						return this.ConsumeUnicodeRange(start);
					}
					// Step back so ConsumeIdentLike reads the 'u' as the first character of the
					// name.
					_position--;
					return this.ConsumeIdentLike(start);

				default:
					if (CSSUtilities.IsDigit(c))
					{
						_position--;
						return this.ConsumeNumeric(start);
					}
					if (IsNameStartChar(c))
					{
						_position--;
						return this.ConsumeIdentLike(start);
					}
					break;
			}

			// Any character no case claims becomes a one-character Delimiter, such as '!' or '='.
			return this.Create(TokenType.Delimiter, start, c.ToString());
		}

		#region Consume

		private void ConsumeComments()
		{
			// Consecutive comments are all skipped. An unterminated comment swallows the rest of
			// the text.
			while (this.Peek(0) == '/' && this.Peek(1) == '*')
			{
				int end = _text.IndexOf("*/", _position + 2, StringComparison.Ordinal);
				_position = end < 0 ? _text.Length : end + 2;
			}
		}

		// The text of the escape after a '\' that is a valid escape.
		private string ConsumeEscape()
		{
			if (_position >= _text.Length)
				return "\uFFFD";

			char c = _text[_position++];
			if (!IsHexDigit(c))
				return c.ToString();

			// At most six hex digits in all, then one whitespace character (or CR LF) is eaten as
			// the terminator. In a name, "\41 B" gives "AB".
			int value = Utilities.GetHexValue(c);
			for (int i = 1; i < 6 && IsHexDigit(this.Peek(0)); i++)
				value = value * 16 + Utilities.GetHexValue(_text[_position++]);

			if (this.Peek(0) == '\r' && this.Peek(1) == '\n')
				_position += 2;
			else if (IsWhitespace(this.Peek(0)))
				_position++;

			// Zero, surrogates and values above the Unicode maximum become U+FFFD.
			// ConvertFromUtf32 would throw on surrogates and on values above the maximum.
			return Char.ConvertFromUtf32(value == 0 || value > 0x10FFFF || (0xD800 <= value && value <= 0xDFFF) ? 0xFFFD : value);
		}

		private Token ConsumeIdentLike(int start)
		{
			string name = this.ConsumeName();
			// A name followed directly by '(' is a function. A url( is consumed whole as a Url
			// token instead.
			if (this.Peek(0) != '(')
				return this.Create(TokenType.Identifier, start, name);

			// Skips the '(' so that the Function token includes it and ConsumeUrl starts inside
			// the parentheses.
			_position++;
			if (String.Equals(name, "url", StringComparison.OrdinalIgnoreCase))
				return this.ConsumeUrl(start);

			return this.Create(TokenType.Function, start, name);
		}

		private string ConsumeName()
		{
			StringBuilder name = new StringBuilder();
			while (_position < _text.Length)
			{
				char c = _text[_position];
				if (IsNameChar(c))
				{
					name.Append(c);
					_position++;
				}
				else if (this.IsValidEscape(0))
				{
					// Skips the backslash; ConsumeEscape reads from the character after it.
					_position++;
					name.Append(this.ConsumeEscape());
				}
				else
				{
					break;
				}
			}

			return name.ToString();
		}

		private Token ConsumeNumeric(int start)
		{
			int numberStart = _position;
			bool isInteger = true;
			// Callers step back to the token start, so numberStart equals start and the parsed
			// text includes any sign.
			if (this.Peek(0) == '+' || this.Peek(0) == '-')
				_position++;
			this.ConsumeDigits();
			// A '.' belongs to the number only when a digit follows, so "1." is the number 1 and
			// then a '.' Delimiter.
			if (this.Peek(0) == '.' && CSSUtilities.IsDigit(this.Peek(1)))
			{
				isInteger = false;
				_position++;
				this.ConsumeDigits();
			}
			// An exponent needs a digit, with an optional sign before it. So "1e" stays 1, and the
			// 'e' becomes its unit.
			if ((this.Peek(0) == 'e' || this.Peek(0) == 'E') &&
				(CSSUtilities.IsDigit(this.Peek(1)) || ((this.Peek(1) == '+' || this.Peek(1) == '-') && CSSUtilities.IsDigit(this.Peek(2)))))
			{
				isInteger = false;
				// Skips the 'e' and then either the sign or the first digit; ConsumeDigits takes
				// the rest.
				_position += 2;
				this.ConsumeDigits();
			}

			string text = _text.Substring(numberStart, _position - numberStart);
			double number = Double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
			// Integers that fit in Int32 are boxed as int and everything else as double. "12"
			// gives int 12, while "12.0", "1e2" and "3000000000" give doubles.
			object value = isInteger && Int32.MinValue <= number && number <= Int32.MaxValue ? (object)(int)number : number;

			// A following identifier is a unit and is checked before '%': "10px" is a Dimension
			// and "10%" a Percentage, and the length covers both the number and the unit.
			if (this.WouldStartIdentifier(0))
			{
				string unit = this.ConsumeName();
				return new Token(TokenType.Dimension, start, _position - start, value, unit);
			}

			if (this.Peek(0) == '%')
			{
				_position++;
				return this.Create(TokenType.Percentage, start, value);
			}

			return this.Create(TokenType.Number, start, value);
		}

		private void ConsumeDigits()
		{
			while (CSSUtilities.IsDigit(this.Peek(0)))
				_position++;
		}

		private Token ConsumeString(char quote, int start)
		{
			StringBuilder value = new StringBuilder();
			while (_position < _text.Length)
			{
				char c = _text[_position++];
				// The closing quote is consumed and ends the string. If the text ends first, the
				// token is still a String.
				if (c == quote)
					break;

				if (c == '\n' || c == '\r' || c == '\f')
				{
					// An unescaped newline ends the string as a bad string; the newline is not part of it.
					_position--;
					return this.Create(TokenType.BadString, start);
				}

				if (c == '\\')
				{
					// A backslash at the very end of the text is dropped.
					if (_position >= _text.Length)
						continue;

					// An escaped newline (CR LF counted as one) continues the string and adds
					// nothing to the value.
					if (this.Peek(0) == '\r' && this.Peek(1) == '\n')
						_position += 2;
					else if (this.Peek(0) == '\n' || this.Peek(0) == '\r' || this.Peek(0) == '\f')
						_position++;
					else
						value.Append(this.ConsumeEscape());

					continue;
				}

				value.Append(c);
			}

			return this.Create(TokenType.String, start, value.ToString());
		}

		private Token ConsumeUnicodeRange(int start)
		{
			int digitsStart = _position;
			// Hex digits and '?' wildcards together are capped at six. "U+4??" gives the digits
			// "4" and two wildcards.
			while (_position - digitsStart < 6 && IsHexDigit(this.Peek(0)))
				_position++;

			string digits = _text.Substring(digitsStart, _position - digitsStart);
			while (_position - digitsStart < 6 && this.Peek(0) == '?')
				_position++;

			int wildcards = _position - digitsStart - digits.Length;
			int lower, upper;
			if (wildcards > 0)
			{
				// Each '?' stands for any hex digit. For "4??", lower is 0x4 << 8 = 0x400 and
				// upper is 0x400 | 0xFF = 0x4FF; with wildcards only, lower is 0.
				lower = digits.Length == 0 ? 0 : Int32.Parse(digits, NumberStyles.HexNumber) << (4 * wildcards);
				upper = lower | ((1 << (4 * wildcards)) - 1);
			}
			else
			{
				// ConsumeToken saw a hex digit or '?' after the '+', so without wildcards there
				// are digits here. A '-' followed by hex digits sets the end, so "U+0-7F" gives 0
				// and 0x7F.
				lower = upper = Int32.Parse(digits, NumberStyles.HexNumber);
				if (this.Peek(0) == '-' && IsHexDigit(this.Peek(1)))
				{
					_position++;
					int endStart = _position;
					while (_position - endStart < 6 && IsHexDigit(this.Peek(0)))
						_position++;
					upper = Int32.Parse(_text.Substring(endStart, _position - endStart), NumberStyles.HexNumber);
				}
			}

			// The upper bound is passed in the argument that a Dimension token uses for its unit.
			return new Token(TokenType.UnicodeRange, start, _position - start, lower, upper);
		}

		// After "url(".
		private Token ConsumeUrl(int start)
		{
			// Whitespace after "url(" is skipped for both quoted and unquoted forms.
			while (IsWhitespace(this.Peek(0)))
				_position++;

			string url;
			char c = this.Peek(0);
			if (c == '"' || c == '\'')
			{
				_position++;
				// A quoted url reuses ConsumeString, and a newline inside it turns the whole url
				// into a BadUrl.
				Token stringToken = this.ConsumeString(c, _position - 1);
				if (stringToken.Type == TokenType.BadString)
					return this.ConsumeBadUrl(start);
				url = (string)stringToken.Value;
			}
			else
			{
				StringBuilder value = new StringBuilder();
				// An unquoted url runs until ')', whitespace or the end of the text. A quote, '('
				// or an invalid escape inside it makes it bad.
				while ((c = this.Peek(0)) != ')' && _position < _text.Length && !IsWhitespace(c))
				{
					if (c == '"' || c == '\'' || c == '(' || (c == '\\' && !this.IsValidEscape(0)))
						return this.ConsumeBadUrl(start);

					_position++;
					if (c == '\\')
						value.Append(this.ConsumeEscape());
					else
						value.Append(c);
				}
				url = value.ToString();
			}

			while (IsWhitespace(this.Peek(0)))
				_position++;

			// Only whitespace may come between the url and ')'; anything else makes it bad. A
			// missing ')' at the end of the text still gives a Url.
			if (this.Peek(0) == ')')
				_position++;
			else if (_position < _text.Length)
				return this.ConsumeBadUrl(start);

			return this.Create(TokenType.Url, start, url);
		}

		// Consumes what is left of a bad url up to its ')', skipping escapes.
		private Token ConsumeBadUrl(int start)
		{
			while (_position < _text.Length && _text[_position] != ')')
				_position += this.IsValidEscape(0) ? 2 : 1;

			if (_position < _text.Length)
				_position++;

			return this.Create(TokenType.BadUrl, start);
		}

		#endregion // Consume

		#region Checks

		private static bool IsHexDigit(char c)
		{
			return CSSUtilities.IsDigit(c) || ('a' <= c && c <= 'f') || ('A' <= c && c <= 'F');
		}

		private static bool IsNameChar(char c)
		{
			return IsNameStartChar(c) || CSSUtilities.IsDigit(c) || c == '-';
		}

		private static bool IsNameStartChar(char c)
		{
			// Every character from 0x80 up counts as a name start.
			return ('a' <= c && c <= 'z') || ('A' <= c && c <= 'Z') || c == '_' || c >= 0x80;
		}

		private static bool IsWhitespace(char c)
		{
			return c == ' ' || c == '\t' || c == '\n' || c == '\r' || c == '\f';
		}

		// Whether the character at the offset from the position and the next one are a valid escape.
		private bool IsValidEscape(int offset)
		{
			// The length test is needed because Peek returns '\0' beyond the end, which passes the
			// newline tests. A backslash as the last character is therefore not an escape.
			return this.Peek(offset) == '\\' && this.Peek(offset + 1) != '\n' && this.Peek(offset + 1) != '\r' &&
				this.Peek(offset + 1) != '\f' && _position + offset + 1 < _text.Length;
		}

		private bool WouldStartIdentifier(int offset)
		{
			char c = this.Peek(offset);
			// A '-' starts an identifier when a name start, another '-' or an escape follows it.
			// So "-a" and "--x" start one, while "-1" does not.
			if (c == '-')
				return IsNameStartChar(this.Peek(offset + 1)) || this.Peek(offset + 1) == '-' || this.IsValidEscape(offset + 1);

			return IsNameStartChar(c) || this.IsValidEscape(offset);
		}

		private bool WouldStartNumber(int offset)
		{
			char c = this.Peek(offset);
			// Accepts "+1", "-.5", ".5" and "7"; a sign or dot alone does not start a number.
			if (c == '+' || c == '-')
			{
				c = this.Peek(offset + 1);
				return CSSUtilities.IsDigit(c) || (c == '.' && CSSUtilities.IsDigit(this.Peek(offset + 2)));
			}

			if (c == '.')
				return CSSUtilities.IsDigit(this.Peek(offset + 1));

			return CSSUtilities.IsDigit(c);
		}

		#endregion // Checks

		private Token Create(TokenType type, int start, object value = null)
		{
			// The length runs from start to the current position, so each helper must advance past
			// its token before calling Create.
			return new Token(type, start, _position - start, value);
		}

		private char Peek(int offset)
		{
			int index = _position + offset;
			// Outside the text, including before its start, the result is '\0', which no check
			// treats as a digit, name character or whitespace.
			return 0 <= index && index < _text.Length ? _text[index] : '\0';
		}
	}
}
