/*
 * Holds a parsed CSS function call as a name and a single argument object. Several arguments
 * arrive as a tree of binary expressions joined by the argument-separator operator.
 * GetAllArguments flattens that tree so callers can count and type-check arguments by position.
 * Equality compares names without regard to case.
 */
using System;
using System.Collections.Generic;
using Infragistics.Documents.Core.CSS.Cascading;
using Infragistics.Documents.Core.CSS.Values;

namespace Infragistics.Documents.Core.CSS
{
    internal class CSSFunction
    {
        public readonly object Argument;
        public readonly string Name;

        public CSSFunction(string name, object argument)
        {
            this.Argument = argument;
            this.Name = name;
        }

        /// <summary>
        /// Names match case-insensitively, so attr and ATTR compare equal; arguments are compared
        /// with Object.Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            CSSFunction asFunction = obj as CSSFunction;
            if (asFunction == null)
                return false;

            return
                String.Equals(this.Name, asFunction.Name, StringComparison.InvariantCultureIgnoreCase) &&
                Object.Equals(this.Argument, asFunction.Argument);
        }

        public override int GetHashCode()
        {
            return this.Name.GetHashCode() ^ this.Argument.GetHashCode();
        }

        public override string ToString()
        {
            return String.Format("{0}({1})", this.Name, this.Argument);
        }

        public object[] GetAllArguments()
        {
            List<object> allObjects = new List<object>();
            this.GetAllArgumentsHelper(this.Argument, allObjects);

            return allObjects.ToArray();
        }

        /// <summary>
        /// Recurses left before right, so leaves come out in source order however the tree is
        /// nested: a separator tree over a, b and c yields [a, b, c]. Any other value becomes one
        /// entry, including null or an expression with a different operator.
        /// </summary>
        private void GetAllArgumentsHelper(object currentArgument, List<object> allObjects)
        {
            CSSBinaryExpression binaryExpression = currentArgument as CSSBinaryExpression;
            if (binaryExpression != null && binaryExpression.Operator == CSSOperator.ArgumentSeparator)
            {
                this.GetAllArgumentsHelper(binaryExpression.Left, allObjects);
                this.GetAllArgumentsHelper(binaryExpression.Right, allObjects);
                return;
            }

            allObjects.Add(currentArgument);
        }
    }
}
