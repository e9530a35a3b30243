using System;

namespace Infragistics.Documents.Core.MsoCrypto
{
	/// <summary>
	/// Thrown when an encrypted document can't be opened with the password given.
	/// </summary>
	internal class DocumentEncryptedException : Exception
	{
	}

	internal enum OleDataSpacesEncryptionMode
	{
		Agile,
		Standard,
	}
}
