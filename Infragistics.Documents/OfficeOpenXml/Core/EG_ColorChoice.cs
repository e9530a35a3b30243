/*
 * Abstract base for color choices. Every subclass shares an eagerly created, setter-less list of
 * color transforms and must override Accept to reach its own visitor method. Because the base
 * declares default(TArg) for the argument, calls through an EG_ColorChoice reference may omit it.
 */
using System.Collections.Generic;

namespace Infragistics.Documents.OfficeOpenXml.Core
{
    internal abstract class EG_ColorChoice: IEG_ColorChoice
    {

        #region IEG_ColorChoice members

        #region Properties

        private List<IEG_ColorTransform> _colorTransforms = new List<IEG_ColorTransform>();
        public List<IEG_ColorTransform> ColorTransforms
        {
            get { return _colorTransforms; }
        }
        
        #endregion Properties

        public abstract TResult Accept<TArg, TResult>(IEG_ColorChoiceVisitor<TArg, TResult> visitor, TArg argument = default(TArg));

        #endregion IEG_ColorChoice members

    }
}
