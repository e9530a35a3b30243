namespace Infragistics.Documents.OfficeOpenXml.Word
{
	/// <summary>
	/// The category of a Word field.
	/// </summary>
	internal enum FieldCategory
	{
		LinksAndReferences
	}

	/// <summary>
	/// The type of a Word field: its name as the field code starts with it.
	/// </summary>
	internal enum FieldType
	{
		/// <summary>
		/// Members are spelled exactly as the keyword at the start of a field code, in upper case.
		/// </summary>
		HYPERLINK,
		INCLUDEPICTURE,
		SHAPE
	}

	/// <summary>
	/// The category of a formatting switch: \@ (date and time), \# (numeric) or \* (general).
	/// </summary>
	internal enum FormattingCategory
	{
		/// <summary>
		/// General is value 0 and so default(FormattingCategory).
		/// </summary>
		General,
		Numeric,
		DateAndTime
	}

	/// <summary>
	/// The general formatting a field keeps (\* MERGEFORMAT), if any.
	/// </summary>
	internal enum FormattingType
	{
		None,
		GeneralMergeFormat
	}
}
