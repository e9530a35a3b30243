/*
 * Loads combination definitions from an XML file. Every Combination element at any depth gives one
 * definition with its G, Q, W and Sn factor-key texts, its Type upper-cased and its Flag as an
 * integer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace Solver.Combinations
{
    class CombinationsReader
    {
        public static List<CombintionDefinition> Read(string CombinationsFilePath)
        {
            // A missing file, an XML parse error, a missing child element or a non-integer Flag
            // all give null rather than a partial list.
            if (!File.Exists(CombinationsFilePath)) { return null; }

            try
            {
                List<CombintionDefinition> combs = new List<CombintionDefinition>();
                CombintionDefinition comb;
                XDocument doc = XDocument.Load(CombinationsFilePath);
                
                foreach (XElement combEl in doc.Descendants("Combination"))
                {

                   comb = new CombintionDefinition();
                    comb.G = combEl.Element("G").Value;
                    comb.Q = combEl.Element("Q").Value;
                    comb.W = combEl.Element("W").Value;
                    comb.Sn = combEl.Element("Sn").Value;
                    comb.Type = combEl.Element("Type").Value.ToUpper();
                    comb.Flag = int.Parse(combEl.Element("Flag").Value);

                    combs.Add(comb);
                }
                return combs;
            }
            catch { return null; }
            
        }

        /// <summary>
        /// Q, W and Sn may hold comma-separated factor keys, which CombinationsManager multiplies
        /// together.
        /// </summary>
        public struct CombintionDefinition
        {
            public string G { get; set; }
            public string Q { get; set; }
            public string W { get; set; }
            public string Sn { get; set; }
            public string Type { get; set; }
            public int Flag { get; set; }
        }
    }
}
