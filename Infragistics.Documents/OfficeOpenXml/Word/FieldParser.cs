/*
 * Turns the instruction text of a Word field, such as HYPERLINK "target" followed by switches,
 * into a Field object, or returns null when the text does not start a supported field. A
 * hand-written lexer keeps one token of lookahead. The constructor lexes the first token into
 * _currentToken, and each successful TryConsumeCurrentToken lexes the next token in a LexerState
 * chosen by the parser, so the parser decides whether the coming text holds keywords and
 * operators, a plain argument or switch, or the inside of a quoted string. Parse dispatches on the
 * leading token through TryParseFieldType, where only HYPERLINK, INCLUDEPICTURE and SHAPE build a
 * field. It then hands the switches to that field through TryParseSwitches. Lexer and parser share
 * the single _currentPosition cursor into _fieldText.
 */
using System;
using System.Text;
using Infragistics.Documents.Core;

namespace Infragistics.Documents.OfficeOpenXml.Word
{
	/// <summary>
	/// Each instance parses exactly one string. The constructor is private, and Parse is the only
	/// caller shown, so the cursor and the lookahead token never need resetting.
	/// </summary>
	internal sealed class FieldParser
	{
		#region Private Members

		#region _currentPosition

		/// <summary>
		/// Index in _fieldText of the next character to read. It moves forward, except where a
		/// look-ahead helper sets it back to a value it saved. It may equal _fieldText.Length, and
		/// at that point ReadNextChar returns '\0' without advancing.
		/// </summary>
		private int _currentPosition;

		#endregion //_currentPosition

		#region _currentToken

		/// <summary>
		/// The lookahead token that every TryParse method inspects. After the constructor's first
		/// read it is replaced only by TryConsumeCurrentToken. Its Type becomes Null at the end of
		/// the text or at a character the lexer does not accept.
		/// </summary>
		private Token _currentToken;

		#endregion //_currentToken

		#region _fieldText

		/// <summary>
		/// Never modified. Token texts are substrings of it, except the unescaped contents of a
		/// quoted string. A null string makes the constructor throw a NullReferenceException as
		/// soon as it lexes the first token.
		/// </summary>
		private readonly string _fieldText;

		#endregion //_fieldText

		#endregion //Private Members

		#region Constructor

		private FieldParser(string fieldText)
		{
			this._fieldText = fieldText;
			// Primes the lookahead in Default state so that TryParseFieldType can switch on the
			// leading keyword. Leading whitespace is skipped first.
			this._currentToken = this.GetNextToken(LexerState.Default);
		}

		#endregion //Constructor

		#region Private Method

		#region GetCurrentTextStartingAt

		private string GetCurrentTextStartingAt(int startPosition)
		{
			// Token text is everything the lexer advanced over since the branch recorded its
			// start. For example, a start of 0 and a cursor of 9 over HYPERLINK "x" give
			// "HYPERLINK".
			return this._fieldText.Substring(startPosition, this._currentPosition - startPosition);
		}

		#endregion //GetCurrentTextStartingAt

		#region GetNextToken

		private Token GetNextToken(LexerState currentState)
		{
			// Whitespace is skipped only in the Default and ArgumentOrSwitchExpectedNext states,
			// so spaces at the start of a quoted string stay part of its contents.
			this.MovePastInsignificantContent(currentState);

			switch (currentState)
			{
				case LexerState.Default:
					return this.GetNextTokenDefault();
				case LexerState.ArgumentOrSwitchExpectedNext:
					return this.GetNextTokenArgumentOrSwitchExpectedNext();
				case LexerState.IsInQuotedString:
					return this.GetNextTokenIsInQuotedString();
			}

			// Reached only for a LexerState value outside the three handled above.
			return new Token(TokenType.Null);
		}

		#endregion //GetNextToken

		#region GetNextTokenArgumentOrSwitchExpectedNext

		/// <summary>
		/// Lexes what follows a field keyword or a switch start. Unlike GetNextTokenDefault, it
		/// recognizes no keywords, numbers or operators, so an argument such as PAGE or = comes
		/// back as TextOrIdentifier rather than as a field or operator token.
		/// </summary>
		private Token GetNextTokenArgumentOrSwitchExpectedNext()
		{
			int tokenStartIndex = this._currentPosition;
			char firstChar = this.ReadNextChar();
			char secondChar;

			switch (firstChar)
			{
				// An opening quote. The parser then consumes it in IsInQuotedString state so that
				// the next token is the string's contents.
				case '"':
					return new Token(TokenType.DoubleQuote, this.GetCurrentTextStartingAt(tokenStartIndex));
				// A backslash starts a switch. \#, \* and \@ are the three formatting kinds, with
				// two-character token text. Any other non-whitespace character begins a
				// field-specific switch whose text runs until whitespace, a character IsCharacter
				// rejects, or the end of the text. For example, \l gives "\l".
				case '\\':
					secondChar = this.ReadNextChar();
					switch (secondChar)
					{
						case '#':
							return new Token(TokenType.NumericFormattingSwitchStart, this.GetCurrentTextStartingAt(tokenStartIndex));
						case '*':
							return new Token(TokenType.GeneralFormattingSwitchStart, this.GetCurrentTextStartingAt(tokenStartIndex));
						case '@':
							return new Token(TokenType.DateAndTimeFormattingSwitchStart, this.GetCurrentTextStartingAt(tokenStartIndex));
						default:
							if (!IsWhitespace(secondChar) && IsCharacter(secondChar))
							{
								while (this._currentPosition < this._fieldText.Length && !IsWhitespace(this._fieldText[this._currentPosition]) && IsCharacter(this._fieldText[this._currentPosition]))
									this._currentPosition++;

								return new Token(TokenType.FieldSpecificSwitchStart, this.GetCurrentTextStartingAt(tokenStartIndex));
							}

							// A backslash followed by whitespace or by the end of the text is not
							// a switch, and it falls through to the generic run below.
							break;
					}
					break;
			}

			// Any other accepted start character begins a TextOrIdentifier run. The run extends
			// until whitespace, a character IsCharacter rejects, or the end of the text.
			if (!IsWhitespace(firstChar) && IsCharacter(firstChar))
			{
				while (this._currentPosition < this._fieldText.Length && !IsWhitespace(this._fieldText[this._currentPosition]) && IsCharacter(this._fieldText[this._currentPosition]))
					this._currentPosition++;

				return new Token(TokenType.TextOrIdentifier, this.GetCurrentTextStartingAt(tokenStartIndex));
			}

			// Whitespace was already skipped, so this case covers the '\0' that ReadNextChar
			// returns at the end of the text and any code unit that IsCharacter rejects.
			return new Token(TokenType.Null);
		}

		#endregion //GetNextTokenArgumentOrSwitchExpectedNext

		#region GetNextTokenDefault

		/// <summary>
		/// Lexes in Default state, which recognizes field and switch keywords, function names,
		/// operators, numbers, quotes and switches. Keywords are matched as a hand-built prefix
		/// tree: each nested switch reads one more character, and MovePastText or
		/// MovePastRemainingText check the rest of the word. Matching is case-sensitive, so a
		/// lower-case hyperlink is not a keyword and becomes a TextOrIdentifier.
		/// </summary>
		private Token GetNextTokenDefault()
		{
			int tokenStartIndex = this._currentPosition;
			char firstChar = ReadNextChar();
			char secondChar;

			switch (firstChar)
			{
				// The character read here is the one directly after the leading A.
				case 'A':
					var thirdChar = this.ReadNextChar();
					switch (thirdChar)
					{
						case 'B':
							// Function names keep their opening parenthesis. With allowTextAfter
							// true, letters may follow at once, so ABS(x) lexes as "ABS(" followed
							// by the rest.
							if (this.MovePastRemainingText("S(", true))
								return new Token(TokenType.ABSFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'D':
							char fourthChar = this.ReadNextChar();
							switch (fourthChar)
							{
								case 'D':
									// With allowTextAfter false the keyword must not be followed
									// by a letter. ADDRESSBLOCK1 still matches, because a digit is
									// not a letter, while ADDRESSBLOCKS does not match and ends up
									// as a TextOrIdentifier run.
									if (this.MovePastRemainingText("RESSBLOCK", false))
										return new Token(TokenType.ADDRESSBLOCK, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
								case 'V':
									if (this.MovePastRemainingText("ANCE", false))
										return new Token(TokenType.ADVANCE, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
						case 'N':
							if (this.MovePastRemainingText("D(", true))
								return new Token(TokenType.ANDFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'S':
							if (this.MovePastRemainingText("K", false))
								return new Token(TokenType.ASK, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'U':
							// After AU only T continues. The next letter then separates AUTHOR
							// from the AUTO prefix shared by AUTOTEXT and AUTOTEXTLIST.
							var fourthChar2 = this.ReadNextChar();
							if (fourthChar2 == 'T')
							{
								char fifthChar = this.ReadNextChar();
								switch (fifthChar)
								{
									case 'H':
										if (this.MovePastRemainingText("OR", false))
											return new Token(TokenType.AUTHOR, this.GetCurrentTextStartingAt(tokenStartIndex));
										break;
									case 'O':
										// The longer keyword is tried first. AUTOTEXTLIST is
										// checked, and then the empty remaining text accepts plain
										// AUTOTEXT only when no letter follows.
										if (this.MovePastText("TEXT"))
										{
											if (this.MovePastRemainingText("LIST", false))
												return new Token(TokenType.AUTOTEXTLIST, this.GetCurrentTextStartingAt(tokenStartIndex));
											if (this.MovePastRemainingText("", false))
												return new Token(TokenType.AUTOTEXT, this.GetCurrentTextStartingAt(tokenStartIndex));
										}
										break;
								}
							}
							break;
						case 'V':
							if (this.MovePastRemainingText("ERAGE(", true))
								return new Token(TokenType.AVERAGEFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
					}
					break;
				case 'B':
					var secondBChar = this.ReadNextChar();
					switch (secondBChar)
					{
						case 'I':
							if (this.MovePastRemainingText("BLIOGRAPHY", false))
								return new Token(TokenType.BIBLIOGRAPHY, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'Y':
							if (this.MovePastRemainingText("TES", false))
								return new Token(TokenType.BYTES, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
					}
					break;
				case 'C':
					char thirdCChar = this.ReadNextChar();
					switch (thirdCChar)
					{
						case 'A':
							if (this.MovePastRemainingText("TEGORY", false))
								return new Token(TokenType.CATEGORY, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'H':
							if (this.MovePastText("ARACTERS"))
							{
								if (this.MovePastRemainingText("WITHSPACES", false))
									return new Token(TokenType.CHARACTERSWITHSPACES, this.GetCurrentTextStartingAt(tokenStartIndex));

								if (this.MovePastRemainingText("", false))
									return new Token(TokenType.CHARACTERS, this.GetCurrentTextStartingAt(tokenStartIndex));
							}
							break;
						case 'I':
							if (this.MovePastRemainingText("TATION", false))
								return new Token(TokenType.CITATION, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'O':
							char fourthChar = this.ReadNextChar();
							switch (fourthChar)
							{
								case 'M':
									char fifthChar = this.ReadNextChar();
									switch (fifthChar)
									{
										case 'M':
											if (this.MovePastRemainingText("ENTS", false))
												return new Token(TokenType.COMMENTS, this.GetCurrentTextStartingAt(tokenStartIndex));
											break;
										case 'P':
											// COMPANY and COMPARE share COMPA, which is matched
											// once. A failed NY attempt puts the cursor back after
											// COMPA before RE is tried, so COMPARE still matches.
											if (this.MovePastText("A"))
											{
												if (this.MovePastRemainingText("NY", false))
													return new Token(TokenType.COMPANY, this.GetCurrentTextStartingAt(tokenStartIndex));
												if (this.MovePastRemainingText("RE", false))
													return new Token(TokenType.COMPARE, this.GetCurrentTextStartingAt(tokenStartIndex));
											}
											break;
									}
									break;
								case 'U':
									if (this.MovePastRemainingText("NT(", true))
										return new Token(TokenType.COUNTFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
						case 'R':
							if (this.MovePastText("EATE"))
							{
								if (this.MovePastRemainingText("DATE", false))
									return new Token(TokenType.CREATEDATE, this.GetCurrentTextStartingAt(tokenStartIndex));

								if (this.MovePastRemainingText("TIME", false))
									return new Token(TokenType.CREATETIME, this.GetCurrentTextStartingAt(tokenStartIndex));
							}
							break;
					}
					break;
				case 'D':
					char secondDChar = this.ReadNextChar();
					switch (secondDChar)
					{
						case 'A':
							if (this.MovePastText("T"))
							{
								if (this.MovePastRemainingText("ABASE", false))
									return new Token(TokenType.DATABASE, this.GetCurrentTextStartingAt(tokenStartIndex));
								if (this.MovePastRemainingText("E", false))
									return new Token(TokenType.DATE, this.GetCurrentTextStartingAt(tokenStartIndex));
							}
							break;
						case 'E':
							if (this.MovePastRemainingText("FINED(", true))
								return new Token(TokenType.DEFINEDFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'O':
							if (this.MovePastText("C"))
							{
								if (this.MovePastRemainingText("PROPERTY", false))
									return new Token(TokenType.DOCPROPERTY, this.GetCurrentTextStartingAt(tokenStartIndex));
								if (this.MovePastRemainingText("VARIABLE", false))
									return new Token(TokenType.DOCVARIABLE, this.GetCurrentTextStartingAt(tokenStartIndex));
							}
							break;
					}
					break;
				case 'E':
					if (this.MovePastRemainingText("DITTIME", false))
						return new Token(TokenType.EDITTIME, this.GetCurrentTextStartingAt(tokenStartIndex));
					break;
				case 'F':
					char secondFChar = this.ReadNextChar();
					switch (secondFChar)
					{
						case 'A':
							if (this.MovePastRemainingText("LSE", false))
								return new Token(TokenType.FALSE, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'I':
							// After FIL, an E leads to FILENAME or FILESIZE. Without the E,
							// MovePastText has restored the cursor to just after FIL, and LIN is
							// tried to match FILLIN.
							if (this.MovePastText("L"))
							{
								if (this.MovePastText("E"))
								{
									if (this.MovePastRemainingText("NAME", false))
										return new Token(TokenType.FILENAME, this.GetCurrentTextStartingAt(tokenStartIndex));
									if (this.MovePastRemainingText("SIZE", false))
										return new Token(TokenType.FILESIZE, this.GetCurrentTextStartingAt(tokenStartIndex));
								}
								else if (this.MovePastRemainingText("LIN", false))
									return new Token(TokenType.FILLIN, this.GetCurrentTextStartingAt(tokenStartIndex));
							}
							break;
						case 'O':
							if (this.MovePastText("RM"))
							{
								if (this.MovePastRemainingText("CHECKBOX", false))
									return new Token(TokenType.FORMCHECKBOX, this.GetCurrentTextStartingAt(tokenStartIndex));
								if (this.MovePastRemainingText("DROPDOWN", false))
									return new Token(TokenType.FORMDROPDOWN, this.GetCurrentTextStartingAt(tokenStartIndex));
								if (this.MovePastRemainingText("TEXT", false))
									return new Token(TokenType.FORMTEXT, this.GetCurrentTextStartingAt(tokenStartIndex));
							}
							break;
					}
					break;
				case 'G':
					char secondGChar = this.ReadNextChar();
					switch (secondGChar)
					{
						case 'O':
							if (this.MovePastRemainingText("TOBUTTON", false))
								return new Token(TokenType.GOTOBUTTON, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'R':
							if (this.MovePastRemainingText("EETINGLINE", false))
								return new Token(TokenType.GREETINGLINE, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
					}
					break;
				case 'H':
					// HYPERLINKBASE is tried before HYPERLINK. For HYPERLINK "target", the BASE
					// attempt fails at the space and restores the cursor. The empty attempt then
					// succeeds because a space is not a letter.
					if (this.MovePastText("YPERLINK"))
					{
						if (this.MovePastRemainingText("BASE", false))
							return new Token(TokenType.HYPERLINKBASE, this.GetCurrentTextStartingAt(tokenStartIndex));
						if (this.MovePastRemainingText("", false))
							return new Token(TokenType.HYPERLINK, this.GetCurrentTextStartingAt(tokenStartIndex));
					}
					break;
				case 'I':
					char secondIChar = this.ReadNextChar();
					switch (secondIChar)
					{
						case 'F':
							// With an empty remaining text, only the following character is
							// checked. IF followed by a space or a quote matches, while IFX falls
							// through to the generic run and becomes a TextOrIdentifier.
							if (this.MovePastRemainingText("", false))
								return new Token(TokenType.IF, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'N':
							char thirdIChar = this.ReadNextChar();
							switch (thirdIChar)
							{
								case 'C':
									if (this.MovePastText("LUDE"))
									{
										if (this.MovePastRemainingText("PICTURE", false))
											return new Token(TokenType.INCLUDEPICTURE, this.GetCurrentTextStartingAt(tokenStartIndex));
										if (this.MovePastRemainingText("TEXT", false))
											return new Token(TokenType.INCLUDETEXT, this.GetCurrentTextStartingAt(tokenStartIndex));
									}
									break;
								case 'D':
									if (this.MovePastRemainingText("EX", false))
										return new Token(TokenType.INDEX, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
								case 'T':
									if (this.MovePastRemainingText("(", true))
										return new Token(TokenType.INTFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
					}
					break;
				case 'K':
					if (this.MovePastRemainingText("EYWORDS", false))
						return new Token(TokenType.KEYWORDS, this.GetCurrentTextStartingAt(tokenStartIndex));
					break;
				case 'L':
					char secondLChar = this.ReadNextChar();
					switch (secondLChar)
					{
						case 'A':
							// LASTSAVEDBY and LASTSAVEDTIME share LASTSAVED. When SAVED is absent,
							// the cursor is back after LAST and PRINTED is tried for LASTPRINTED.
							if (this.MovePastText("ST"))
							{
								if (this.MovePastText("SAVED"))
								{
									if (this.MovePastRemainingText("BY", false))
										return new Token(TokenType.LASTSAVEDBY, this.GetCurrentTextStartingAt(tokenStartIndex));
									if (this.MovePastRemainingText("TIME", false))
										return new Token(TokenType.LASTSAVEDTIME, this.GetCurrentTextStartingAt(tokenStartIndex));
								}
								else if (this.MovePastRemainingText("PRINTED", false))
									return new Token(TokenType.LASTPRINTED, this.GetCurrentTextStartingAt(tokenStartIndex));
							}
							break;
						case 'I':
							char thirdLChar = this.ReadNextChar();
							switch (thirdLChar)
							{
								case 'N':
									char fourthLChar = this.ReadNextChar();
									switch (fourthLChar)
									{
										case 'E':
											if (this.MovePastRemainingText("S", false))
												return new Token(TokenType.LINES, this.GetCurrentTextStartingAt(tokenStartIndex));
											break;
										case 'K':
											if (this.MovePastRemainingText("", false))
												return new Token(TokenType.LINK, this.GetCurrentTextStartingAt(tokenStartIndex));
											break;
									}
									break;
								case 'S':
									if (this.MovePastRemainingText("TNUM", false))
										return new Token(TokenType.LISTNUM, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
					}
					break;
				case 'M':
					char secondMChar = this.ReadNextChar();
					switch (secondMChar)
					{
						case 'A':
							char thirdMChar = this.ReadNextChar();
							switch (thirdMChar)
							{
								case 'C':
									if (this.MovePastRemainingText("ROBUTTON", false))
										return new Token(TokenType.MACROBUTTON, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
								case 'N':
									if (this.MovePastRemainingText("AGER", false))
										return new Token(TokenType.MANAGER, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
								case 'X':
									if (this.MovePastRemainingText("(", true))
										return new Token(TokenType.MAXFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
						case 'E':
							if (this.MovePastText("RGE"))
							{
								if (this.MovePastRemainingText("FIELD", false))
									return new Token(TokenType.MERGEFIELD, this.GetCurrentTextStartingAt(tokenStartIndex));
								if (this.MovePastRemainingText("REC", false))
									return new Token(TokenType.MERGEREC, this.GetCurrentTextStartingAt(tokenStartIndex));
								if (this.MovePastRemainingText("SEQ", false))
									return new Token(TokenType.MERGESEQ, this.GetCurrentTextStartingAt(tokenStartIndex));
							}
							break;
						case 'I':
							if (this.MovePastRemainingText("N(", true))
								return new Token(TokenType.MINFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'O':
							if (this.MovePastRemainingText("D(", true))
								return new Token(TokenType.MODFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
					}
					break;
				case 'N':
					char secondNChar = this.ReadNextChar();
					switch (secondNChar)
					{
						case 'A':
							if (this.MovePastRemainingText("MEOFAPPLICATION", false))
								return new Token(TokenType.NAMEOFAPPLICATION, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'E':
							if (this.MovePastText("XT"))
							{
								if (this.MovePastRemainingText("IF", false))
									return new Token(TokenType.NEXTIF, this.GetCurrentTextStartingAt(tokenStartIndex));
								if (this.MovePastRemainingText("", false))
									return new Token(TokenType.NEXT, this.GetCurrentTextStartingAt(tokenStartIndex));
							}
							break;
						case 'O':
							if (this.MovePastText("T"))
							{
								if (this.MovePastRemainingText("EREF", false))
									return new Token(TokenType.NOTEREF, this.GetCurrentTextStartingAt(tokenStartIndex));
								// NOTEREF is tried before the NOT( function. On input NOT( the
								// first compared character already differs, so the cursor returns
								// to just after NOT for the function attempt.
								if (this.MovePastRemainingText("(", true))
									return new Token(TokenType.NOTFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
							}
							break;
						case 'U':
							if (this.MovePastText("M"))
							{
								if (this.MovePastRemainingText("CHARS", false))
									return new Token(TokenType.NUMCHARS, this.GetCurrentTextStartingAt(tokenStartIndex));
								if (this.MovePastRemainingText("PAGES", false))
									return new Token(TokenType.NUMPAGES, this.GetCurrentTextStartingAt(tokenStartIndex));
								if (this.MovePastRemainingText("WORDS", false))
									return new Token(TokenType.NUMWORDS, this.GetCurrentTextStartingAt(tokenStartIndex));
							}
							break;
					}
					break;
				case 'O':
					char secondOChar = this.ReadNextChar();
					switch (secondOChar)
					{
						case 'D':
							if (this.MovePastRemainingText("MADOCID", false))
								return new Token(TokenType.ODMADOCID, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'R':
							if (this.MovePastRemainingText("(", true))
								return new Token(TokenType.ORFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
					}
					break;
				case 'P':
					char secondPChar = this.ReadNextChar();
					switch (secondPChar)
					{
						case 'A':
							char thirdPChar = this.ReadNextChar();
							switch (thirdPChar)
							{
								case 'G':
									// After PAGE, the three endings are tried longest first:
									// PAGEREF, then PAGES, then bare PAGE.
									if (this.MovePastText("E"))
									{
										if (this.MovePastRemainingText("REF", false))
											return new Token(TokenType.PAGEREF, this.GetCurrentTextStartingAt(tokenStartIndex));
										if (this.MovePastRemainingText("S", false))
											return new Token(TokenType.PAGES, this.GetCurrentTextStartingAt(tokenStartIndex));
										if (this.MovePastRemainingText("", false))
											return new Token(TokenType.PAGE, this.GetCurrentTextStartingAt(tokenStartIndex));
									}
									break;
								case 'R':
									if (this.MovePastRemainingText("AGRAPHS", false))
										return new Token(TokenType.PARAGRAPHS, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
						case 'R':
							char thirdPChar2 = this.ReadNextChar();
							switch (thirdPChar2)
							{
								case 'I':
									char fourthPChar = this.ReadNextChar();
									switch (fourthPChar)
									{
										case 'N':
											if (this.MovePastText("E"))
											{
												if (this.MovePastRemainingText("DATE", false))
													return new Token(TokenType.PRINTDATE, this.GetCurrentTextStartingAt(tokenStartIndex));
												if (this.MovePastRemainingText("", false))
													return new Token(TokenType.PRINT, this.GetCurrentTextStartingAt(tokenStartIndex));
											}
											break;
										case 'V':
											if (this.MovePastRemainingText("ATE", false))
												return new Token(TokenType.PRIVATE, this.GetCurrentTextStartingAt(tokenStartIndex));
											break;
									}
									break;
								case 'O':
									if (this.MovePastRemainingText("DUCT(", true))
										return new Token(TokenType.PRODUCTFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
					}
					break;
				case 'Q':
					if (this.MovePastRemainingText("UOTE", false))
						return new Token(TokenType.QUOTE, this.GetCurrentTextStartingAt(tokenStartIndex));
					break;
				case 'R':
					char secondRChar = this.ReadNextChar();
					switch (secondRChar)
					{
						case 'D':
							if (this.MovePastRemainingText("", false))
								return new Token(TokenType.RD, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'E':
							char thirdRChar = this.ReadNextChar();
							switch (thirdRChar)
							{
								case 'F':
									if (this.MovePastRemainingText("", false))
										return new Token(TokenType.REF, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
								case 'V':
									// After REV, ISIONNUMBER is tried first. A mismatch restores
									// the cursor to just after REV, so REVNUM can still match.
									if (this.MovePastRemainingText("ISIONNUMBER", false))
										return new Token(TokenType.REVISIONNUMBER, this.GetCurrentTextStartingAt(tokenStartIndex));
									if (this.MovePastRemainingText("NUM", false))
										return new Token(TokenType.REVNUM, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
						case 'O':
							if (this.MovePastRemainingText("UND(", true))
								return new Token(TokenType.ROUNDFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
					}
					break;

				case 'S':
					char secondSChar = this.ReadNextChar();
					switch (secondSChar)
					{
						case 'A':
							if (this.MovePastRemainingText("VEDATE", false))
								return new Token(TokenType.SAVEDATE, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'E':
							char thirdSChar = this.ReadNextChar();
							switch (thirdSChar)
							{
								case 'C':
									char fourthSChar = this.ReadNextChar();
									switch (fourthSChar)
									{
										case 'T':
											if (this.MovePastText("ION"))
											{
												if (this.MovePastRemainingText("PAGES", false))
													return new Token(TokenType.SECTIONPAGES, this.GetCurrentTextStartingAt(tokenStartIndex));
												if (this.MovePastRemainingText("", false))
													return new Token(TokenType.SECTION, this.GetCurrentTextStartingAt(tokenStartIndex));
											}
											break;
										case 'U':
											if (this.MovePastRemainingText("RITY", false))
												return new Token(TokenType.SECURITY, this.GetCurrentTextStartingAt(tokenStartIndex));
											break;
									}
									break;
								case 'Q':
									if (this.MovePastRemainingText("", false))
										return new Token(TokenType.SEQ, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
								case 'T':
									if (this.MovePastRemainingText("", false))
										return new Token(TokenType.SET, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
						case 'H':
							if (this.MovePastRemainingText("APE", false))
								return new Token(TokenType.SHAPE, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'I':
							if (this.MovePastRemainingText("GN(", true))
								return new Token(TokenType.SIGNFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'K':
							if (this.MovePastRemainingText("IPIF", false))
								return new Token(TokenType.SKIPIF, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'T':
							if (this.MovePastRemainingText("YLEREF", false))
								return new Token(TokenType.STYLEREF, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'U':
							char thirdSChar2 = this.ReadNextChar();
							switch (thirdSChar2)
							{
								case 'B':
									if (this.MovePastRemainingText("JECT", false))
										return new Token(TokenType.SUBJECT, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
								case 'M':
									if (this.MovePastRemainingText("(", true))
										return new Token(TokenType.SUMFunc, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
						case 'Y':
							if (this.MovePastRemainingText("MBOL", false))
								return new Token(TokenType.SYMBOL, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
					}
					break;
				case 'T':
					char secondTChar = this.ReadNextChar();
					switch (secondTChar)
					{
						case 'A':
							if (this.MovePastRemainingText("", false))
								return new Token(TokenType.TA, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'C':
							if (this.MovePastRemainingText("", false))
								return new Token(TokenType.TC, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'E':
							if (this.MovePastRemainingText("MPLATE", false))
								return new Token(TokenType.TEMPLATE, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
						case 'I':
							char thirdTChar = this.ReadNextChar();
							switch (thirdTChar)
							{
								case 'M':
									if (this.MovePastRemainingText("E", false))
										return new Token(TokenType.TIME, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
								case 'T':
									if (this.MovePastRemainingText("LE", false))
										return new Token(TokenType.TITLE, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
						case 'O':
							char thirdTChar2 = this.ReadNextChar();
							switch (thirdTChar2)
							{
								case 'A':
									if (this.MovePastRemainingText("", false))
										return new Token(TokenType.TOA, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
								case 'C':
									if (this.MovePastRemainingText("", false))
										return new Token(TokenType.TOC, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
								case 'T':
									if (this.MovePastRemainingText("ALEDITINGTIME", false))
										return new Token(TokenType.TOTALEDITINGTIME, this.GetCurrentTextStartingAt(tokenStartIndex));
									break;
							}
							break;
						case 'R':
							if (this.MovePastRemainingText("UE", false))
								return new Token(TokenType.TRUE, this.GetCurrentTextStartingAt(tokenStartIndex));
							break;
					}
					break;
				case 'U':
					if (this.MovePastText("SER"))
					{
						if (this.MovePastRemainingText("ADDRESS", false))
							return new Token(TokenType.USERADDRESS, this.GetCurrentTextStartingAt(tokenStartIndex));
						if (this.MovePastRemainingText("INITIALS", false))
							return new Token(TokenType.USERINITIALS, this.GetCurrentTextStartingAt(tokenStartIndex));
						if (this.MovePastRemainingText("NAME", false))
							return new Token(TokenType.USERNAME, this.GetCurrentTextStartingAt(tokenStartIndex));
					}
					break;
				case 'W':
					if (this.MovePastRemainingText("ORDS", false))
						return new Token(TokenType.WORDS, this.GetCurrentTextStartingAt(tokenStartIndex));
					break;
				case 'X':
					if (this.MovePastRemainingText("E", false))
						return new Token(TokenType.XE, this.GetCurrentTextStartingAt(tokenStartIndex));
					break;
				// Single punctuation characters become tokens of their own. = is also the leading
				// token of a formula field, and TryParseFieldType dispatches on it.
				case '=':
					return new Token(TokenType.EqualsSign, this.GetCurrentTextStartingAt(tokenStartIndex));
				case ':':
					return new Token(TokenType.Colon, this.GetCurrentTextStartingAt(tokenStartIndex));
				case ',':
					return new Token(TokenType.Comma, this.GetCurrentTextStartingAt(tokenStartIndex));
				// Looks one character ahead for <> or <=. On any other character the cursor is put
				// back, so that character starts the next token. At the end of the text the '\0'
				// read did not advance anything.
				case '<':
					int curPos = this._currentPosition;
					switch (this.ReadNextChar())
					{
						case '>':
							return new Token(TokenType.NotEquals, this.GetCurrentTextStartingAt(tokenStartIndex));
						case '=':
							return new Token(TokenType.LessThanOrEqual, this.GetCurrentTextStartingAt(tokenStartIndex));
						default:
							this._currentPosition = curPos;
							return new Token(TokenType.LessThan, this.GetCurrentTextStartingAt(tokenStartIndex));
					}
				case '>':
					// Same one-character look-ahead as for <, here only for >=.
					int currPos2 = this._currentPosition;
					char secondGreaterThanChar = this.ReadNextChar();
					if (secondGreaterThanChar == '=')
						return new Token(TokenType.GreaterThanOrEqual, this.GetCurrentTextStartingAt(tokenStartIndex));

					this._currentPosition = currPos2;
					return new Token(TokenType.GreaterThan, this.GetCurrentTextStartingAt(tokenStartIndex));
				case '"':
					return new Token(TokenType.DoubleQuote, this.GetCurrentTextStartingAt(tokenStartIndex));
				case '(':
					return new Token(TokenType.OpenParen, this.GetCurrentTextStartingAt(tokenStartIndex));
				case ')':
					return new Token(TokenType.CloseParen, this.GetCurrentTextStartingAt(tokenStartIndex));
				// Switches are lexed the same way as in GetNextTokenArgumentOrSwitchExpectedNext.
				// That matters because, after a field argument, the lexer is back in Default state
				// when the next switch is read.
				case '\\':
					secondChar = this.ReadNextChar();
					switch (secondChar)
					{
						case '#':
							return new Token(TokenType.NumericFormattingSwitchStart, this.GetCurrentTextStartingAt(tokenStartIndex));
						case '*':
							return new Token(TokenType.GeneralFormattingSwitchStart, this.GetCurrentTextStartingAt(tokenStartIndex));
						case '@':
							return new Token(TokenType.DateAndTimeFormattingSwitchStart, this.GetCurrentTextStartingAt(tokenStartIndex));
						default:
							if (!IsWhitespace(secondChar) && IsCharacter(secondChar))
							{
								while (this._currentPosition < this._fieldText.Length && !IsWhitespace(this._fieldText[this._currentPosition]) && IsCharacter(this._fieldText[this._currentPosition]))
									this._currentPosition++;

								return new Token(TokenType.FieldSpecificSwitchStart, this.GetCurrentTextStartingAt(tokenStartIndex));
							}

							break;
					}
					break;

				case '-':
					return new Token(TokenType.Minus, this.GetCurrentTextStartingAt(tokenStartIndex));
				case '^':
					return new Token(TokenType.Caret, this.GetCurrentTextStartingAt(tokenStartIndex));
				case '*':
					return new Token(TokenType.Asterisk, this.GetCurrentTextStartingAt(tokenStartIndex));
				case '/':
					return new Token(TokenType.Slash, this.GetCurrentTextStartingAt(tokenStartIndex));
				case '%':
					return new Token(TokenType.Percent, this.GetCurrentTextStartingAt(tokenStartIndex));
				case '+':
					return new Token(TokenType.Plus, this.GetCurrentTextStartingAt(tokenStartIndex));
				case ';':
					return new Token(TokenType.Semicolon, this.GetCurrentTextStartingAt(tokenStartIndex));
				// A period followed by digits, as in .5, forms a Number. A lone period forms a
				// Period token.
				case '.':
					if (this.MovePastDecimalDigits())
						return new Token(TokenType.Number, this.GetCurrentTextStartingAt(tokenStartIndex));
					return new Token(TokenType.Period, this.GetCurrentTextStartingAt(tokenStartIndex));
				// A digit with a following period takes in the digits after the period as one
				// Number token. For example, 12.5 gives "12.5" and 3. gives "3.".
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
					int beforeDecimalIndex = this._currentPosition;
					this.MovePastDecimalDigits();

					if (this.ReadNextChar() == '.')
						this.MovePastDecimalDigits();
					else
						this._currentPosition = beforeDecimalIndex;

					return new Token(TokenType.Number, this.GetCurrentTextStartingAt(tokenStartIndex));
			}


			// Text the keyword tree did not claim becomes a TextOrIdentifier run from the same
			// start index. Any letters already read during the keyword attempt are included, so
			// NAMES gives "NAMES" after the NAMEOFAPPLICATION attempt fails.
			if (!IsWhitespace(firstChar) && IsCharacter(firstChar))
			{
				while (this._currentPosition < this._fieldText.Length && !IsWhitespace(this._fieldText[this._currentPosition]) && IsCharacter(this._fieldText[this._currentPosition]))
					this._currentPosition++;

				return new Token(TokenType.TextOrIdentifier, this.GetCurrentTextStartingAt(tokenStartIndex));
			}

			return new Token(TokenType.Null);
		}

		#endregion //GetNextTokenDefault

		#region GetNextTokenIsInQuotedString

		/// <summary>
		/// Reads inside a quoted string. At a quote it consumes the quote and returns a DoubleQuote
		/// token. Otherwise it collects characters up to, but not including, the next quote. A
		/// backslash makes the following character literal, so \" and \\ add a quote or a
		/// backslash, and a backslash as the very last character is dropped. Reaching the end
		/// without a quote returns what was collected, which is an empty string when the cursor was
		/// already at the end.
		/// </summary>
		private Token GetNextTokenIsInQuotedString()
		{
			if (this._currentPosition < this._fieldText.Length && this._fieldText[this._currentPosition] == '"')
			{
				this._currentPosition++;
				// Covers both the closing quote and the second quote of an empty "" pair. In the
				// empty case, the parser finds a DoubleQuote where it expects contents and fails.
				return new Token(TokenType.DoubleQuote, "\"");
			}

			StringBuilder sb = new StringBuilder();
			for (; this._currentPosition < this._fieldText.Length; this._currentPosition++)
			{
				char c = this._fieldText[this._currentPosition];

				switch (c)
				{
					// The quote is left unread, so the next lex in IsInQuotedString state returns
					// it as the closing DoubleQuote.
					case '"':
						return new Token(TokenType.TextOrIdentifier, sb.ToString());
					case '\\':
						// The cursor is moved onto the escaped character here, and the loop
						// increment then steps past it, so an escaped quote never ends the string.
						if (this._currentPosition + 1 < this._fieldText.Length)
						{
							this._currentPosition++;
							sb.Append(this._fieldText[this._currentPosition]);
						}

						continue;
				}

				sb.Append(c);
			}

			return new Token(TokenType.TextOrIdentifier, sb.ToString());
		}

		#endregion //GetNextTokenIsInQuotedString

		#region IsCharacter

		/// <summary>
		/// Accepts tab, line feed, carriage return, and every UTF-16 code unit from U+0020 to
		/// U+D7FF and from U+E000 to U+FFFD. Other control characters, surrogate halves, U+FFFE and
		/// U+FFFF are rejected. A rejected character ends an identifier run, and as the first
		/// character of a token it yields a Null token. The '\0' from ReadNextChar at the end is
		/// rejected too.
		/// </summary>
		private static bool IsCharacter(char c)
		{
			switch (c)
			{
				case '\x0009':
				case '\x000A':
				case '\x000D':
					return true;
			}

			if ('\x0020' <= c && c <= '\xD7FF')
				return true;

			if ('\xE000' <= c && c <= '\xFFFD')
				return true;

			return false;
		}

		#endregion //IsCharacter

		#region IsDecimalDigit

		/// <summary>
		/// Only the ASCII digits 0 to 9 count.
		/// </summary>
		private static bool IsDecimalDigit(char c)
		{
			switch (c)
			{
				case '0':
				case '1':
				case '2':
				case '3':
				case '4':
				case '5':
				case '6':
				case '7':
				case '8':
				case '9':
					return true;
			}
			return false;
		}

		#endregion //IsDecimalDigit

		#region IsInsignificant

		/// <summary>
		/// Whitespace is skipped in both states that read between words. Inside a quoted string
		/// nothing is skipped, so spaces survive in the argument.
		/// </summary>
		private static bool IsInsignificant(char c, LexerState currentState)
		{
			switch (currentState)
			{

				case LexerState.Default:
				case LexerState.ArgumentOrSwitchExpectedNext:
					return IsWhitespace(c);
			}

			return false;
		}

		#endregion //IsInsignificant

		#region IsWhitespace

		/// <summary>
		/// The four token separators are tab, line feed, carriage return and space. Other Unicode
		/// spaces, such as a no-break space, are ordinary characters and become part of a token.
		/// </summary>
		private static bool IsWhitespace(char c)
		{
			switch (c)
			{
				case '\x0009':
				case '\x000A':
				case '\x000D':
				case '\x0020':
					return true;
			}

			return false;
		}

		#endregion //IsWhitespace

		#region MovePastDecimalDigits

		/// <summary>
		/// Advances over a run of ASCII digits and reports whether at least one was consumed. The
		/// period case uses this result to tell a Number from a Period.
		/// </summary>
		private bool MovePastDecimalDigits()
		{
			bool movedPast = false;
			while (this._currentPosition < this._fieldText.Length && IsDecimalDigit(this._fieldText[this._currentPosition]))
			{
				movedPast = true;
				this._currentPosition++;
			}
			return movedPast;
		}

		#endregion //MovePastDecimalDigits

		#region MovePastInsignificantContent

		/// <summary>
		/// Stops at the first significant character or at the end of the text, so the cursor never
		/// passes _fieldText.Length.
		/// </summary>
		private void MovePastInsignificantContent(LexerState currentState)
		{
			while (this._currentPosition < this._fieldText.Length && IsInsignificant(this._fieldText[this._currentPosition], currentState))
			{
				this._currentPosition++;
			}
		}

		#endregion //MovePastInsignificantContent

		#region MovePastRemainingText

		/// <summary>
		/// Compares remainingText with the text at the cursor, one character at a time, advancing
		/// as it goes. A mismatch or the end of the text puts the cursor back and returns false.
		/// When allowTextAfter is false, a following letter (Char.IsLetter) also fails the match,
		/// which makes keywords whole words while digits and punctuation may still follow. An empty
		/// remainingText therefore only tests the next character: IF followed by a space succeeds.
		/// </summary>
		private bool MovePastRemainingText(string remainingText, bool allowTextAfter)
		{
			int oldPosition = this._currentPosition;

			for (int i = 0; i < remainingText.Length; i++)
			{
				if (this._fieldText.Length <= this._currentPosition || remainingText[i] != this._fieldText[this._currentPosition++])
				{
					this._currentPosition = oldPosition;
					return false;
				}
			}

			if (!allowTextAfter && this._currentPosition < this._fieldText.Length && Char.IsLetter(this._fieldText[this._currentPosition]))
				return false;

			return true;
		}

		#endregion //MovePastRemainingText

		#region MovePastText

		/// <summary>
		/// Same character comparison as MovePastRemainingText, without any check on what follows.
		/// It is used for shared keyword prefixes such as YPERLINK or LAST, after which the caller
		/// tries each possible ending.
		/// </summary>
		private bool MovePastText(string text)
		{
			int oldPosition = this._currentPosition;

			for (int i = 0; i < text.Length; i++)
			{
				if (this._fieldText.Length <= this._currentPosition || text[i] != this._fieldText[this._currentPosition++])
				{
					this._currentPosition = oldPosition;
					return false;
				}
			}

			return true;
		}

		#endregion //MovePastText

		#region ReadNextChar

		/// <summary>
		/// At the end of the text it returns '\0' without advancing. No lexer case matches '\0' and
		/// IsCharacter rejects it, so the end of input produces a Null token.
		/// </summary>
		private char ReadNextChar()
		{
			if (this._currentPosition < this._fieldText.Length)
			{
				return this._fieldText[this._currentPosition++];
			}
			else return '\0';
		}

		#endregion //ReadNextChar

		#endregion //Private Method

		#region Public Methods

		#region Parse

		/// <summary>
		/// Returns null when the leading token does not start a supported field type. Otherwise
		/// switches are applied in the order they appear, and a malformed switch only stops switch
		/// reading. Example: HYPERLINK "target" \l "bm" builds a HyperlinkField from target and
		/// then calls ApplyFieldSpecificSwitch with "l" and "bm".
		/// </summary>
		public static Field Parse(string fieldText)
		{
			FieldParser fieldParser = new FieldParser(fieldText);

			Field field;
			// TryParseFieldType consumes the keyword and the field's own argument. It leaves
			// _currentToken on whatever follows, which is where TryParseSwitches starts.
			if (!fieldParser.TryParseFieldType(out field))
				return null;

			// Its outcome is not checked. A field with no switches, or with unreadable switches,
			// is still returned.
			fieldParser.TryParseSwitches(field);

			return field;
		}

		#endregion //Parse

		#endregion //Public Methods

		#region Private Methods

		#region TryConsumeCurrentToken

		/// <summary>
		/// Consumes the lookahead only when it has the expected type, and lexes the next token in
		/// the state the caller names. This is how the parser tells the lexer what kind of text
		/// comes next. On a type mismatch neither the token nor the cursor changes.
		/// </summary>
		private bool TryConsumeCurrentToken(TokenType tokenType, LexerState nextTokenLexerState)
		{
			if (this._currentToken.Type != tokenType)
				return false;

			this._currentToken = this.GetNextToken(nextTokenLexerState);
			return true;
		}

		#endregion //TryConsumeCurrentToken

		#region TryParseDateAndTime

		/// <summary>
		/// Every date and time keyword ends here. The method calls Utilities.LogDebuggerError, sets
		/// field to null and returns false, so Parse returns null.
		/// </summary>
		private bool TryParseDateAndTime(out Field field)
		{
			Utilities.LogDebuggerError("This field type is not supported.");
			field = null;
			return false;
		}

		#endregion //TryParseDateAndTime

		#region TryParseDateAndTimeFormattingSwitch

		/// <summary>
		/// The category is set before the attempt, so switchType is DateAndTime even when the
		/// method returns false. The caller uses it only on true.
		/// </summary>
		private bool TryParseDateAndTimeFormattingSwitch(out FormattingCategory switchType, out string argument)
		{
			switchType = FormattingCategory.DateAndTime;
			return TryParseFormattingSwitchHelper(TokenType.DateAndTimeFormattingSwitchStart, out argument);
		}

		#endregion //TryParseDateAndTimeFormattingSwitch

		#region TryParseDocumentAutomation

		/// <summary>
		/// Document automation keywords, including IF and COMPARE, end here and make Parse return
		/// null.
		/// </summary>
		private bool TryParseDocumentAutomation(out Field field)
		{
			Utilities.LogDebuggerError("This field type is not supported.");
			field = null;
			return false;
		}

		#endregion //TryParseDocumentAutomation

		#region TryParseDocumentInformation

		/// <summary>
		/// Document information keywords end here and make Parse return null.
		/// </summary>
		private bool TryParseDocumentInformation(out Field field)
		{
			Utilities.LogDebuggerError("This field type is not supported.");
			field = null;
			return false;
		}

		#endregion //TryParseDocumentInformation

		#region TryParseDocumentProperty

		/// <summary>
		/// Document property keywords, such as AUTHOR and DOCPROPERTY, end here and make Parse
		/// return null.
		/// </summary>
		private bool TryParseDocumentProperty(out Field field)
		{
			Utilities.LogDebuggerError("This field type is not supported.");
			field = null;
			return false;
		}

		#endregion //TryParseDocumentProperty

		#region TryParseEquationsAndFormulas

		/// <summary>
		/// A leading =, ADVANCE or SYMBOL ends here and makes Parse return null.
		/// </summary>
		private bool TryParseEquationsAndFormulas(out Field field)
		{
			Utilities.LogDebuggerError("This field type is not supported.");
			field = null;
			return false;
		}

		#endregion //TryParseEquationsAndFormulas

		#region TryParseFieldArgument

		/// <summary>
		/// Accepts either a bare word, which is taken as is and followed by lexing in Default
		/// state, or a quoted string. For a quoted string, the opening quote is consumed in
		/// IsInQuotedString state so the next token is the contents. The contents are consumed in
		/// the same state so the lexer returns the closing quote, and that quote is consumed in
		/// Default state so switches can follow. An unterminated string or an empty pair of quotes
		/// makes the method return false.
		/// </summary>
		private bool TryParseFieldArgument(out string argument)
		{
			if (this._currentToken.Type == TokenType.TextOrIdentifier)
			{
				argument = this._currentToken.Text;
				return TryConsumeCurrentToken(TokenType.TextOrIdentifier, LexerState.Default);
			}

			if (TryConsumeCurrentToken(TokenType.DoubleQuote, LexerState.IsInQuotedString))
			{
				// The text is read before the contents token is consumed, because consuming
				// replaces _currentToken.
				argument = this._currentToken.Text;
				return TryConsumeCurrentToken(TokenType.TextOrIdentifier, LexerState.IsInQuotedString) && TryConsumeCurrentToken(TokenType.DoubleQuote, LexerState.Default);
			}

			argument = null;
			return false;
		}

		#endregion //TryParseFieldArgument

		#region TryParseFieldSpecificSwitch

		/// <summary>
		/// Reads one backslash switch and its optional argument. The name is the token text without
		/// its leading backslash, so \l gives l. Returns true whenever a switch start was present,
		/// even when no argument follows. In that case argument is null and the next token, such as
		/// another switch, stays as the lookahead.
		/// </summary>
		private bool TryParseFieldSpecificSwitch(out string switchType, out string argument)
		{
			if (this._currentToken.Type != TokenType.FieldSpecificSwitchStart)
			{
				switchType = null;
				argument = null;
				return false;
			}
			switchType = this._currentToken.Text.Substring(1);

			// The switch start is consumed in ArgumentOrSwitchExpectedNext state, so a following
			// word is read as an argument rather than as a keyword.
			if (!TryConsumeCurrentToken(TokenType.FieldSpecificSwitchStart, LexerState.ArgumentOrSwitchExpectedNext))
			{
				argument = null;
				return false;
			}

			// The argument is optional, so the result is not used.
			this.TryParseFieldArgument(out argument);

			return true;
		}

		#endregion //TryParseFieldSpecificSwitch

		#region TryParseFieldType

		/// <summary>
		/// Chooses the parse routine from the category of the leading token. The groups follow the
		/// comment groups in TokenType. A bare TextOrIdentifier is first tried as a link and then
		/// as a user-defined field. A token outside every group, such as Null, an operator, a
		/// function name or BYTES, returns false with field null.
		/// </summary>
		private bool TryParseFieldType(out Field field)
		{
			switch (this._currentToken.Type)
			{
				case TokenType.CREATEDATE:
				case TokenType.DATE:
				case TokenType.EDITTIME:
				case TokenType.PRINTDATE:
				case TokenType.SAVEDATE:
				case TokenType.TIME:
					return this.TryParseDateAndTime(out field);
				case TokenType.COMPARE:
				case TokenType.DOCVARIABLE:
				case TokenType.GOTOBUTTON:
				case TokenType.IF:
				case TokenType.MACROBUTTON:
				case TokenType.PRINT:
				case TokenType.PRIVATE:
					return this.TryParseDocumentAutomation(out field);
				case TokenType.FILENAME:
				case TokenType.FILESIZE:
				case TokenType.LASTSAVEDBY:
				case TokenType.NUMCHARS:
				case TokenType.NUMPAGES:
				case TokenType.NUMWORDS:
				case TokenType.TEMPLATE:
					return this.TryParseDocumentInformation(out field);
				case TokenType.AUTHOR:
				case TokenType.COMMENTS:
				case TokenType.DOCPROPERTY:
				case TokenType.KEYWORDS:
				case TokenType.SUBJECT:
				case TokenType.TITLE:
					return this.TryParseDocumentProperty(out field);
				case TokenType.EqualsSign:
				case TokenType.ADVANCE:
				case TokenType.SYMBOL:
					return this.TryParseEquationsAndFormulas(out field);
				case TokenType.INDEX:
				case TokenType.RD:
				case TokenType.TA:
				case TokenType.TC:
				case TokenType.TOA:
				case TokenType.TOC:
				case TokenType.XE:
					return this.TryParseIndexAndTables(out field);
				case TokenType.AUTOTEXT:
				case TokenType.AUTOTEXTLIST:
				case TokenType.BIBLIOGRAPHY:
				case TokenType.CITATION:
				case TokenType.HYPERLINK:
				case TokenType.INCLUDEPICTURE:
				case TokenType.INCLUDETEXT:
				case TokenType.LINK:
				case TokenType.NOTEREF:
				case TokenType.PAGEREF:
				case TokenType.QUOTE:
				case TokenType.REF:
				case TokenType.SHAPE:
				case TokenType.STYLEREF:
				case TokenType.DoubleQuote:
					return this.TryParseLinksAndReferences(out field);
				case TokenType.TextOrIdentifier:
					if (this.TryParseLinksAndReferences(out field))
						return true;
					return this.TryParseUserDefinedField(out field);
				case TokenType.ADDRESSBLOCK:
				case TokenType.ASK:
				case TokenType.DATABASE:
				case TokenType.FILLIN:
				case TokenType.GREETINGLINE:
				case TokenType.MERGEFIELD:
				case TokenType.MERGEREC:
				case TokenType.MERGESEQ:
				case TokenType.NEXT:
				case TokenType.NEXTIF:
				case TokenType.SET:
				case TokenType.SKIPIF:
					return this.TryParseMailMerge(out field);
				case TokenType.LISTNUM:
				case TokenType.PAGE:
				case TokenType.REVNUM:
				case TokenType.SECTION:
				case TokenType.SECTIONPAGES:
				case TokenType.SEQ:
					return this.TryParseNumbering(out field);
				case TokenType.USERADDRESS:
				case TokenType.USERINITIALS:
				case TokenType.USERNAME:
					return this.TryParseUserInformation(out field);
				case TokenType.FORMCHECKBOX:
				case TokenType.FORMDROPDOWN:
				case TokenType.FORMTEXT:
					return this.TryParseFormField(out field);
			}

			field = null;
			return false;
		}

		#endregion //TryParseFieldType

		#region TryParseFormattingSwitch

		/// <summary>
		/// Reads at most one formatting switch, with the lookahead's type choosing the category. On
		/// false, switchType is DateAndTime and means nothing.
		/// </summary>
		private bool TryParseFormattingSwitch(out FormattingCategory switchType, out string argument)
		{
			switch (this._currentToken.Type)
			{
				case TokenType.DateAndTimeFormattingSwitchStart:
					return TryParseDateAndTimeFormattingSwitch(out switchType, out argument);
				case TokenType.NumericFormattingSwitchStart:
					return TryParseNumericFormattingSwitch(out switchType, out argument);
				case TokenType.GeneralFormattingSwitchStart:
					return TryParseGeneralFormattingSwitch(out switchType, out argument);

			}

			switchType = FormattingCategory.DateAndTime;
			argument = null;
			return false;
		}

		#endregion //TryParseFormattingSwitch

		#region TryParseFormattingSwitchHelper

		/// <summary>
		/// The switch start is consumed before the argument is parsed. When the argument is
		/// missing, the start stays consumed and the method returns false. TryParseSwitches then
		/// applies nothing and continues from the following token.
		/// </summary>
		private bool TryParseFormattingSwitchHelper(TokenType startTokenType, out string argument)
		{
			if (this._currentToken.Type != startTokenType)
			{
				argument = null;
				return false;
			}

			if (!TryConsumeCurrentToken(startTokenType, LexerState.ArgumentOrSwitchExpectedNext))
			{
				argument = null;
				return false;
			}

			return this.TryParseSwitchArgument(out argument);
		}

		#endregion //TryParseFormattingSwitchHelper

		#region TryParseFormField

		/// <summary>
		/// Form field keywords end here and make Parse return null.
		/// </summary>
		private bool TryParseFormField(out Field field)
		{
			Utilities.LogDebuggerError("This field type is not supported.");
			field = null;
			return false;
		}

		#endregion //TryParseFormField

		#region TryParseGeneralFormattingSwitch

		private bool TryParseGeneralFormattingSwitch(out FormattingCategory switchType, out string argument)
		{
			switchType = FormattingCategory.General;
			return TryParseFormattingSwitchHelper(TokenType.GeneralFormattingSwitchStart, out argument);
		}

		#endregion //TryParseGeneralFormattingSwitch

		#region TryParseIndexAndTables

		/// <summary>
		/// Index and table keywords, such as TOC and XE, end here and make Parse return null.
		/// </summary>
		private bool TryParseIndexAndTables(out Field field)
		{
			Utilities.LogDebuggerError("This field type is not supported.");
			field = null;
			return false;
		}

		#endregion //TryParseIndexAndTables

		#region TryParseLinksAndReferences

		/// <summary>
		/// Of the links and references keywords, only HYPERLINK, INCLUDEPICTURE and SHAPE build a
		/// field. HYPERLINK and INCLUDEPICTURE require one argument, bare or quoted, and fail
		/// without it. SHAPE reads no argument here. Each keyword is consumed in
		/// ArgumentOrSwitchExpectedNext state, so a target such as PAGE is not read as a keyword.
		/// </summary>
		private bool TryParseLinksAndReferences(out Field field)
		{
			// Assigned up front so that every return path, including a failed argument, leaves
			// field null.
			field = null;
			switch (this._currentToken.Type)
			{
				case TokenType.HYPERLINK:
					if (!TryConsumeCurrentToken(TokenType.HYPERLINK, LexerState.ArgumentOrSwitchExpectedNext))
						return false;

					string hyperlink;
					if (!this.TryParseFieldArgument(out hyperlink))
						return false;

					// The field receives the unescaped argument, so HYPERLINK "target" gives
					// target.
					field = new HyperlinkField(hyperlink);
					return true;
				case TokenType.INCLUDEPICTURE:
					if (!TryConsumeCurrentToken(TokenType.INCLUDEPICTURE, LexerState.ArgumentOrSwitchExpectedNext))
						return false;

					string includedPicture;
					if (!this.TryParseFieldArgument(out includedPicture))
						return false;

					field = new IncludePictureField(includedPicture);
					return true;
				case TokenType.SHAPE:
					if (!TryConsumeCurrentToken(TokenType.SHAPE, LexerState.ArgumentOrSwitchExpectedNext))
						return false;

					// Any text after SHAPE is left as the lookahead for TryParseSwitches.
					field = new ShapeField();
					return true;
			}

			// Reached by the other links and references keywords, by a bare word and by a leading
			// quote. Each of them returns false with field null.
			Utilities.LogDebuggerError("This field type is not supported.");
			return false;
		}

		#endregion //TryParseLinksAndReferences

		#region TryParseMailMerge

		/// <summary>
		/// Mail merge keywords, such as MERGEFIELD and SET, end here and make Parse return null.
		/// </summary>
		private bool TryParseMailMerge(out Field field)
		{
			Utilities.LogDebuggerError("This field type is not supported.");
			field = null;
			return false;
		}

		#endregion //TryParseMailMerge

		#region TryParseNumericFormattingSwitch

		private bool TryParseNumericFormattingSwitch(out FormattingCategory switchType, out string argument)
		{
			switchType = FormattingCategory.Numeric;
			return TryParseFormattingSwitchHelper(TokenType.NumericFormattingSwitchStart, out argument);
		}

		#endregion //TryParseNumericFormattingSwitch

		#region TryParseNumbering

		/// <summary>
		/// Numbering keywords, such as PAGE and SEQ, end here and make Parse return null.
		/// </summary>
		private bool TryParseNumbering(out Field field)
		{
			Utilities.LogDebuggerError("This field type is not supported.");
			field = null;
			return false;
		}

		#endregion //TryParseNumbering

		#region TryParseSwitchArgument

		/// <summary>
		/// Reads a switch argument exactly as TryParseFieldArgument reads a field argument. For
		/// example, \# "0.00" yields 0.00, and \@ MMM yields MMM.
		/// </summary>
		private bool TryParseSwitchArgument(out string argument)
		{
			if (this._currentToken.Type == TokenType.TextOrIdentifier)
			{
				argument = this._currentToken.Text;
				return TryConsumeCurrentToken(TokenType.TextOrIdentifier, LexerState.Default);
			}

			if (TryConsumeCurrentToken(TokenType.DoubleQuote, LexerState.IsInQuotedString))
			{
				argument = this._currentToken.Text;
				return TryConsumeCurrentToken(TokenType.TextOrIdentifier, LexerState.IsInQuotedString) && TryConsumeCurrentToken(TokenType.DoubleQuote, LexerState.Default);
			}

			argument = null;
			return false;
		}

		#endregion //TryParseSwitchArgument

		#region TryParseSwitches

		/// <summary>
		/// Accepts any number of field-specific switches, at most one formatting switch, and then
		/// more field-specific switches. A second formatting switch, or any token that is not a
		/// switch start, stops reading, and the text after it is not examined.
		/// </summary>
		private void TryParseSwitches(Field field)
		{
			string switchName, switchArgument;
			while (TryParseFieldSpecificSwitch(out switchName, out switchArgument))
			{
				// The field receives switches in source order.
				field.ApplyFieldSpecificSwitch(switchName, switchArgument);
			}

			FormattingCategory switchType;
			// A formatting switch whose argument is missing or unreadable is not applied, but its
			// start token has already been consumed.
			if (TryParseFormattingSwitch(out switchType, out switchArgument))
				field.ApplyFormattingSwitch(switchType, switchArgument);

			while (TryParseFieldSpecificSwitch(out switchName, out switchArgument))
			{
				field.ApplyFieldSpecificSwitch(switchName, switchArgument);
			}
		}

		#endregion //TryParseSwitches

		#region TryParseUserDefinedField

		/// <summary>
		/// Only reached for a bare word that did not parse as a link. The method calls
		/// Utilities.LogDebuggerError and returns false.
		/// </summary>
		private bool TryParseUserDefinedField(out Field field)
		{
			Utilities.LogDebuggerError("This field type is not supported.");
			field = null;
			return false;
		}

		#endregion //TryParseUserDefinedField

		#region TryParseUserInformation

		/// <summary>
		/// User information keywords end here and make Parse return null.
		/// </summary>
		private bool TryParseUserInformation(out Field field)
		{
			Utilities.LogDebuggerError("This field type is not supported.");

			field = null;
			return false;
		}

		#endregion //TryParseUserInformation

		#endregion //Private Methods

		#region Nested Types

		#region LexerState

		/// <summary>
		/// Tells the lexer how to read the next token. The parser picks a state each time it
		/// consumes a token. Default recognizes keywords, operators and numbers.
		/// ArgumentOrSwitchExpectedNext recognizes only quotes, switches and plain runs.
		/// IsInQuotedString reads raw string contents without skipping whitespace.
		/// </summary>
		private enum LexerState : byte
		{ 
			Default = 0,
			ArgumentOrSwitchExpectedNext = 1,
			IsInQuotedString = 2,
		}

		#endregion //LexerState

		#region Token

		/// <summary>
		/// An immutable token. Text holds the source text the lexer advanced over, or the unescaped
		/// contents of a quoted string, and it is null for the Null token.
		/// </summary>
		private struct Token
		{
			public readonly TokenType Type;
			public readonly string Text;

			public Token(TokenType type, string text = null)
			{
				this.Type = type;
				this.Text = text;
			}
		}

		#endregion //Token

		#region TokenType

		/// <summary>
		/// Token kinds, grouped by the field categories that TryParseFieldType dispatches on.
		/// Values are stored in a byte.
		/// </summary>
		private enum TokenType : byte
		{
			// This field is used when no Token is available
			Null = 0,

			// Date and Time
			CREATEDATE = 1,
			DATE = 2,
			EDITTIME = 3,
			PRINTDATE = 4,
			SAVEDATE = 5,
			TIME = 6,

			// Document Automation
			COMPARE = 7,
			DOCVARIABLE = 8,
			GOTOBUTTON = 9,
			IF = 10,
			MACROBUTTON = 11,
			PRINT = 12,
			PRIVATE = 13,

			// Document Information
			FILENAME = 14,
			FILESIZE = 15,
			LASTSAVEDBY = 16,
			NUMCHARS = 17,
			NUMPAGES = 18,
			NUMWORDS = 19,
			TEMPLATE = 20,

			// Document Properties and Summary Information
			AUTHOR = 21,
			COMMENTS = 22,
			DOCPROPERTY = 23,
			KEYWORDS = 24,
			SUBJECT = 25,
			TITLE = 26,

			// Equations and Formulas
			EqualsSign = 27,
			ADVANCE = 28,
			SYMBOL = 29,

			// Index and Tables
			INDEX = 30,
			RD = 31,
			TA = 32,
			TC = 33,
			TOA = 34,
			TOC = 35,
			XE = 36,

			// Links and References
			AUTOTEXT = 37,
			AUTOTEXTLIST = 38,
			BIBLIOGRAPHY = 39,
			CITATION = 40,
			HYPERLINK = 41,
			INCLUDEPICTURE = 42,
			INCLUDETEXT = 43,
			LINK = 44,
			NOTEREF = 45,
			PAGEREF = 46,
			QUOTE = 47,
			REF = 48,
			SHAPE = 49,
			STYLEREF = 50,

			// Mail Merge
			ADDRESSBLOCK = 51,
			ASK = 52,
			DATABASE = 53,
			FILLIN = 54,
			GREETINGLINE = 55,
			MERGEFIELD = 56,
			MERGEREC = 57,
			MERGESEQ = 58,
			NEXT = 59,
			NEXTIF = 60,
			SET = 61,
			SKIPIF = 62,

			// Numbering
			LISTNUM = 63,
			PAGE = 64,
			REVNUM = 65,
			SECTION = 66,
			SECTIONPAGES = 67,
			SEQ = 68,

			// User Information
			USERADDRESS = 69,
			USERINITIALS = 70,
			USERNAME = 71,

			// Form Field
			FORMCHECKBOX = 72,
			FORMDROPDOWN = 73,
			FORMTEXT = 74,

			// Misc.
			Colon = 75,
			Comma = 76,

			// Comparison
			NotEquals = 77,
			LessThan = 78,
			LessThanOrEqual = 79,
			GreaterThan = 80,
			GreaterThanOrEqual = 81,


			// Field Specific Switches
			BYTES = 82,
			CATEGORY = 83,
			CHARACTERS = 84,
			CHARACTERSWITHSPACES = 85,
			COMPANY = 86,
			CREATETIME = 87,
			HYPERLINKBASE = 88,
			LASTPRINTED = 89,
			LASTSAVEDTIME = 90,
			LINES = 91,
			MANAGER = 92,
			NAMEOFAPPLICATION = 93,
			ODMADOCID = 94,
			PAGES = 95,
			PARAGRAPHS = 96,
			REVISIONNUMBER = 97,
			SECURITY = 98,
			TOTALEDITINGTIME = 99,
			WORDS = 100,


			DoubleQuote = 101,
			OpenParen = 102,
			CloseParen = 103,
			DateAndTimeFormattingSwitchStart = 104,
			NumericFormattingSwitchStart = 105,
			GeneralFormattingSwitchStart = 106,
			FieldSpecificSwitchStart = 107,
			Period = 108,


			// Functions
			ABSFunc = 109,
			ANDFunc = 110,
			AVERAGEFunc = 111,
			COUNTFunc = 112,
			DEFINEDFunc = 113,
			FALSE = 114,
			INTFunc = 115,
			MAXFunc = 116,
			MINFunc = 117,
			MODFunc = 118,
			NOTFunc = 119,
			ORFunc = 120,
			PRODUCTFunc = 121,
			ROUNDFunc = 122,
			SIGNFunc = 123,
			SUMFunc = 124,
			TRUE = 125,
			GeneralSwitch = 126,

			Minus = 127,
			Caret = 128,
			Asterisk = 129,
			Slash = 130,
			Percent = 131,
			Plus = 132,
			Number = 133,
			NumericSwitch = 134,
			Semicolon = 135,
			/// <summary>
			/// Shared by plain runs, by words that are not keywords, and by the contents of a
			/// quoted string.
			/// </summary>
			TextOrIdentifier = 136,
		}

		#endregion //TokenType

		#endregion //Nested Types
	}
}
