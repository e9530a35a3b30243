/*
 * Looks up named safety factor values from a list copied at construction.
 */
using System.Collections.Generic;
using System.Linq;
using TP_Models.Structural;

namespace Solver.Shared
{
    public class SafetyFactorsLocator
    {
        private List<SafetyFactor> m_Fators;

        public SafetyFactorsLocator(List<SafetyFactor> safetyFactors)
        {
            m_Fators = new List<SafetyFactor>(safetyFactors);
        }

        /// <summary>
        /// The names "0" and "1" return those numbers directly. Otherwise the first factor with an
        /// exactly equal name is used, and an unknown name gives 1.0.
        /// </summary>
        public double Get(string factorName)
        {
            if (factorName.Equals("0"))
                return 0.0;
            if (factorName.Equals("1"))
                return 1.0;
            var tmp = m_Fators.FirstOrDefault(i => i.Name.Equals(factorName));
            if (tmp == null) // in case of null gammaFactor, Return the default value of 1.0
                return 1.0;

            return tmp.Value;
        }
    }
}
