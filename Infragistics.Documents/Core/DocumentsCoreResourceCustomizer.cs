using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Core
{
	/// <summary>
	/// Provides method and properties used to localize strings used by Infragistics.Documents.Core.
	/// </summary>
	/// <remarks>
	/// <p class="body">To localize Infragistics.Documents.Core strings, first construct an application-scope instance of the DocumentsCoreResourceCustomizer class. Then call SetCustomizedString for each string you want to localize.</p>
	/// </remarks>
	[ ComVisible( false ) ]
	public sealed class DocumentsCoreResourceCustomizer
	{
		#region Member Variables

		/// <summary>
		/// Created on first use by CustomizedStrings; while it is still null, no string has been
		/// customized.
		/// </summary>
		private Dictionary<string, string> customizedStrings;

		#endregion Member Variables

		#region Properties

		#region Private

		#region CustomizedStrings

		private Dictionary<string, string> CustomizedStrings
		{
			get
			{
				if ( this.customizedStrings == null )
					this.customizedStrings = new Dictionary<string, string>( );

				return this.customizedStrings;
			}
		}

		#endregion CustomizedStrings

		#endregion Private

		#endregion Properties

		#region Methods

		#region Public

		#region GetCustomizedString

		/// <summary>
		/// Returns the customized value of Infragistics.Documents.Core string.
		/// </summary>
		/// <param name="name">The name of the Infragistics.Documents.Core string.</param>
		/// <returns>The customized value of the Infragistics.Documents.Core string, or null if the string's value has not be been customized.</returns>
		public string GetCustomizedString( string name )
		{
			// A name with no customized text gives null instead of an exception, but a null name
			// throws from the dictionary lookup.
			if ( this.CustomizedStrings.ContainsKey( name ) )
				return this.CustomizedStrings[ name ];

			return null;
		}

		#endregion GetCustomizedString

		#region ResetAllCustomizedStrings

		/// <summary>
		/// Resets the value of all Infragistics.Documents.Core strings to the original English value.
		/// </summary>
		public void ResetAllCustomizedStrings( )
		{
			// Uses the field, not the property, so resetting an instance that was never used does
			// not allocate the dictionary.
			if ( this.customizedStrings != null )
				this.customizedStrings.Clear( );
		}

		#endregion ResetAllCustomizedStrings

		#region ResetCustomizedString

		/// <summary>
		/// Resets the value of the Infragistics.Documents.Core string to the original English value.
		/// </summary>
		/// <param name="name">The name of the Infragistics.Documents.Core string.</param>
		public void ResetCustomizedString( string name )
		{
			// Null text removes the entry and adds nothing back.
			this.SetCustomizedString( name, null );
		}

		#endregion ResetCustomizedString

		#region SetCustomizedString

		/// <summary>
		/// Sets the customized value of an Infragistics.Documents.Core string.
		/// </summary>
		/// <param name="name">The name of the Infragistics.Documents.Core string.</param>
		/// <param name="customizedText">The customized value of the Infragistics.Documents.Core string.</param>
		public void SetCustomizedString( string name, string customizedText )
		{
			// Removing before adding keeps at most one entry per name, because Add throws on a
			// duplicate key.
			if ( this.CustomizedStrings.ContainsKey( name ) )
				this.CustomizedStrings.Remove( name );

			// Null is never stored, so GetCustomizedString returns null only for names with no
			// entry.
			if ( customizedText != null )
				this.CustomizedStrings.Add( name, customizedText );
		}

		#endregion SetCustomizedString

		#endregion Public

		#endregion Methods
	}
}
