/*
 * Models a Word SHAPE field, which has no arguments or field-specific switches of its own and only
 * carries an optional formatting switch.
 */
using System;
using System.Text;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Documents.OfficeOpenXml.Word
{
	[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "Shape is a Word field")]
    internal class ShapeField : Field
    {
        public ShapeField()
        {
        }

        public override FieldCategory Category
        {
            get { return FieldCategory.LinksAndReferences; }
        }

        public override string FieldInstructions
        {
            get 
            {
                var sb = new StringBuilder(this.Type.ToString());
                // The only possible addition is \* MERGEFORMAT, so the text is either SHAPE or
                // SHAPE \* MERGEFORMAT.
                AppendFormattingSwitches(sb);
                return sb.ToString(); 
            }
        }

        public override FieldType Type
        {
            get { return FieldType.SHAPE; }
        }
    }
}
